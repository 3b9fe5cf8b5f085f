/*
 * Gets wood trusses by filtering the current selection with IsWoodTruss, and prompts the user only
 * when that yields none; WoodTrussSelectionFilter applies the same test during the pick.
 */
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace SelteRio.ElementUtils
{
    public static class TrussUtils
    {
        /// <summary>
        /// The wood trusses in the selection; when there are none the user is asked to pick wood
        /// trusses. A cancelled pick gives an empty list.
        /// </summary>
        public static List<Element> GetOrPromptToSelectWoodTruss(UIDocument uiDoc)
        {
            var doc = uiDoc.Document;
            // Other elements in the selection are skipped silently: two wood trusses and a wall
            // selected give the two trusses with no prompt.
            var trusses = uiDoc.Selection.GetElementIds().Select(doc.GetElement).Where(IsWoodTruss).ToList();
            if (trusses.Count > 0)
            {
                return trusses;
            }

            // PickObjects throws OperationCanceledException when the user cancels; it is caught so
            // the caller gets an empty list instead.
            try
            {
                return uiDoc.Selection.PickObjects(ObjectType.Element, new WoodTrussSelectionFilter(),
                        Localization.GetString("promptSelectWoodTrusses", "Select wood trusses"))
                    .Select(reference => doc.GetElement(reference.ElementId))
                    .ToList();
            }
            catch (OperationCanceledException)
            {
                return new List<Element>();
            }
        }

        /// <summary>
        /// A truss whose members are all wood framing.
        /// </summary>
        private static bool IsWoodTruss(Element elem)
        {
            // The empty-members check matters because All is true on an empty sequence, which
            // would accept a truss with no members.
            if (elem is not Truss truss || truss.Members.Count == 0)
            {
                return false;
            }

            // One member that is steel, or whose id resolves to no family instance, excludes the
            // whole truss.
            return truss.Members.All(id => truss.Document.GetElement(id) is FamilyInstance member
                                           && member.StructuralMaterialType == StructuralMaterialType.Wood);
        }

        private class WoodTrussSelectionFilter : ISelectionFilter
        {
            public bool AllowElement(Element elem)
            {
                return IsWoodTruss(elem);
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                // Every reference passes; AllowElement does the filtering.
                return true;
            }
        }
    }
}
