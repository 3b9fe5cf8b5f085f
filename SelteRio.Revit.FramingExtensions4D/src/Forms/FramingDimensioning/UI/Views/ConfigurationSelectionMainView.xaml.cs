/*
 * Shows a details view model as a dialog that the view model closes. The constructor preloads
 * resources, builds the XAML, lets the initializer adjust the window, then binds the view model
 * and subscribes to its Close event. CloseView turns the reported result into DialogResult; both
 * it and a user close detach the handler.
 */
using SelteRio.Common.UI.ViewInitialization;
using SelteRio.Common.UI.ViewInitialization.ViewInitiliazers;
using SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
	public partial class ConfigurationSelectionMainView : Window
	{
		/// <summary>
		/// Uses an initializer that leaves the window unchanged.
		/// </summary>
		public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel) : this(viewModel, new EmptyViewInitializer())
		{
		}

		public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel, IViewInitializer viewInitializer)
		{
            SelteRio.Wpf.Preload.Preloader.Load();
            InitializeComponent();
			viewInitializer.InitializeView(this);
			DataContext = viewModel;
			viewModel.Close += CloseView;
			Closing += ViewClosing;
		}

        private void ViewClosing(object sender, CancelEventArgs e)
        {
            ((ConfigurationSelectionMainViewModel)DataContext).Close -= CloseView;
        }

        private void CloseView(bool result)
		{
			((ConfigurationSelectionMainViewModel)DataContext).Close -= CloseView;
			// DialogResult can only be set on a window shown with ShowDialog.
			this.DialogResult = result;
			Close();
		}

	}
}
