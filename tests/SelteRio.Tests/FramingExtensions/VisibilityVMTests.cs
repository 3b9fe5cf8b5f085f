using SelteRio.Revit.FramingExtensions4D.Classes.Filters.SmartDimensions.UI.Controls;
using Xunit;

namespace SelteRio.Tests.FramingExtensions;

public class VisibilityVMTests
{
    private static VisibilityVM Subscribed()
    {
        var vm = new VisibilityVM { Side = false, Front = false };
        vm.PropertyChanged += vm.SettingsChangeed;
        return vm;
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void SideOrBackForcesFrontOnAndLocksIt(bool side, bool back)
    {
        var vm = Subscribed();

        vm.Side = side;
        vm.Back = back;

        Assert.True(vm.Front);
        Assert.True(vm.IsMainGeomentryFrontReadOnly);
        vm.Side = vm.Back = false;
        Assert.False(vm.IsMainGeomentryFrontReadOnly);
    }

    [Fact]
    public void ChangingACopyNotifiesNoSubscriberOfTheOriginal()
    {
        var vm = new VisibilityVM();
        var raised = 0;
        vm.PropertyChanged += (_, _) => raised++;

        vm.GetCopy().Side = false;

        Assert.Equal(0, raised);
    }
}
