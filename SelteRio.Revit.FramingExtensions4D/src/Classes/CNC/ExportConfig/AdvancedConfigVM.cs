namespace SelteRio.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// View model of the advanced CNC export configuration that the CNC tabs refresh their pictures
    /// from (RefreshTabImages); no tab reads anything of it yet.
    /// </summary>
    public class AdvancedConfigVM
    {
    }
}
