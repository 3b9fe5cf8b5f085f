using Autodesk.Revit.DB;

namespace SelteRio.ElementExtentions
{
    public static class ElementIdExtensions
    {
        /// <summary>
        /// The built-in category whose id this is (a built-in category's id is its value).
        /// </summary>
        public static BuiltInCategory GetBuiltInCategory(this ElementId categoryId)
        {
            return (BuiltInCategory)categoryId.IntegerValue;
        }
    }
}
