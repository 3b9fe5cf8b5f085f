/*
 * Tests the configuration tab view models. A picture path is the pack resource root, plus a folder
 * chosen by the host type and material in GLOBAL_STATE, plus the tab's file stem. Hovering a group
 * caption swaps in its pictures, and leaving restores the defaults. The builder and the add and
 * remove commands pass the tab itself to their actions. The constructor and Dispose reset
 * GLOBAL_STATE to wall and wood, so each test starts from the same state and leaves it so.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.Structure;
using SelteRio.CommonControls.UI.TreeConfiguration.Classes;
using SelteRio.Revit.FramingExtensions4D;
using SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout;
using SelteRio.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using SelteRio.Wpf.Extensions.EventsHandlers.WeakAction;
using Xunit;

namespace SelteRio.Tests.FramingExtensions;

// The tabs read the tool's host and material from GLOBAL_STATE: these tests set it and put it back.
[Collection("AppDomain values")]
public class PartConfigurationTabsTests : IDisposable
{
    /// <summary>
    /// Pack URI root for the part configuration resources, using backslashes as in every expected
    /// path.
    /// </summary>
    private const string Resources = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\";

    /// <summary>
    /// xUnit runs this before each test and Dispose after it, since each test gets a new instance.
    /// </summary>
    public PartConfigurationTabsTests()
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FRAME_HOST_TYPE.WALL_HOST;
        GLOBAL_STATE.ToolMaterial = StructuralMaterialType.Wood;
    }

    public void Dispose()
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FRAME_HOST_TYPE.WALL_HOST;
        GLOBAL_STATE.ToolMaterial = StructuralMaterialType.Wood;
    }

    [Fact]
    public void TabShowsItsDefault2DAnd3DPictures()
    {
        var tab = new CncNailingTab();

        // Wall and wood use the plain "Images" folder; the inner picture is the 2D one and the
        // outer picture the 3D one.
        Assert.Equal(Resources + "Images\\Tabs\\CNC\\CNC_Nailing_Tab1_2D.png", tab.TabInnerImage);
        Assert.Equal(Resources + "Images\\Tabs\\CNC\\CNC_Nailing_Tab1_3D.png", tab.TabOutterImage);
    }

    /// <summary>
    /// A non-blank DisplayImage appends "_A" to the 2D picture, while a blank " " keeps the
    /// default. A non-empty secondary image appends "_B" to the 3D picture, while an empty one
    /// keeps the default.
    /// </summary>
    [Theory]
    [InlineData("A", "", "_2D_A.png", "_3D.png")]
    [InlineData(" ", "B", "_2D.png", "_3D_B.png")]
    public void HoveringAGroupCaptionShowsItsPicturesAndLeavingRestoresTheDefaults(string image, string secondary, string inner, string outer)
    {
        var tab = new SheatingLayoutInnerTabProvider();
        var folder = Resources + "Images\\Tabs\\SheathingLayout\\Sheathing_LayoutTree_Tab1";

        tab.MouseEnterCommand.Execute(new UiGroupCaption { DisplayImage = image, DisplayImageSecondary = secondary });

        Assert.Equal((folder + inner, folder + outer), (tab.TabInnerImage, tab.TabOutterImage));

        // Leaving restores both default pictures, whatever was hovered.
        tab.MouseLeaveCommand.Execute(null);

        Assert.Equal((folder + "_2D.png", folder + "_3D.png"), (tab.TabInnerImage, tab.TabOutterImage));
    }

    [Fact]
    public void PictureChangesReachTheViewAndHoveringSomethingElseKeepsThePictures()
    {
        var tab = new CncNailingTab();
        var changed = new List<string>();
        tab.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

        tab.MouseEnterCommand.Execute(new UiGroupCaption { DisplayImage = "A" });
        // A plain string is not a group caption and leaves the pictures as they were.
        tab.MouseEnterCommand.Execute("A");

        Assert.EndsWith("CNC_Nailing_Tab1_2D_A.png", tab.TabInnerImage);
        // Only the inner picture changed, so exactly one notification is raised, and the ignored
        // string raises none.
        Assert.Equal(new[] { nameof(tab.TabInnerImage) }, changed);
    }

    /// <summary>
    /// Wall with steel gives "ImagesM", floor with wood gives "ImagesFloorWood", and floor with
    /// steel gives "ImagesFloorMetal".
    /// </summary>
    [Theory]
    [InlineData(FRAME_HOST_TYPE.WALL_HOST, StructuralMaterialType.Steel, "ImagesM")]
    [InlineData(FRAME_HOST_TYPE.FLOOR_HOST, StructuralMaterialType.Wood, "ImagesFloorWood")]
    [InlineData(FRAME_HOST_TYPE.FLOOR_HOST, StructuralMaterialType.Steel, "ImagesFloorMetal")]
    public void PictureFolderFollowsHostAndMaterial(FRAME_HOST_TYPE host, StructuralMaterialType material, string folder)
    {
        // Host and material are set before the tab is built, and its picture path must follow
        // them.
        GLOBAL_STATE.FRAME_HOST_TYPE = host;
        GLOBAL_STATE.ToolMaterial = material;

        var tab = new CncNailingTab();

        Assert.Equal(Resources + folder + "\\Tabs\\CNC\\CNC_Nailing_Tab1_2D.png", tab.TabInnerImage);
    }

    [Fact]
    public void BuilderTabCarriesItsTagNamePictureDataAndActions()
    {
        var added = new List<TreeViewTabProviderWithAddRemove>();
        var removed = new List<TreeViewTabProviderWithAddRemove>();
        var data = new object();

        // The builder sets each property in turn, and Build returns the tab that the commands then
        // act on.
        var tab = AddRemoveConfigurationTabBuilder.InitNew()
            .SetTagName("SidingNailing")
            .SetDisplayName("Siding")
            .SetTabInnerImage("siding.png")
            .SetAddTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(added.Add))
            .SetRemoveTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(removed.Add))
            .SetDataContext(data)
            .Build();
        // Each command calls its action with the tab itself, once.
        tab.AddTabCommand.Execute(null);
        tab.RemoveTabCommand.Execute(null);

        // A built tab has its outer picture hidden.
        Assert.Equal(("SidingNailing", "Siding", "siding.png", false), (tab.TAG, tab.DisplayName, tab.TabInnerImage, tab.TabOutterImageVisible));
        Assert.Same(data, tab.Data);
        Assert.Same(tab, Assert.Single(added));
        Assert.Same(tab, Assert.Single(removed));
    }

    [Fact]
    public void AddAndRemoveRunOnTheTabWhenAllowed()
    {
        var removed = new List<TreeViewTabProviderWithAddRemove>();
        // No add action is given. Can-add always returns true, and can-remove stays true only
        // while nothing has been removed.
        var tab = new PointEndFacesTab(null, new WeakAction<TreeViewTabProviderWithAddRemove>(removed.Add),
            new WeakFunc<bool>(() => true), new WeakFunc<bool>(() => removed.Count == 0));

        // With a null add action and a condition returning true, the add command is still expected
        // to refuse.
        Assert.False(tab.AddTabCommand.CanExecute(null));
        Assert.True(tab.RemoveTabCommand.CanExecute(null));
        tab.RemoveTabCommand.Execute(null);

        Assert.Same(tab, Assert.Single(removed));
        // The condition is evaluated on each call: after one removal, Count is 1, so remove is no
        // longer allowed.
        Assert.False(tab.RemoveTabCommand.CanExecute(null));
        // This tab takes its default picture from the SmartDetails resources, with an "_X" suffix.
        Assert.EndsWith("Forms\\SmartDetails\\Resources\\Images\\Tabs\\PointEndFacesTree_Tab1_2D_X.png", tab.TabInnerImage);
    }
}
