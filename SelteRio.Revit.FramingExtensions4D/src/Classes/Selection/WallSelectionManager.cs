/*
 * Returns the walls in the current Revit selection by asking a shared selection helper for
 * elements in the categories that the tool's global state reports, then keeping only the Wall
 * instances.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Selection {
    public static class WallSelectionManager {
        public static List<Wall> GetWallsFromSelection(UIDocument uiDoc) {
            var selectedWalls = SelteRio.ElementUtils.SelectionUtils.GetElementsFromSelection(uiDoc,
                GLOBAL_STATE.GetBuiltinCategoriesOfToolInt(false),
                null);
            return ElementWallsToWalls(selectedWalls);
        }

        private static List<Wall> ElementWallsToWalls(List<Element> selectedWalls) {
            var walls = new List<Wall>();
            foreach (var selectedWall in selectedWalls) {
                // Elements that are not Wall objects are skipped, so the list can be shorter than
                // the selection or empty.
                if (selectedWall is Wall wall) {
                    walls.Add(wall);
                }
            }
            return walls;
        }
    }
}
