namespace SelteRio.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// File names of pictures that hold text: the file name is a localization code, so a
    /// language's string table can name its own picture; without an entry the name stays as given.
    /// </summary>
    public static class LocalizedFileNameProvider
    {
        public static string GetLocalizedFileName(string fileName)
        {
            return FramingLocalizationUtils.GetString(fileName, fileName);
        }
    }
}
