using System.Windows;
using System.Windows.Controls;

namespace SelteRio.Wpf.Styles
{
    /// <summary>
    /// Styles the views take by x:Static.
    /// </summary>
    public static class StyleConstants
    {
        public static Style StandardLabelStyle { get; } = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center),
                new Setter(FrameworkElement.MarginProperty, new Thickness(0, 0, 10, 0)),
            }
        };
    }
}
