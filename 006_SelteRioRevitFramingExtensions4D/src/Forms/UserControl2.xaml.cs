using SelteRio.CommonControls.UI.WPF.Template.RibbonTemplate;
using SelteRio.Revit.FramingExtensions4D;
using SelteRio.Revit.FramingExtensions4D.UI.xaml;
using SelteRio.Revit.FramingExtensions4D.UI.xaml.Infrastructure;
using SelteRio.Revit.FramingExtensions4D.UI.xaml.Infrastructure.UI;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using SelteRio.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using SelteRio.Revit.FramingExtensions4D.Forms.SmartAssemblies.MeSettings;
using Ac.Mui;
using SelteRio.Utilities.Dimensioning.UI;
using Autodesk.Revit.UI;
using MessageBoxEx;



namespace SelteRio.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Interaction logic for UserControl2.xaml
    /// </summary>
    public partial class UserControl2 : UserControl
    {
        /// <summary>
        /// Only loads the designer layout. The named controls have no handlers or bindings set
        /// here.
        /// </summary>
        public UserControl2()
        {
            InitializeComponent();
        }
    }
}
