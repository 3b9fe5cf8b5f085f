using Autodesk.Revit.DB;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Assembly.Persistance
{
    public static class ExtendedDataExtensions
    {
        /// <summary>
        /// True when the element carries data stored on it (extensible storage), as the members of
        /// a subpanel do.
        /// </summary>
        public static bool HasExtendedData(this Element element)
        {
            return element.GetEntitySchemaGuids().Count > 0;
        }
    }
}
