/*
 * Dialog code-behind that, when CloseWindow runs, stores the list box's selected
 * CustomConnectionBaseBase in SelectedLayout and closes with a true dialog result.
 */
using System.Windows;
using System.Windows.Controls;
using SelteRio.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.View
{
    public partial class CopyLayout
    {
        public CopyLayout()
        {
            InitializeComponent();
        }

        public CustomConnectionBaseBase SelectedLayout { get; private set; }

        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            if (ConfigurationsListBox.SelectedItem is CustomConnectionBaseBase selectedItem)
            {
                SelectedLayout = selectedItem;
            }
            // This is true even with no matching selection, in which case SelectedLayout stays
            // null, so callers must check it.
            DialogResult = true;
            Close();
        }
    }
}
