/*
 * Shows the settings view model as a dialog closed either by the view model or by the user. A
 * view-model close passes its result to DialogResult. A user close goes through ViewClosing, which
 * tells the view model CloseView(false), forces DialogResult to false and clears the DataContext.
 */
using SelteRio.Common.UI.ViewInitialization;
using SelteRio.Common.UI.ViewInitialization.ViewInitiliazers;
using System.ComponentModel;
using System.Windows;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class ConfigurationSettingsMainView : Window
    {
		public ConfigurationSettingsMainView(ViewModels.ConfigurationSettingsMainViewModel viewModel) : this(viewModel, new EmptyViewInitializer())
		{
		}

		public ConfigurationSettingsMainView(ViewModels.ConfigurationSettingsMainViewModel viewModel, IViewInitializer viewInitializer)
		{
			InitializeComponent();
			viewInitializer.InitializeView(this);
			DataContext = viewModel;
			viewModel.Close += CloseView;
			Closing += ViewClosing;
		}

		private void ViewClosing(object sender, CancelEventArgs e)
		{
			// Detached first so the handler runs only once.
			Closing -= ViewClosing;
			var viewModel = (ViewModels.ConfigurationSettingsMainViewModel)DataContext;
			viewModel.Close -= CloseView;
			// Close is already detached, so this call cannot re-enter CloseView.
			viewModel.CloseView(false);
			DialogResult = false;
			DataContext = null;
		}

		private void CloseView(bool result)
		{
			// Detaching ViewClosing keeps the requested result from being overwritten with false.
			Closing -= ViewClosing;
			((ViewModels.ConfigurationSettingsMainViewModel)DataContext).Close -= CloseView;
			this.DialogResult = result;
			Close();
		}
	}
}
