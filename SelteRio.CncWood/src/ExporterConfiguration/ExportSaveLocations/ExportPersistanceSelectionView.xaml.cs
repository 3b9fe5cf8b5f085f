/*
 * Code-behind for a WPF user control. Its only logic is the generated InitializeComponent call,
 * which builds the control from its XAML.
 */
using System.Windows.Controls;

namespace SelteRio.CncWood.ExporterConfiguration.ExportSaveLocations
{
    /// <summary>
    /// Interaction logic for ExportPersistanceSelectionView.xaml
    /// </summary>
    public partial class ExportPersistanceSelection : UserControl
    {
        #region Constructors
        public ExportPersistanceSelection()
        {
            InitializeComponent();
        }
        #endregion
    }
}
