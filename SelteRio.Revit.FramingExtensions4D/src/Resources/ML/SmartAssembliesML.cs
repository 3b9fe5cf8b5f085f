using Ac.Mui;

namespace SelteRio.Revit.FramingExtensions4D.Resources.ML
{
    /// <summary>
    /// Codes of the smart assemblies' texts.
    /// </summary>
    public static class SmartAssemblies
    {
        public const string warnSettingAssemblyViewNameFailed = "warnSettingAssemblyViewNameFailed";
    }

    /// <summary>
    /// The smart assemblies' texts in the user's language.
    /// </summary>
    public static class SmartAssembliesML
    {
        public static string GetString(string code)
        {
            return Localization.GetString(code);
        }
    }
}
