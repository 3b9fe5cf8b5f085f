/*
 * Code-behind for a WPF user control. It only calls InitializeComponent, which builds the control
 * from its XAML.
 */
using System.Windows.Controls;

namespace SelteRio.CncWood.ExporterConfiguration.FileVersion
{
    /// <summary>
    /// Interaction logic for FileVersionSelection.xaml
    /// </summary>
    public partial class FileVersionSelection : UserControl
    {
        public FileVersionSelection()
        {
            InitializeComponent();
        }
    }
}
