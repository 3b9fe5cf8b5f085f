using System.Windows.Controls;

namespace SelteRio.Wpf.Extensions
{
    /// <summary>
    /// Shows the List of its DataContext and selects its CurrentItem.
    /// </summary>
    public partial class ListSelectorControl : UserControl
    {
        public ListSelectorControl()
        {
            InitializeComponent();
        }
    }
}
