using System.Collections.Generic;
using Autodesk.Revit.DB;
using SelteRio.BimCore.Models.NamingPartInfo;
using SelteRio.ElementExtentions;

namespace SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules
{
    /// <summary>
    /// A name built from an element's parameter values, one part after another, each value
    /// between its part's prefix and suffix.
    /// </summary>
    public class NamingRuleByParameter
    {
        public List<NamingPartParamInfo> PartsWithParam { get; set; } = new List<NamingPartParamInfo>();

        /// <summary>
        /// A part whose value is blank adds nothing, not even its prefix and suffix, so an element
        /// without any of the values gives a blank name.
        /// </summary>
        public string GenerateName(Element element, DocumentContainer docH, string defaultValue)
        {
            string name = "";

            foreach (NamingPartParamInfo part in PartsWithParam)
            {
                string value = GetValueByNamingPart(element, part, docH, defaultValue);
                if (!string.IsNullOrWhiteSpace(value))
                {
                    name += part.Prefix + value + part.Suffix;
                }
            }

            return name;
        }

        /// <summary>
        /// The part's parameter is read from the element, else from its type; a missing or blank
        /// value gives defaultValue.
        /// </summary>
        public string GetValueByNamingPart(Element element, NamingPartParamInfo part, DocumentContainer docH, string defaultValue)
        {
            Parameter parameter = element.LookupParameter(part.ParameterName)
                ?? docH.Doc.GetElement(element.GetTypeId())?.LookupParameter(part.ParameterName);

            string value = parameter?.StorageType == StorageType.String ? parameter.AsString() : parameter?.AsValueString();

            return string.IsNullOrWhiteSpace(value) ? defaultValue : value;
        }
    }
}
