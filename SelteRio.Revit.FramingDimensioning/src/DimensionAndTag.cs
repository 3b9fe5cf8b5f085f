/*
 * Pairs a Revit dimension with an independent tag, so both can travel together as one result.
 */
using Autodesk.Revit.DB;
using Dimension = Autodesk.Revit.DB.Dimension;
namespace SelteRio.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    public class DimensionAndTag
    {
        public Dimension Dimension { get; set; }
        public IndependentTag Tag { get; set; }

        /// <summary>
        /// Stores both references as given, without checking either for null; the setters allow
        /// replacing them later.
        /// </summary>
        public DimensionAndTag(Dimension dimension, IndependentTag tag)
        {
            Dimension = dimension;
            Tag = tag;
        }
    }
}
