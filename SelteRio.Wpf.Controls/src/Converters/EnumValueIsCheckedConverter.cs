using System;
using System.Globalization;
using System.Windows.Data;

namespace SelteRio.Wpf.Controls.Converters
{
    /// <summary>
    /// Checks a radio button when the bound enum value equals the button's ConverterParameter;
    /// checking the button sets the bound value to that parameter.
    /// </summary>
    public class EnumValueIsCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is true ? parameter : Binding.DoNothing;
        }
    }
}
