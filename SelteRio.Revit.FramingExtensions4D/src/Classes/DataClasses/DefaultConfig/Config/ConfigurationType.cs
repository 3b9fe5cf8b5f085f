using System.ComponentModel;

namespace SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config
{
    /// <summary>
    /// Kind of a frame configuration.
    /// </summary>
    public enum ConfigurationType
    {
        [Description("None")]
        NONE,
    }
}
