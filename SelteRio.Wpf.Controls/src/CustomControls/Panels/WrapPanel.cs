/*
 * Declares two layout enums for panels: a scroll direction, and where spacing goes around items.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelteRio.Wpf.Controls.CustomControls.Panels
{
    public enum ScrollDirection
    {
        Vertical,
        Horizontal
    }

    public enum SpacingMode
    {
        None,
        Uniform,
        BetweenItemsOnly,
        StartAndEndOnly
    }
}
