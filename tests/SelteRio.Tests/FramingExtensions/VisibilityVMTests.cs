/*
 * Tests VisibilityVM. Turning on Back, when its SettingsChangeed handler is hooked to
 * PropertyChanged, forces Front on and locks it, and the lock lifts when Back goes off. A copy
 * from GetCopy raises nothing to the original's subscribers.
 */
using SelteRio.Revit.FramingExtensions4D.Classes.Filters.SmartDimensions.UI.Controls;
using Xunit;

namespace SelteRio.Tests.FramingExtensions;

public class VisibilityVMTests
{
    [Fact]
    public void SideOrBackForcesFrontOnAndLocksIt()
    {
        var vm = new VisibilityVM { Side = false, Front = false };
        // The view model does not hook its own handler here; the test wires it so the forcing
        // logic runs.
        vm.PropertyChanged += vm.SettingsChangeed;

        vm.Back = true;

        Assert.True(vm.Front);
        Assert.True(vm.IsMainGeomentryFrontReadOnly);
        vm.Back = false;
        Assert.False(vm.IsMainGeomentryFrontReadOnly);
    }

    [Fact]
    public void ChangingACopyNotifiesNoSubscriberOfTheOriginal()
    {
        var vm = new VisibilityVM();
        var raised = 0;
        vm.PropertyChanged += (_, _) => raised++;

        // Only the copy changes, so a subscriber of the original must see no event.
        vm.GetCopy().Side = false;

        Assert.Equal(0, raised);
    }
}
