using System.Windows;

namespace SelteRio.Common.UI.ViewInitialization
{
    /// <summary>
    /// Prepares a window after its XAML is loaded and before its data context is set.
    /// </summary>
    public interface IViewInitializer
    {
        void InitializeView(Window view);
    }
}
