/*
 * Code-behind for a WPF user control. It only calls InitializeComponent, which builds the control
 * from its XAML.
 */
using System.Windows.Controls;

namespace SelteRio.CncWood.ExporterConfiguration.OrderFramesBy
{
    /// <summary>
    /// Interaction logic for OrderFramesByView.xaml
    /// </summary>
    public partial class OrderFramesByView : UserControl
    {
        public OrderFramesByView()
        {
            InitializeComponent();
        }
    }
}
