namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// View model of the sheathing configuration that the sheathing tabs refresh their pictures
    /// from (RefreshTabImages); no tab reads anything of it yet.
    /// </summary>
    public class SheathingConfigurationVM
    {
    }
}
