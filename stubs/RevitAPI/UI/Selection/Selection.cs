// Stand-in of the host API's selection. There is no user here: a pick offers every element of
// the document, in id order, to the ISelectionFilter, as the host does while the cursor moves,
// and takes those it allows; no allowed element cancels the pick as the user would.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Element = 1 }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public class Selection
    {
        private readonly Document _document;
        private List<ElementId> _selected = new List<ElementId>();

        internal Selection(Document document) { _document = document; }

        public ICollection<ElementId> GetElementIds() => _selected.ToList();

        public void SetElementIds(ICollection<ElementId> elementIds) { _selected = elementIds.ToList(); }

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter filter, string statusPrompt = "")
        {
            var picked = _document.Elements.OrderBy(e => e.Id)
                .Where(filter.AllowElement)
                .Select(e => new Reference(e))
                .ToList();
            if (picked.Count == 0)
                throw new OperationCanceledException("The pick was cancelled.");
            return picked;
        }
    }
}
