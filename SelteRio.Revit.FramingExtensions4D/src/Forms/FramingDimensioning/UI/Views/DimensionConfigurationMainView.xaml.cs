/*
 * Shows the dimension configuration view model as a dialog, closing on the view model's Close
 * event or on a user close. ViewClosing tells the view model CloseView(false), sets DialogResult
 * to false and clears the DataContext. CloseView detaches ViewClosing before closing so its result
 * survives. After the window loads, the view model's Load runs once.
 */
using SelteRio.Common.UI.ViewInitialization;
using SelteRio.Common.UI.ViewInitialization.ViewInitiliazers;
using SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
	public partial class DimensionConfigurationMainView : Window
	{
		public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel) : this(viewModel, new EmptyViewInitializer()) 
		{ 
		}

		public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel, IViewInitializer viewInitializer)
		{
            SelteRio.Wpf.Preload.Preloader.Load();
			InitializeComponent();
			viewInitializer.InitializeView(this);
			DataContext = viewModel;
			// Loading waits until the window is loaded and its bindings are active.
			Loaded += Load;
			viewModel.Close += CloseView;
			Closing += ViewClosing;
		}

		private void ViewClosing(object sender, CancelEventArgs e)
		{
			Closing -= ViewClosing;
			var viewModel = (DimensionConfigurationMainViewModel)DataContext;
			viewModel.Close -= CloseView;
			// The view model's Close handler is removed beforehand, so this call does not reach
			// CloseView.
			viewModel.CloseView(false);
			DialogResult = false;
			DataContext = null;
		}

		private void CloseView(bool result)
		{
			// Without this detach, ViewClosing would overwrite the result with false.
			Closing -= ViewClosing;
			((DimensionConfigurationMainViewModel)DataContext).Close -= CloseView;
			this.DialogResult = result;
			Close();
		}

		private void Load(object sender, EventArgs args)
		{
			// Loaded can fire again, so unsubscribing keeps the view model's Load to one call.
			Loaded -= Load;
			((DimensionConfigurationMainViewModel)DataContext).Load();
		}

	}
}
