/*
 * Code-behind of the file naming configuration view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SelteRio.CncWood.ExporterConfiguration.FileNamings
{
    /// <summary>
    /// Interaction logic for FileNamingConfigurationView.xaml
    /// </summary>
    public partial class FileNamingConfigurationView : UserControl
    {
        public FileNamingConfigurationView()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
