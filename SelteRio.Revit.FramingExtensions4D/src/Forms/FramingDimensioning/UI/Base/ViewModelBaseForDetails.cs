using System;
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base
{
    /// <summary>
    /// Base of the dimensioning windows' view models: CloseView ends the window through Close,
    /// which the window subscribes to and which carries the dialog result.
    /// </summary>
    public class ViewModelBaseForDetails : BindableBase
    {
        public event Action<bool> Close;

        public void CloseView(bool result)
        {
            Close?.Invoke(result);
        }
    }
}
