/*
 * Checks that GetNone gives a placeholder configuration named and displayed "None", with guid "-1"
 * and type NONE.
 */
using Ac.Revit.Framing4D.UI.ViewModels;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using Xunit;

namespace SelteRio.Tests.FramingExtensions;

public class FrameConfigurationBaseTests
{
    [Fact]
    public void NoneEntryIsNamedByTheDescription()
    {
        var none = FrameConfigurationBase.GetNone();

        Assert.Equal(("None", "None", "-1", ConfigurationType.NONE), (none.Name, none.DisplayName, none.Guid, none.Ct));
    }
}
