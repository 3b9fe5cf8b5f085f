/*
 * Window code-behind that exposes a single bindable EndType value and raises PropertyChanged on
 * every set. Its constructor only loads the XAML.
 */
using SelteRio.Revit.FramingExtensions4D;
using SelteRio.Revit.FramingExtensions4D.FramingJoins;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SelteRio.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as _0Y2X until a caller or binding assigns another value.
        /// </summary>
        private FrameEndType _endType = FrameEndType._0Y2X;
        public FrameEndType EndType {
            get { return _endType; } set {
                _endType = value;
                // Raised even when the new value equals the old one.
                RaisePropertyChanged("EndType");

            } }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public UserControl1()
        {
            InitializeComponent();




        }



    }
}
