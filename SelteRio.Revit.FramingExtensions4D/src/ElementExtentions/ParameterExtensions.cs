using Autodesk.Revit.DB;

namespace SelteRio.ElementExtentions
{
    public static class ParameterExtensions
    {
        /// <summary>
        /// The element's own parameter of that name, else its type's; null when neither has it.
        /// </summary>
        public static Parameter GetParameter_InstanceOrType(this Element element, string parameterName)
        {
            return element.LookupParameter(parameterName)
                   ?? element.Document?.GetElement(element.GetTypeId())?.LookupParameter(parameterName);
        }

        /// <summary>
        /// The value as text; the default for a missing parameter or value.
        /// </summary>
        public static string GetParameterValueAsStringNotNullable(this Parameter parameter, string defaultValue)
        {
            var value = parameter?.StorageType == StorageType.String ? parameter.AsString() : parameter?.AsValueString();
            return value ?? defaultValue;
        }
    }
}
