// Stand-in of the host API's FilteredElementCollector: filters the elements of an in-memory Document.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Unlike Revit's collector, this one is not enumerable itself; results come only from
    /// ToElements.
    /// </summary>
    public class FilteredElementCollector
    {
        private IEnumerable<Element> _elements;

        public FilteredElementCollector(Document document) { _elements = document.Elements; }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            _elements = _elements.Where(e => e.Category?.BuiltInCategory == category);
            return this;
        }

        public FilteredElementCollector WhereElementIsElementType()
        {
            _elements = _elements.Where(e => e is ElementType);
            return this;
        }

        public FilteredElementCollector WhereElementIsNotElementType()
        {
            _elements = _elements.Where(e => e is not ElementType);
            return this;
        }

        public IList<Element> ToElements() => _elements.ToList();
    }
}
