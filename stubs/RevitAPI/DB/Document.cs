// Stand-in of the host API's Document: an in-memory model holding elements by id.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly Dictionary<ElementId, Element> _elements = new Dictionary<ElementId, Element>();
        private readonly Dictionary<BuiltInCategory, Category> _categories = new Dictionary<BuiltInCategory, Category>();
        private long _nextId = 1000;

        /// <summary>
        /// Revit's Document.Title is read-only; this stub lets it be set.
        /// </summary>
        public string Title { get; set; } = "Project";
        internal Transaction OpenTransaction { get; set; }

        public T Add<T>(T element, BuiltInCategory category = BuiltInCategory.INVALID) where T : Element
        {
            element.Document = this;
            element.Id = new ElementId(_nextId++);
            element.UniqueId = Guid.NewGuid().ToString();
            if (category != BuiltInCategory.INVALID)
                element.Category = GetCategory(category);
            _elements.Add(element.Id, element);
            return element;
        }

        public Element GetElement(ElementId id) =>
            id != null && _elements.TryGetValue(id, out var element) ? element : null;

        public Element GetElement(string uniqueId) =>
            _elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);

        internal IEnumerable<Element> Elements => _elements.Values;

        public ProjectInfo ProjectInformation => _elements.Values.OfType<ProjectInfo>().FirstOrDefault();

        private Category GetCategory(BuiltInCategory builtInCategory)
        {
            // Names are the enum name without OST_, e.g. StructuralFraming, not Revit's display
            // names such as Structural Framing.
            if (!_categories.TryGetValue(builtInCategory, out var category))
                _categories[builtInCategory] = category = new Category(builtInCategory, builtInCategory.ToString().Replace("OST_", ""));
            return category;
        }

        public void PostFailure(FailureMessage message)
        {
            if (OpenTransaction == null)
                throw new InvalidOperationException("A failure can be posted only inside a transaction.");
            OpenTransaction.Failures.Add(message);
        }
    }
}
