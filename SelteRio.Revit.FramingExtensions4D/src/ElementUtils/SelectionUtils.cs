using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace SelteRio.ElementUtils
{
    public static class SelectionUtils
    {
        /// <summary>
        /// The selected elements whose built-in category is one of the given ones and that the
        /// filter, when there is one, allows.
        /// </summary>
        public static List<Element> GetElementsFromSelection(UIDocument uiDoc, List<int> builtInCategories, ISelectionFilter filter)
        {
            var elements = new List<Element>();
            foreach (ElementId id in uiDoc.Selection.GetElementIds())
            {
                Element element = uiDoc.Document.GetElement(id);
                if (element?.Category == null || !builtInCategories.Contains(element.Category.Id.IntegerValue))
                    continue;
                if (filter == null || filter.AllowElement(element))
                    elements.Add(element);
            }
            return elements;
        }
    }
}
