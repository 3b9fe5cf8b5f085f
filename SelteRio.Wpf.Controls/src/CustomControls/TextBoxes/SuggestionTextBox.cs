/*
 * Declares a contract that returns suggestions for a filter string, and a left-or-right choice for
 * placing an icon.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SelteRio.Wpf.Controls.CustomControls.TextBoxes;

public interface ISuggestionProvider
{
    IEnumerable GetSuggestions(string filter);
}

public enum IconPlacement
{
    Left,
    Right
}
