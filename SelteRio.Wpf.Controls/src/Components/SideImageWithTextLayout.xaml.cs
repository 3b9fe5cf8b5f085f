/*
 * Declares the bindable settings of a user control: an image with its width and height, a main
 * text, a notification flag with its tooltip text, a second text with its own visibility, and two
 * menu visibility values. Each value is a WPF dependency property registered on this class, so it
 * can be set, styled or bound from outside, and each CLR wrapper only reads or writes that
 * registered slot. The constructor loads the companion markup, and no code here reacts to property
 * changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SelteRio.Wpf.Controls.Components
{
    /// <summary>
    /// Interaction logic for SideImageWithTextLayout.xaml
    /// </summary>
    public partial class SideImageWithTextLayout : UserControl
    {
        /// <summary>
        /// Defaults to null, so no image is shown until one is set; the getter casts with as, so it
        /// returns null instead of throwing.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(SideImageWithTextLayout), new PropertyMetadata(null));
        public ImageSource ImageSource
        {
            get { return GetValue(ImageSourceProperty) as ImageSource; }
            set { SetValue(ImageSourceProperty, value); }
        }


        /// <summary>
        /// The default is written as 48.0 because a metadata default must match the registered
        /// double type exactly; an int 48 would make registration throw.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(double), typeof(SideImageWithTextLayout), new PropertyMetadata(48.0));
        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        /// <summary>
        /// It has the same 48.0 default as the width, so an image area with neither value set is
        /// square.
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(SideImageWithTextLayout), new PropertyMetadata(48.0));
        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        /// <summary>
        /// Defaults to an empty string rather than null, so a reader of an unset Text gets "".
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(SideImageWithTextLayout), new PropertyMetadata(string.Empty));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Defaults to false, so the notification stays off unless a value is set.
        /// </summary>
        public static readonly DependencyProperty ShowNotificationProperty = DependencyProperty.Register("ShowNotification", typeof(bool), typeof(SideImageWithTextLayout), new PropertyMetadata(false));
        public bool ShowNotification
        {
            get { return (bool)GetValue(ShowNotificationProperty); }
            set { SetValue(ShowNotificationProperty, value); }
        }

        public static readonly DependencyProperty NotificationToolTipTextProperty = DependencyProperty.Register("NotificationToolTipText", typeof(string), typeof(SideImageWithTextLayout), new PropertyMetadata(string.Empty));
        public string NotificationToolTipText
        {
            get { return (string)GetValue(NotificationToolTipTextProperty); }
            set { SetValue(NotificationToolTipTextProperty, value); }
        }

        /// <summary>
        /// Holds a second text whose visibility has its own setting, ObsoleteTextVisibility.
        /// </summary>
        public static readonly DependencyProperty TextObsoleteProperty = DependencyProperty.Register("TextObsolete", typeof(string), typeof(SideImageWithTextLayout), new PropertyMetadata(string.Empty));
        public string TextObsolete
        {
            get { return (string)GetValue(TextObsoleteProperty); }
            set { SetValue(TextObsoleteProperty, value); }
        }

        /// <summary>
        /// Hidden keeps the element's layout space reserved while not drawing it, unlike Collapsed.
        /// </summary>
        public static readonly DependencyProperty ObsoleteTextVisibilityProperty = DependencyProperty.Register("ObsoleteTextVisibility", typeof(Visibility), typeof(SideImageWithTextLayout), new PropertyMetadata(Visibility.Hidden));
        public Visibility ObsoleteTextVisibility
        {
            get { return (Visibility)GetValue(ObsoleteTextVisibilityProperty); }
            set { SetValue(ObsoleteTextVisibilityProperty, value); }
        }

        /// <summary>
        /// The vertical menu starts Hidden and the horizontal one Visible; nothing here keeps the
        /// two opposite, so a caller that switches one must set the other.
        /// </summary>
        public static readonly DependencyProperty VisibilityVerticalMenuProperty = DependencyProperty.Register("VisibilityVerticalMenu", typeof(Visibility), typeof(SideImageWithTextLayout), new PropertyMetadata(Visibility.Hidden));
        public Visibility VisibilityVerticalMenu
        {
            get { return (Visibility)GetValue(VisibilityVerticalMenuProperty); }
            set { SetValue(VisibilityVerticalMenuProperty, value); }
        }

        public static readonly DependencyProperty VisibilityHorizontalMenuProperty = DependencyProperty.Register("VisibilityHorizontalMenu", typeof(Visibility), typeof(SideImageWithTextLayout), new PropertyMetadata(Visibility.Visible));
        public Visibility VisibilityHorizontalMenu
        {
            get { return (Visibility)GetValue(VisibilityHorizontalMenuProperty); }
            set { SetValue(VisibilityHorizontalMenuProperty, value); }
        }

        public SideImageWithTextLayout()
        {
            // The elements named in the markup exist only after this call.
            InitializeComponent();
        }
    }
}
