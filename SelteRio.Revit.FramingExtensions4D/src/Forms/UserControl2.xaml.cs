/*
 * Code-behind for a XAML user control whose constructor only loads its markup; it adds no state or
 * logic.
 */
using SelteRio.Revit.FramingExtensions4D;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Ac.Mui;
using Autodesk.Revit.UI;



namespace SelteRio.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Interaction logic for UserControl2.xaml
    /// </summary>
    public partial class UserControl2 : UserControl
    {
        public UserControl2()
        {
            InitializeComponent();
        }
    }
}
