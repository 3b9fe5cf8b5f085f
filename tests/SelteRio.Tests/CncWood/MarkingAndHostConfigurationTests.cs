/*
 * Tests two pieces of CNC configuration. The first is the numeric code
 * MarkingTextPositionAndAlignmentProvider computes from BTL marking text settings, or from no
 * settings. The second is FrameHostCncConfigParameterManager, which checks whether the element
 * types of a host type's category carry a "CNC Export Configuration" value, and whether all of
 * them do.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SelteRio.CncWood.BuisnessLogic.CncDataFormat.Implementations.Btl;
using SelteRio.CncWood.BuisnessLogic.CncDataFormat.Implementations.Btl.BTLxXml;
using SelteRio.CncWood.BuisnessLogic.PreExportDataCollection;
using SelteRio.ElementExtentions;
using SelteRio.Revit.Extentions.InsertElements.ByCategory.RulesConfiguration;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using Xunit;

namespace SelteRio.Tests.CncWood;

public class MarkingAndHostConfigurationTests
{
    /// <summary>
    /// Each row pins the code for one combination of text flag, vertical and horizontal position
    /// and rotation.
    /// </summary>
    [Theory]
    [InlineData(BtlMarkingTextYesNo._1, BtlMarkingVerticalPosition._0, BtlMarkingHorizontalPosition._0, false, 147)]
    [InlineData(BtlMarkingTextYesNo._0, BtlMarkingVerticalPosition._2, BtlMarkingHorizontalPosition._2, true, 1093)]
    public void MarkingTextCodeFollowsTheTextSettings(BtlMarkingTextYesNo text, BtlMarkingVerticalPosition vertical,
        BtlMarkingHorizontalPosition horizontal, bool rotated, int expected)
    {
        var txt = new TextType { TextYesNo = text, VerticalPosition = vertical, HorizontalPosition = horizontal, RotatedAsOverllaping = rotated };

        Assert.Equal(expected, new MarkingTextPositionAndAlignmentProvider().CalculateNumber(txt));
    }

    [Fact]
    public void MarkingTextCodeWithoutSettingsIsTheDefault()
    {
        // With no settings object at all, a fixed default code is returned instead of an
        // exception.
        Assert.Equal(197, new MarkingTextPositionAndAlignmentProvider().CalculateNumber(null));
    }

    /// <summary>
    /// Each string is one type: null means no parameter, and an empty string counts as no value.
    /// Only types of the host's own category count, so wall hosts ignore floor types, and CLT reads
    /// roof types.
    /// </summary>
    [Theory]
    [InlineData(HostType.Wall, BuiltInCategory.OST_Walls, new[] { "Config A", "" }, true, false)]
    [InlineData(HostType.Floor, BuiltInCategory.OST_Floors, new[] { "Config A", "Config B" }, true, true)]
    [InlineData(HostType.CLT, BuiltInCategory.OST_Roofs, new[] { "Config A", null }, true, false)]
    [InlineData(HostType.Wall, BuiltInCategory.OST_Walls, new string[] { null, null }, false, false)]
    [InlineData(HostType.Wall, BuiltInCategory.OST_Floors, new[] { "Config A" }, false, false)]
    public void HostTypesCarryACncConfiguration(HostType hostType, BuiltInCategory typesCategory, string[] configurations,
        bool available, bool inAll)
    {
        var doc = new Document();
        foreach (var configuration in configurations)
        {
            var type = doc.Add(new ElementType(), typesCategory);
            if (configuration != null)
                type.AddParameter(new Parameter("CNC Export Configuration", StorageType.String, configuration));
        }
        // A non-type element carries the parameter in every row. Yet the all-null row still
        // reports false, so instance values are not considered.
        doc.Add(new Element(), typesCategory).AddParameter(new Parameter("CNC Export Configuration", StorageType.String, "instance"));

        var manager = new FrameHostCncConfigParameterManager(new DocumentContainer(new UIDocument(doc)), hostType);

        Assert.Equal(available, manager.CheckIfCncConfigParameterIsAvailable());
        Assert.Equal(inAll, manager.CheckIfCncConfigParameterIsInAllElements());
    }
}
