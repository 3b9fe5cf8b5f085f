/*
 * Holds one planar face as a Revit XYZ normal vector and origin point, which together fix the
 * face's plane; both values can be replaced after construction through their setters.
 */
using Autodesk.Revit.DB;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class PlannarFaceData
    {
        private Transform _transform;

        private XYZ _normal;
        private XYZ _origin;

        public XYZ Normal
        {
            get
            {
                return _normal;
            }

            set
            {
                _normal = value;
            }
        }

        public XYZ Origin
        {
            get
            {
                return _origin;
            }

            set
            {
                _origin = value;
            }
        }

        /// <summary>
        /// Stores the arguments as given, with no null check and no normalization of the normal
        /// vector.
        /// </summary>
        public PlannarFaceData(XYZ normal, XYZ origin)
        {
            _normal = normal;
            _origin = origin;
        }
    }
}
