using GongSolutions.Wpf.DragDrop;
using System.Windows.Controls;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class MeasureRuleCommonSettingsView : UserControl
    {
        public MeasureRuleCommonSettingsView()
        {
            this.InitializeComponent();

            // Set after InitializeComponent, because OrderedMeasureDetails exists only from then
            // on; rows of this grid can be reordered by dragging.
            DragDrop.SetIsDragSource(OrderedMeasureDetails, true); // Ensures the DataGrid supports drag
            DragDrop.SetIsDropTarget(OrderedMeasureDetails, true); // Ensures the DataGrid supports drop
        }
    }
}
