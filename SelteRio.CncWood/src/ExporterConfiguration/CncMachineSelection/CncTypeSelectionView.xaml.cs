using System.Windows.Controls;

namespace SelteRio.CncWood.ExporterConfiguration.CncMachineSelection;

/// <summary>
/// Interaction logic for CncTypeSelectionView.xaml
/// </summary>
public partial class CncTypeSelectionView : UserControl
{
    /// <summary>
    /// Empty user control; it only loads its XAML.
    /// </summary>
    public CncTypeSelectionView()
    {
        InitializeComponent();
    }
}
