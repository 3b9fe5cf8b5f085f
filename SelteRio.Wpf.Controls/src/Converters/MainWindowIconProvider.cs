/*
 * Supplies a window icon both as a XAML markup extension and as a value converter. ProvideValue
 * gives markup one shared instance, created on first use and kept in a static field. Each
 * constructor call loads five bitmap images from pack resource URIs. Convert ignores the brand
 * images and uses only the default one: it assigns that image to a Window passed as the value and
 * returns it, or logs the exception and returns the input. GetIcon is a separate static path that
 * loads the default image again and turns it into a System.Drawing icon.
 */
using System.Diagnostics;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using SelteRio.Utilities;
using System.Drawing;
using System.Windows.Markup;
using System.Windows;
using System;
using System.Globalization;

namespace SelteRio.Wpf.Controls.Converters;

/// <summary>
/// None is zero, and the other brands number upward from one in declaration order.
/// </summary>
public enum ProductBrand
{
    None = 0,
    ModelingAndDesign,
    DraftingAndDocumentation,
    DesignDataAndExchange,
    Platforms,
}

public class MainWindowIconProvider : MarkupExtension, IValueConverter
{
    private static MainWindowIconProvider _converter;

    private BitmapImage _default;
    private BitmapImage _modelingAndDesign;
    private BitmapImage _draftingAndDocumentation;
    private BitmapImage _designDataAndExchange;
    private BitmapImage _platforms;


    public MainWindowIconProvider()
    {
        _default = new BitmapImage(new Uri("pack://application:,,,/SelteRio.Wpf.Controls;component/Resources/default_icon16.ico", UriKind.RelativeOrAbsolute));
        _modelingAndDesign = new BitmapImage(new Uri("pack://application:,,,/SelteRio.Wpf.Controls;component/Resources/3d_modeling_icon16.ico", UriKind.RelativeOrAbsolute));
        _draftingAndDocumentation = new BitmapImage(new Uri("pack://application:,,,/SelteRio.Wpf.Controls;component/Resources/2d_drafting_icon16.ico", UriKind.RelativeOrAbsolute));
        _designDataAndExchange = new BitmapImage(new Uri("pack://application:,,,/SelteRio.Wpf.Controls;component/Resources/data_managament_icon16.ico", UriKind.RelativeOrAbsolute));
        // Loads the same resource as the default image.
        _platforms = new BitmapImage(new Uri("pack://application:,,,/SelteRio.Wpf.Controls;component/Resources/default_icon16.ico", UriKind.RelativeOrAbsolute));
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // Markup uses after the first get the instance stored in the static field, not the one
        // running this call.
        return _converter ?? (_converter = new MainWindowIconProvider());
    }

    #region --- IValueConverter ---
    public object Convert(object value = null, Type targetType = null, object parameter = null, CultureInfo culture = null)
    {
        try
        {
            // No brand field is read here, so every input gets the default image.
            var icon = _default;

            if (value is Window window)
            {
                window.Icon = icon;
            }

            return icon;
        }
        catch (Exception ex)
        {
            Debug.WriteLine("WindowIconProvider_Convert: " + ex, GetType().Name);
        }

        // Reached only when assigning or returning the icon throws; the input then passes through
        // unchanged.
        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }

    public static Icon GetIcon()
    {
        // Being static, this method cannot use the instance fields, so it loads a new image on
        // every call.
        var icon = new BitmapImage(new Uri("pack://application:,,,/SelteRio.Wpf.Controls;component/Resources/default_icon16.ico", UriKind.RelativeOrAbsolute));

        return icon.ToIcon16();
    }

    #endregion
}
