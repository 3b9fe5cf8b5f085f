using Ac.Mui;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Strings of the framing screens: a code is looked up in this assembly's string table first,
    /// then in the shared one; when found in neither, the default is given back, or the code when
    /// the default is empty.
    /// </summary>
    public static class FramingLocalizationUtils
    {
        public static string GetString(string code, string defaultValue)
        {
            return Localization.GetString(System.Reflection.Assembly.GetExecutingAssembly(), code, defaultValue, null, false, false);
        }
    }
}
