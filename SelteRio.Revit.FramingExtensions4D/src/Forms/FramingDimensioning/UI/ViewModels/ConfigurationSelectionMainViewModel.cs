/*
 * No members of its own; the window closes through ViewModelBaseForDetails.CloseView.
 */
using SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    public class ConfigurationSelectionMainViewModel : ViewModelBaseForDetails
    {
    }
}
