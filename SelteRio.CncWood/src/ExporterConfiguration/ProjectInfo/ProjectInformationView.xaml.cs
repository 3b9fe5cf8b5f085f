/*
 * Code-behind for a WPF user control. It only calls InitializeComponent, which builds the control
 * from its XAML.
 */
using System.Windows.Controls;

namespace SelteRio.CncWood.ExporterConfiguration.ProjectInfo
{
    /// <summary>
    /// Interaction logic for ProjectInformationView.xaml
    /// </summary>
    public partial class ProjectInformationView : UserControl
    {
        public ProjectInformationView()
        {
            InitializeComponent();
        }
    }
}
