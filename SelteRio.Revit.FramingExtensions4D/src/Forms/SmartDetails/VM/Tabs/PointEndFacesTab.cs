/*
 * Builds the point end faces tab on top of MouseMoveChangeImageTabBase. The constructor hands the
 * four weak add/remove delegates unchanged to the base, then sets TAG and a pack URI for the tab
 * image.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.Caching;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using SelteRio.CommonControls.UI.TreeConfiguration.Classes;
using SelteRio.Revit.FramingExtensions4D.Classes.Utils;
using SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using SelteRio.Wpf.Extensions.EventsHandlers.WeakAction;


namespace SelteRio.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{    public class PointEndFacesTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Win32 call that releases a GDI object handle, such as a bitmap handle, and returns false
        /// when the handle is not valid.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    #region Constructors
    
        public PointEndFacesTab(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab,
            WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "PointEndFacesTab";
            // The file name passes through LocalizedFileNameProvider before it is appended, so the
            // resource path follows whatever name that call returns.
            TabInnerImage =
                    $"pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\{LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png")}";
            }
    #endregion
    }
}
