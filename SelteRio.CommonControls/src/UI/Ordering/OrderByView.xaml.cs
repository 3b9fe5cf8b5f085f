using System.Windows.Controls;

namespace SelteRio.CommonControls.UI.Ordering
{
    /// <summary>
    /// Interaction logic for OrderByView.xaml: shows the rules of an OrderByViewModel to choose one.
    /// </summary>
    public partial class OrderByView : UserControl
    {
        public OrderByView()
        {
            InitializeComponent();
        }
    }
}
