using SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    public class DimensionConfigurationMainViewModel : ViewModelBaseForDetails
    {
        /// <summary>
        /// Called once by the window when it has loaded; the view model holds nothing to read.
        /// </summary>
        public void Load()
        {
        }
    }
}
