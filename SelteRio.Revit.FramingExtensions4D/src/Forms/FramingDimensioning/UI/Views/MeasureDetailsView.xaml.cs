/*
 * User control whose code-behind only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
	public partial class MeasureDetailsView : UserControl
	{
		public MeasureDetailsView()
		{
			InitializeComponent();
		}
	}
}
