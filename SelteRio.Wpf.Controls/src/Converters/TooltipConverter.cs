/*
 * Pass-through converter that also serves as its own markup extension. ProvideValue returns the
 * instance itself, Convert returns the value unchanged, and ConvertBack throws, so it works only
 * on one-way bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace SelteRio.Wpf.Controls.Converters
{
    public class TooltipConverter : MarkupExtension, IValueConverter
    {
        public TooltipConverter()
        {
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The XAML parser creates a new extension for each markup use, so each use gets its
            // own converter.
            return this;
        }
    }
}
