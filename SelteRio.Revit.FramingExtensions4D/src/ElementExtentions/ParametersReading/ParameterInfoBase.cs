using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using SelteRio.BimCore.Models.Parameters;

namespace SelteRio.ElementExtentions.ParametersReading
{
    /// <summary>
    /// A parameter known by its name, as chosen in the settings and saved with them.
    /// </summary>
    public class ParameterInfoBase : IParamInfo
    {
        public string Name { get; set; }

        public ParameterInfoBase()
        {
        }

        public ParameterInfoBase(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The parameters of the element, and of its type when asked, whose data type is the given
        /// one; one entry per name, in the element's order.
        /// </summary>
        public static List<ParameterInfoBase> GetAllParametersFromElement(Element element, bool includeTypeParameters, ForgeTypeId dataType)
        {
            var parameters = element.Parameters.Cast<Parameter>().ToList();
            if (includeTypeParameters && element.Document?.GetElement(element.GetTypeId()) is Element elementType)
            {
                parameters.AddRange(elementType.Parameters.Cast<Parameter>());
            }

            return parameters
                .Where(p => p.Definition.GetDataType() == dataType)
                .Select(p => p.Definition.Name)
                .Distinct()
                .Select(name => new ParameterInfoBase(name))
                .ToList();
        }

        public static bool AreEqual(ParameterInfoBase first, ParameterInfoBase second)
        {
            return first is not null && second is not null && first.Name == second.Name;
        }
    }
}
