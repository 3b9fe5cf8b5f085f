/*
 * Checks that WallSelectionManager.GetWallsFromSelection returns only the selected Wall objects,
 * using an in-memory Document whose UIDocument selection is set directly.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection;
using Xunit;

namespace SelteRio.Tests.FramingExtensions;

// The categories come from GLOBAL_STATE, which other tests set.
[Collection("AppDomain values")]
public class WallSelectionManagerTests
{
    [Fact]
    public void TakesOnlyTheSelectedWalls()
    {
        var doc = new Document();
        var wall = doc.Add(new Wall(), BuiltInCategory.OST_Walls);
        doc.Add(new Wall(), BuiltInCategory.OST_Walls);
        var uiDoc = new UIDocument(doc);
        // The selection mixes the wanted wall with a plain Element in the wall category and a
        // framing element; the second Wall is added but never selected, so exactly one item is
        // expected.
        uiDoc.Selection.SetElementIds(new[] { wall.Id, doc.Add(new Element(), BuiltInCategory.OST_Walls).Id,
            doc.Add(new Element(), BuiltInCategory.OST_StructuralFraming).Id });

        Assert.Equal(new[] { wall }, WallSelectionManager.GetWallsFromSelection(uiDoc));
    }
}
