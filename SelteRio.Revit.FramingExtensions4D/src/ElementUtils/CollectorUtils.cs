using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace SelteRio.ElementUtils
{
    public static class CollectorUtils
    {
        public static List<Element> GetElementTypesOfCategory(Document doc, BuiltInCategory category)
        {
            // Returns element types only, never placed instances, of the category; the list is
            // empty when the document has none.
            return new FilteredElementCollector(doc).OfCategory(category).WhereElementIsElementType().ToElements().ToList();
        }
    }
}
