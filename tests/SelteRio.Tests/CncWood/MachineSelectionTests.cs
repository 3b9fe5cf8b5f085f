/*
 * Tests the CNC machine choice that is persisted through CncTypeSelectionSettings. Core.SawType
 * reads back the saved machine and falls back to Randek240 when the file is missing or unreadable.
 * The dialog view model shows the saved machine after ViewLoaded, saves on OK and discards on
 * Close. The frame origin point choice is constrained by the saved machine. The shared collection
 * keeps these tests from running in parallel with others that use the same AppDomain values.
 */
using System.IO;
using SelteRio.CncWood;
using SelteRio.CncWood.ExporterConfiguration.CncMachineSelection;
using SelteRio.CncWood.ExporterConfiguration.OrderFramesBy;
using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;
using SelteRio.Utilities.AppDomainUtils;
using Xunit;

namespace SelteRio.Tests.CncWood;

[Collection("AppDomain values")]
public class MachineSelectionTests : AppDataFolder
{
    [Fact]
    public void SavedMachineIsTheSawType()
    {
        // Load, change, then Save: the repository writes the whole settings object back.
        var repository = CncTypeSelectionSettings.ConstructRepository();
        var settings = repository.Load();
        settings.CncMachineSettings.CncMachine = CncType.Weinmann;
        repository.Save(settings);

        // SawType reflects what was just saved, not a cached earlier value.
        Assert.Equal(CncType.Weinmann, Core.SawType);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("not a settings file")]
    public void MissingOrUnreadableFileGivesRandek240(string fileContent)
    {
        // The null row leaves no file at all; the other row writes text that is not a settings
        // document under the same file name.
        if (fileContent != null)
            File.WriteAllText(ApplicationData.GetFileName("CncMachineSelectionSettings.xml", false), fileContent);

        Assert.Equal(CncType.Randek240, Core.SawType);
    }

    [Fact]
    public void DialogStartsOnTheSavedMachineAndOkSavesTheChosenOne()
    {
        var repository = CncTypeSelectionSettings.ConstructRepository();
        // BTLx is saved first so that the dialog must show it after loading.
        repository.Save(new CncTypeSelectionSettings { CncMachineSettings = { CncMachine = CncType.BTLx } });
        var viewModel = new CncTypeSelectionMainViewModel(repository);
        bool? closedWith = null;
        // The Close event carries the dialog result: true for OK, false for Close.
        viewModel.Close += result => closedWith = result;

        // The saved machine is expected to be selected right after ViewLoaded.
        viewModel.ViewLoaded();
        Assert.Equal(CncType.BTLx, viewModel.SelectedMachine);
        viewModel.SelectedMachine = CncType.KreatorXp;
        viewModel.OkCommand.Execute(null);

        // OK closes with true and persists the newly chosen machine, as SawType then reports
        // KreatorXp.
        Assert.True(closedWith);
        Assert.Equal(CncType.KreatorXp, Core.SawType);
    }

    [Fact]
    public void DialogCloseSavesNothing()
    {
        var viewModel = new CncTypeSelectionMainViewModel(CncTypeSelectionSettings.ConstructRepository());
        bool? closedWith = null;
        viewModel.Close += result => closedWith = result;

        viewModel.ViewLoaded();
        viewModel.SelectedMachine = CncType.Lenox;
        // Close reports false, and the selection of Lenox is not saved, so SawType stays at the
        // default Randek240.
        viewModel.CloseCommand.Execute(null);

        Assert.False(closedWith);
        Assert.Equal(CncType.Randek240, Core.SawType);
    }

    /// <summary>
    /// Randek240 keeps the chosen Host origin. KreatorXp turns a chosen Host into Elements, even
    /// though Available still lists both values.
    /// </summary>
    [Theory]
    [InlineData(CncType.Randek240, OriginPointCalculationType.Host, OriginPointCalculationType.Host, new[] { OriginPointCalculationType.Elements, OriginPointCalculationType.Host })]
    [InlineData(CncType.KreatorXp, OriginPointCalculationType.Host, OriginPointCalculationType.Elements, new[] { OriginPointCalculationType.Elements, OriginPointCalculationType.Host })]
    public void OriginPointChoicesFollowTheMachine(CncType machine, OriginPointCalculationType chosen, OriginPointCalculationType expected, OriginPointCalculationType[] available)
    {
        // The machine is saved before the origin point object is built and assigned, so the chosen
        // value is checked against that machine.
        CncTypeSelectionSettings.ConstructRepository().Save(new CncTypeSelectionSettings { CncMachineSettings = { CncMachine = machine } });

        var originPoint = new FramesOriginPoint { FrameOriginPointBy = chosen };

        Assert.Equal(expected, originPoint.FrameOriginPointBy);
        Assert.Equal(available, originPoint.Available);
    }
}
