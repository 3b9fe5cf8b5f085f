/*
 * Extends the mark parameters with a framing name and framing layer, written to an element before
 * the base parameters.
 */
using SelteRio.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Filters.SmartDimensions.UI
{
    public class MarkParametersWithFramingLayer : SelteRio.Revit.FramingExtensions4D.Classes.Mark.MarkParameters
    {
        public string Framing { get; set; }
        /// <summary>
        /// Defaults to an empty string, whereas Framing stays null unless set.
        /// </summary>
        public string FramingLayer { get; set; } = "";

        public MarkParametersWithFramingLayer() { }

        /// <summary>
        /// Not marked override, so a call through a MarkParameters-typed reference runs only the
        /// base Apply and writes neither framing parameter.
        /// </summary>
        public void Apply(Element element, bool applyFmWoodGrade = false)
        {
            FramingParameterUtils.SetParameterValue(element, "Framing", Framing);
            FramingParameterUtils.SetParameterValue(element, "Framing Layer", FramingLayer);
            base.Apply(element, applyFmWoodGrade);
        }
    }
}
