/*
 * User control whose code-behind only builds its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
	public partial class DimensionConfigurationView : UserControl
    {
		public DimensionConfigurationView()
		{
			this.InitializeComponent();
        }
	}
}
