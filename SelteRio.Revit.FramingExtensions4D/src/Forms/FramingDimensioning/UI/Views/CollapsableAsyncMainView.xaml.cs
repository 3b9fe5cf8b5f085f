/*
 * Hosts an async main view model in a window that switches between a width recorded after opening
 * and a 59-unit strip, swapping the collapse button's arrow icon and blanking the title when
 * narrow. The first size change with a nonzero previous width records that start width; a collapse
 * requested earlier through SetStartAsCollapsed is applied again at that point. The collapse
 * button is found in the applied template and toggles width, icon and title. Once the native
 * handle exists, the window asks the Desktop Window Manager for square corners and hides its
 * minimize and maximize buttons.
 */
using SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace SelteRio.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class CollapsableAsyncMainView : Window
	{
        /// <summary>
        /// Windows DWM attribute id for the corner preference, passed to DwmSetWindowAttribute.
        /// </summary>
        private const int DwmwaWindowCornerPreference = 33;

        /// <summary>
        /// Zero means not yet recorded; expanding restores this width.
        /// </summary>
        private double _widthOnStart;
        /// <summary>
        /// IsCollapsed compares against this with a tolerance of 1, while the toggle compares
        /// exactly.
        /// </summary>
        private double _widthCollapsed = 59;
        /// <summary>
        /// Set by SetStartAsCollapsed and cleared once OnWindowSizeChanged has reapplied the
        /// collapse.
        /// </summary>
        private bool _startCollapsed;
        /// <summary>
        /// Restored on expand; collapsing sets Title to an empty string.
        /// </summary>
        string _title = string.Empty;

        /// <summary>
        /// The returned HRESULT is ignored, so a failure leaves the default corners.
        /// </summary>
        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref DwmWindowCornerPreference data, int dataSize);

        /// <summary>
        /// Mirrors the Windows corner preference values; only DWMWCP_DONOTROUND is used.
        /// </summary>
        private enum DwmWindowCornerPreference
        {
            DWMWCP_DEFAULT = 0,
            DWMWCP_DONOTROUND = 1,
            DWMWCP_ROUND = 2,
            DWMWCP_ROUNDSMALL = 3
        }

        /// <summary>
        /// Collapsable window, when collapsed it shrinks to a narrow strip and hides its title
        /// </summary>
        /// <param name="viewModel">View model used as data context</param>
        /// <param name="title">Title shown while the window is expanded</param>
		public CollapsableAsyncMainView(AsyncMainViewModel viewModel,string title = null)
		{
            // Window.Title takes no null; the window opens expanded, so it shows the title.
            _title = title ?? string.Empty;
            Title = _title;

            SelteRio.Wpf.Preload.Preloader.Load();
            this.InitializeComponent();
            this.DataContext = viewModel;
            // The SourceInitialized handler runs in addition to the OnSourceInitialized override
            // below.
            this.SizeChanged += OnWindowSizeChanged;
            this.SourceInitialized += OnSourceInitialized;
        }

        private void OnSourceInitialized(object sender, EventArgs e)
        {
            // The handle is valid here because SourceInitialized is raised after the Win32 window
            // is created.
            var hwnd = new WindowInteropHelper(this).Handle;
            SetWindowSharpCorners(hwnd);
        }

        private void SetWindowSharpCorners(IntPtr hwnd)
        {
            DwmWindowCornerPreference preference = DwmWindowCornerPreference.DWMWCP_DONOTROUND;
            // sizeof(int) matches the enum's int underlying type.
            DwmSetWindowAttribute(hwnd, DwmwaWindowCornerPreference, ref preference, sizeof(int));
        }

        private void OnCloseClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The sender must sit inside the window's control template, so its TemplatedParent is
            // this window.
            var win = (Window)((FrameworkElement)sender).TemplatedParent;

            win.Close();
        }

        protected void OnWindowSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            var width = e.NewSize.Width;
            var widthBefore = e.PreviousSize.Width;

            // Runs once: for example a first change from 0 to 400 is skipped, and a following
            // change from 400 to 420 records 420.
            if (_widthOnStart == 0 && widthBefore != 0)
            {
                _widthOnStart = width;

                //onstart put them attachted to content size: on start resize size to content
                this.SizeToContent = SizeToContent.Width;
                this.Width = width;

                // Applies a collapse requested before the start width was known, then clears the
                // flag so it is not repeated.
                if (_startCollapsed)
                {
                    SetStartAsCollapsed();
                    _startCollapsed = false;
                }
            };
        }

        public override void OnApplyTemplate()
        {
            // The collapse button exists only once the template is applied; without it the window
            // cannot toggle.
            var btn = this.GetTemplateChild("btnCollapse");

            if (btn is not null)
            {
                ((Button)btn).Click += btnCollapseClick;
            }

            base.OnApplyTemplate();
        }

        public void SetStartAsCollapsed()
        {
            // Lets OnWindowSizeChanged collapse again after it records the start width.
            _startCollapsed = true;
            var btn = this.GetTemplateChild("btnCollapse");

            this.Width = _widthCollapsed;
            // The button is found only if the template has already been applied.
            if (btn is not null)
            {
                (((Button)btn).Content as SelteRio.Wpf.Styles.Controls.XamlImage)
                    .SetResourceReference(Control.TemplateProperty, "Icon_ArrowsRight");
            }
        }

        public bool IsCollapsed()
        {
            // For example a width of 59.4 counts as collapsed and 60 does not.
            return Math.Abs(Width - _widthCollapsed) < 1;
        }

        /// <summary>
        /// Toggles on exact equality with the collapsed width, so any other width collapses.
        /// </summary>
        private void btnCollapseClick(object sender, RoutedEventArgs e)
        {
            //asi que entre dos tamaños
            if (Width == _widthCollapsed)
            {
                //si era el mínimo => grande como al principio

                Width = _widthOnStart;
                (((Button)sender).Content as SelteRio.Wpf.Styles.Controls.XamlImage)
                    .SetResourceReference(Control.TemplateProperty, "Icon_ArrowsLeft");

                Title = _title;
            }
            else
            {
                Width = _widthCollapsed;
                (((Button)sender).Content as SelteRio.Wpf.Styles.Controls.XamlImage)
                    .SetResourceReference(Control.TemplateProperty, "Icon_ArrowsRight");

                Title = "";
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // The base call raises SourceInitialized, so the square-corner handler runs before the
            // buttons are hidden.
            base.OnSourceInitialized(e);
            WindowExtensions.HideMinimizeAndMaximizeButtons(this);
        }
    }
}
