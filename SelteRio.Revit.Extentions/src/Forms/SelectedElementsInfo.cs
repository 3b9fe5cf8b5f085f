/*
 * Holds one Revit element's placement data (id, insertion point, host, facing and hand orientation
 * vectors, rotation) as a mutable record whose properties read and write private fields without
 * checks.
 */
using ElementId = Autodesk.Revit.DB.ElementId;
using XYZ = Autodesk.Revit.DB.XYZ;
using Element = Autodesk.Revit.DB.Element;

namespace SelteRio.Revit.Extentions.Forms
{
    public class SelectedElementsInfo
    {
        ElementId _id;
        XYZ _insertionPoint;

        /// <summary>
        /// Stored exactly as passed to either constructor, so it may be null.
        /// </summary>
        Element _host;
        XYZ _facingOrientation;
        XYZ _handOrientation;
        double _rotation;

        public XYZ HandOrientation
        {
            get => _handOrientation;
            set => _handOrientation = value;
        }

        public XYZ FacingOrientation
        {
            get => _facingOrientation;
            set => _facingOrientation = value;
        }

        public double Rotation
        {
            get => _rotation;
            set => _rotation = value;
        }

        public Element Host
        {
            get => _host;
            set => _host = value;
        }

        /// <summary>
        /// Leaves facing and hand orientation null and rotation 0, so callers must set them through
        /// the properties or check for null before use.
        /// </summary>
        public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host)
        {
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
        }

        /// <summary>
        /// Parameter order differs from the property order: facing comes before rotation, and hand
        /// orientation is last.
        /// </summary>
        public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host, XYZ facing, double rotation, XYZ handOrientation)
        {
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
            _facingOrientation = facing;
            _rotation = rotation;
            _handOrientation = handOrientation;
        }

        public XYZ InsertionPoint
        {
            get => _insertionPoint;
            set => _insertionPoint = value;
        }

        public ElementId Id
        {
            get => _id;
            set => _id = value;
        }
    }
}
