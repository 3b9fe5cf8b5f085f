using Autodesk.Revit.DB;

namespace SelteRio.CncWood.Service.CncDataFormat
{
    public static class CncFormatUtils
    {
        /// <summary>
        /// The start of an export file name taken from an element: its category name.
        /// </summary>
        public static string GetFileNameStartString(Element element)
        {
            return element.Category.Name;
        }
    }
}
