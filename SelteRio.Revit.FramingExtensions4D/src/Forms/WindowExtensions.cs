using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace SelteRio.Revit.FramingExtensions4D.Forms
{
    public static class WindowExtensions
    {
        private const int GwlStyle = -16;
        private const int WsMaximizeBox = 0x10000;
        private const int WsMinimizeBox = 0x20000;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int value);

        /// <summary>
        /// Takes the minimize and maximize buttons off the window's title bar. The window handle
        /// must exist, so call it from OnSourceInitialized on.
        /// </summary>
        public static void HideMinimizeAndMaximizeButtons(this Window window)
        {
            var hwnd = new WindowInteropHelper(window).Handle;
            SetWindowLong(hwnd, GwlStyle, GetWindowLong(hwnd, GwlStyle) & ~WsMaximizeBox & ~WsMinimizeBox);
        }
    }
}
