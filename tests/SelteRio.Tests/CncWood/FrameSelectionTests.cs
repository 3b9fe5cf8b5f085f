/*
 * Tests two ways of gathering frames for CNC export. One is a selection filter that accepts a
 * framing assembly, or a member of one, only when the assembly holds exactly one framed host. The
 * other is a truss provider that returns only wood trusses, taken from the current selection or
 * otherwise from a pick. The collection attribute keeps these tests from running in parallel with
 * others that change the same AppDomain-wide state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using SelteRio.CncWood.Service.Frame.CncFrameDataProvider;
using SelteRio.ElementExtentions;
using Xunit;

namespace SelteRio.Tests.CncWood;

// The assembly filter takes the framed hosts from GLOBAL_STATE, which other tests set.
[Collection("AppDomain values")]
public class FrameSelectionTests
{
    private readonly Document _doc = new Document();

    /// <summary>
    /// The naming category passed here decides whether the assembly counts as a framing assembly; a
    /// generic-model category is refused.
    /// </summary>
    private AssemblyInstance Assembly(BuiltInCategory namingCategory, params Element[] members) =>
        AssemblyInstance.Create(_doc, members.Select(m => m.Id).ToList(), new ElementId(namingCategory));

    /// <summary>
    /// A stud is a family instance in the structural framing category.
    /// </summary>
    private Element Stud() => _doc.Add(new FamilyInstance(), BuiltInCategory.OST_StructuralFraming);

    /// <summary>
    /// Rows give the number of host walls, whether the stud or the assembly is tested, the naming
    /// category, and the expected answer. Only exactly one host with a framing category passes, and
    /// picking the member passes just as the assembly does.
    /// </summary>
    [Theory]
    [InlineData(1, false, BuiltInCategory.OST_StructuralFraming, true)]
    [InlineData(1, true, BuiltInCategory.OST_StructuralFraming, true)]
    [InlineData(0, false, BuiltInCategory.OST_StructuralFraming, false)]
    [InlineData(2, false, BuiltInCategory.OST_StructuralFraming, false)]
    [InlineData(1, false, BuiltInCategory.OST_GenericModel, false)]
    public void AssemblyFilterTakesAFramingAssemblyOrItsMemberWithExactlyOneFramedHost(
        int hosts, bool pickMember, BuiltInCategory namingCategory, bool allowed)
    {
        var stud = Stud();
        // Host walls are added first and the stud is appended, so every assembly holds the stud
        // even with zero hosts.
        var members = Enumerable.Range(0, hosts).Select(_ => TestFrame.Wall(_doc)).Append(stud).ToArray();
        var assembly = Assembly(namingCategory, members);

        Assert.Equal(allowed, new NonWoodFramingFrameInAssemblySelectionFilter().AllowElement(pickMember ? stud : assembly));
    }

    [Fact]
    public void AssemblyFilterRefusesAMemberWithExtendedDataAndAnElementOutsideAssemblies()
    {
        var stud = Stud();
        Assembly(BuiltInCategory.OST_StructuralFraming, TestFrame.Wall(_doc), stud);
        // Attaching extended data under a new schema guid is enough to make an otherwise valid
        // member fail.
        stud.AddEntitySchemaGuid(Guid.NewGuid());

        Assert.False(new NonWoodFramingFrameInAssemblySelectionFilter().AllowElement(stud));
        // A fresh stud that belongs to no assembly is refused.
        Assert.False(new NonWoodFramingFrameInAssemblySelectionFilter().AllowElement(Stud()));
    }

    /// <summary>
    /// Builds a truss with one member; the member's structural material decides whether the truss
    /// counts as wood.
    /// </summary>
    private Truss TrussOf(StructuralMaterialType material)
    {
        var truss = _doc.Add(new Truss(), BuiltInCategory.OST_StructuralTruss);
        truss.Members.Add(_doc.Add(new FamilyInstance { StructuralMaterialType = material }).Id);
        return truss;
    }

    [Fact]
    public void TrussesComeFromTheSelectionWoodOnly()
    {
        var wood = TrussOf(StructuralMaterialType.Wood);
        var steel = TrussOf(StructuralMaterialType.Steel);
        // A third wood truss that is left unselected must not appear, so only selected trusses are
        // read.
        TrussOf(StructuralMaterialType.Wood);
        var uiDoc = new UIDocument(_doc);
        uiDoc.Selection.SetElementIds(new List<ElementId> { wood.Id, steel.Id });

        // The steel truss is selected but filtered out, leaving only the selected wood truss.
        Assert.Equal(new[] { wood }, new TrussDataProvider().Provide(new DocumentContainer(uiDoc)));
    }

    [Fact]
    public void WithoutSelectedWoodTrussesTheUserPicksWoodTrussesOrNone()
    {
        var steel = TrussOf(StructuralMaterialType.Steel);
        var uiDoc = new UIDocument(_doc);
        uiDoc.Selection.SetElementIds(new List<ElementId> { steel.Id });
        var docH = new DocumentContainer(uiDoc);

        // No wood truss exists yet, so the fallback yields nothing. Once two are added, the same
        // call returns both.
        Assert.Empty(new TrussDataProvider().Provide(docH));
        var wood = new[] { TrussOf(StructuralMaterialType.Wood), TrussOf(StructuralMaterialType.Wood) };
        Assert.Equal(wood, new TrussDataProvider().Provide(docH));
    }
}
