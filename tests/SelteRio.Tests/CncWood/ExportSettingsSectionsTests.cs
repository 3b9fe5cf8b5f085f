/*
 * Checks which parameters the export settings sections offer from an in-memory Document: project
 * information lists its text parameters, frame order and member-type order draw on parameters of
 * frames, and naming parts add the project information. Each test builds elements carrying named
 * parameters through WithText, runs the production provider or section, and asserts the names it
 * offers and their order.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SelteRio.BimCore.Models.Parameters;
using SelteRio.BimCore.Ordering;
using SelteRio.CncWood.BuisnessLogic.Providers;
using SelteRio.CncWood.ExporterConfiguration.OrderFramesBy;
using SelteRio.CncWood.ExporterConfiguration.ProjectInfo;
using SelteRio.ElementExtentions;
using SelteRio.ElementExtentions.ParametersReading;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using Xunit;

namespace SelteRio.Tests.CncWood;

public class ExportSettingsSectionsTests
{
    /// <summary>
    /// A new Document for every test, as xUnit builds a new instance of the class per test, so
    /// elements never leak between tests.
    /// </summary>
    private readonly Document _doc = new Document();

    /// <summary>
    /// Every parameter gets the text "value"; the tests assert only names, so the value does not
    /// matter.
    /// </summary>
    private static Element WithText(Element element, params string[] names)
    {
        foreach (var name in names)
            element.AddParameter(new Parameter(name, StorageType.String, "value"));
        return element;
    }

    /// <summary>
    /// A chosen name that is among the text parameters is kept; one that is not, as "Removed", is
    /// expected to clear the choice to null.
    /// </summary>
    [Theory]
    [InlineData("Client 2", "Client 2")]
    [InlineData("Removed", null)]
    public void ProjectInformationListsItsTextParametersSortedAndKeepsTheChosenOne(string chosen, string kept)
    {
        var info = WithText(_doc.Add(new ProjectInfo(), BuiltInCategory.OST_ProjectInformation), "Project Name", "Client 10", "Client 2");
        // An integer parameter, expected to be left out because only text parameters are listed.
        info.AddParameter(new Parameter("Floors", StorageType.Integer, 3));
        // ProjectNameParameter starts as the chosen name; FillAvailableParametersFromProjectInfo
        // then rebuilds the list and is expected to keep or drop that choice.
        var projectInformation = new ProjectInformation { ProjectNameParameter = new ParameterInfoBase(chosen) };

        projectInformation.FillAvailableParametersFromProjectInfo(_doc);

        // Expects a natural order: "Client 2" before "Client 10", where plain ordinal order would
        // put "Client 10" first since '1' sorts before '2'.
        Assert.Equal(new[] { "Client 2", "Client 10", "Project Name" }, projectInformation.AvailableParameters.Select(p => p.Name));
        Assert.Equal(kept, projectInformation.ProjectNameParameter?.Name);
    }

    [Fact]
    public void FrameOrderIsChosenFromTheTextParametersOfTheFrames()
    {
        WithText(_doc.Add(new Element(), BuiltInCategory.OST_Walls), "Wall Name", "Level Code");
        // Level Code is on both the wall and the floor; the expected items name it only once.
        WithText(_doc.Add(new Element(), BuiltInCategory.OST_Floors), "Level Code");
        // The provider gets the document and the Text category; the view model built from it is
        // read through OrderByVM.
        var framesOrderBy = new FramesOrderBy
        {
            OrderByCollectionProvider = new OrderByParameterInfosProvider(new DocumentContainer(new UIDocument(_doc)), MarkingUiCategory.Text)
        };

        var orderBy = framesOrderBy.OrderByVM;
        // Selecting the second item should set FramesOrderBy.Guid to that parameter's name, here
        // "Level Code".
        orderBy.SelectedItem = orderBy.Items[1];

        // With text parameters present, only their names are expected, in the order the wall
        // carries them rather than alphabetically, and with no id or mark fallback items.
        Assert.Equal(new[] { "Wall Name", "Level Code" }, orderBy.Items.Select(i => i.Name));
        Assert.Equal("Level Code", framesOrderBy.Guid);
    }

    [Fact]
    public void MemberTypeOrderTakesTextAndMaterialParametersOfFramingMembers()
    {
        var member = WithText(_doc.Add(new Element(), BuiltInCategory.OST_StructuralFraming), "Usage");
        // A material reference stored as an ElementId; it is expected alongside Usage, so the Type
        // category takes text and material-typed parameters.
        member.AddParameter(new Parameter("Structural Material", StorageType.ElementId, ElementId.InvalidElementId, dataType: SpecTypeId.Reference.Material));
        // A double parameter, expected to be dropped from the Type rules.
        member.AddParameter(new Parameter("Length", StorageType.Double, 2.5));

        var rules = new OrderByParameterInfosProvider(new DocumentContainer(new UIDocument(_doc)), MarkingUiCategory.Type).Provide();

        Assert.Equal(new[] { "Usage", "Structural Material" }, rules.Select(r => r.Name));
    }

    [Theory]
    [InlineData(MarkingUiCategory.Text)]
    [InlineData(MarkingUiCategory.Type)]
    public void WithoutParametersFramesAreOrderedByIdThenMark(MarkingUiCategory category)
    {
        // A wall with no parameters at all, so there is no parameter to offer.
        _doc.Add(new Element(), BuiltInCategory.OST_Walls);
        var framesOrderBy = new FramesOrderBy
        {
            OrderByCollectionProvider = new OrderByParameterInfosProvider(new DocumentContainer(new UIDocument(_doc)), category)
        };

        var orderBy = framesOrderBy.OrderByVM;

        // With nothing to offer, both categories are expected to fall back to exactly two items,
        // element id then mark, with the id item preselected.
        Assert.IsType<OrderByElementsId>(orderBy.Items[0]);
        Assert.IsType<OrderByElementMark>(orderBy.Items[1]);
        Assert.Equal(2, orderBy.Items.Count);
        Assert.Same(orderBy.Items[0], orderBy.SelectedItem);
    }

    [Fact]
    public void NamingPartsIncludeTheProjectInformation()
    {
        WithText(_doc.Add(new Element(), BuiltInCategory.OST_Walls), "Wall Name");
        // The project information's parameter is expected after the frames' own, as one more
        // naming part.
        WithText(_doc.Add(new ProjectInfo(), BuiltInCategory.OST_ProjectInformation), "Project Number");

        var parts = NamingPartsProvider.CollectFramesTextParameters(new DocumentContainer(new UIDocument(_doc)));

        Assert.Equal(new[] { "Wall Name", "Project Number" }, parts.Select(p => p.Name));
    }
}
