using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// Data context of the collapsable main window; the window closes itself.
    /// </summary>
    public class AsyncMainViewModel : BindableBase
    {
    }
}
