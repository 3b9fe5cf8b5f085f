using System.ComponentModel;
using System.Windows;
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CncWood.ExporterConfiguration.CncMachineSelection;
/// <summary>
/// Interaction logic for CncTypeSelectionMainView.xaml
/// </summary>
public partial class CncTypeSelectionMainView
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CncTypeSelectionMainView"/> class.
    /// </summary>
    /// <param name="viewModel">MainWindow's viewModel</param>
    public CncTypeSelectionMainView(
        CncTypeSelectionMainViewModel viewModel)
    {
        // The data context is set before InitializeComponent so that bindings created from the
        // XAML resolve against the view model straight away.
        DataContext = viewModel;
        Closing += ViewClosing;
        Loaded += CncTypeSelectionMainView_Loaded;
        viewModel.Close += CloseView;
        InitializeComponent();
    }

    private void CncTypeSelectionMainView_Loaded(object sender, RoutedEventArgs e)
    {
        ((CncTypeSelectionMainViewModel)DataContext).ViewLoaded();
        // Unsubscribes after the first call, so ViewLoaded runs only once even if the window is
        // loaded again.
        Loaded -= CncTypeSelectionMainView_Loaded;
    }

    private void ViewClosing(object sender, CancelEventArgs e)
    {
        var dc = ((ViewModelBaseWithUIValidation)DataContext);
        // If the view model refuses to close, closing is cancelled and the Close handler stays
        // attached.
        if (!dc.CanClose(null))
        {
            e.Cancel = true;
            return;
        }

        // Detached before CloseView so the view model's close request does not call back into this
        // window while it is already closing.
        dc.Close -= CloseView;
        dc.CloseView(true);
    }

    private void CloseView(bool result)
    {
        // Setting DialogResult also ends a ShowDialog call; result is the one passed by the view
        // model.
        DialogResult = result;
        ((CncTypeSelectionMainViewModel)DataContext).Close -= CloseView;
        Close();
    }
}
