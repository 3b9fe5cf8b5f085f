/*
 * Pairs two PlannarFaceData values as the two bounding sides of one element, each side giving a
 * plane by its normal and origin; the class only holds the references and computes nothing from
 * them.
 */
using Autodesk.Revit.DB;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class TwoBoundingPlanesOfElement
    {
        private PlannarFaceData _side1;
        private PlannarFaceData _side2;

        public PlannarFaceData Side1
        {
            get
            {
                return _side1;
            }

            set
            {
                _side1 = value;
            }
        }

        public PlannarFaceData Side2
        {
            get
            {
                return _side2;
            }

            set
            {
                _side2 = value;
            }
        }

        /// <summary>
        /// Assigns through the public setters without checks, so either side may be null and both
        /// sides may be the same instance.
        /// </summary>
        public TwoBoundingPlanesOfElement(PlannarFaceData side1, PlannarFaceData side2)
        {
            Side1 = side1;
            Side2 = side2;
        }
    }
}
