using SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    public class DimensionConfigurationMainViewModel : ViewModelBaseForDetails
    {
        /// <summary>
        /// Called once by the window when it has loaded. The configuration sections bring their
        /// own data, so there is nothing of its own to read yet.
        /// </summary>
        public void Load()
        {
        }
    }
}
