using System;

namespace SelteRio.Wpf.Extensions.Base
{
    /// <summary>
    /// Base of dialog view models: CloseView ends the window through Close, which the window
    /// subscribes to and which carries the dialog result; CanClose lets the window ask first.
    /// </summary>
    public class ViewModelBaseWithUIValidation : BindableBase
    {
        public event Action<bool> Close;

        public virtual bool CanClose(object parameter)
        {
            return true;
        }

        public void CloseView(bool result)
        {
            Close?.Invoke(result);
        }
    }
}
