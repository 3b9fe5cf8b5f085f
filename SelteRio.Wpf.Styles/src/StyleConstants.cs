/*
 * Builds two styles, one for TextBlock and one for Label, once per process as static fields shared
 * by every view that names them. A style is sealed once WPF applies it, so its setters cannot be
 * changed at run time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SelteRio.Wpf.Styles
{
    /// <summary>
    /// Styles the views name through x:Static.
    /// </summary>
    public static class StyleConstants
    {
        /// <summary>
        /// Bold text in the fixed colour given by the RGB bytes, centred vertically in the header.
        /// </summary>
        public static readonly Style ExpanderHeaderTextBlockStyle = new Style(typeof(TextBlock))
        {
            Setters =
            {
                new Setter(TextBlock.FontWeightProperty, FontWeights.Bold),
                new Setter(TextBlock.ForegroundProperty, new SolidColorBrush(Color.FromRgb(0x6D, 0x74, 0xCA))),
                new Setter(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center),
            }
        };

        /// <summary>
        /// Centres the label's content vertically, with a margin of 5 units left and right and 2
        /// units top and bottom.
        /// </summary>
        public static readonly Style StandardLabelStyle = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center),
                new Setter(FrameworkElement.MarginProperty, new Thickness(5, 2, 5, 2)),
            }
        };
    }
}
