/*
 * Static helpers that pass string lookups and control-text setting on to Ac.Mui.Localization, each
 * lookup naming which assembly to search: this library's own or the caller's.
 */
using System.Text;
using System.Windows.Forms;

namespace SelteRio.SmartBrowser.Mui
{
    public static class SmartBrowserMui
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.
            NoInlining)]
        public static string GetString(string mlCode, string defaultValue="")
        {
            // This overload always searches this library's assembly, whoever calls it.
            return Ac.Mui.Localization.GetString(System.Reflection.Assembly.GetExecutingAssembly(), mlCode, defaultValue,
                null, false, false);
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so GetCallingAssembly reports the
        /// assembly that called GetString rather than one it was inlined into.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.
            NoInlining)]
        public static string GetString(string name, object [] arguments)
        {
            return Ac.Mui.Localization.GetString(System.Reflection.Assembly.GetCallingAssembly(), name, arguments,
                null, null, false, false);
        }

        /// <summary>
        /// The whole container is handed on as is; this method does nothing to the controls itself.
        /// </summary>
        public static void SetControlsText(Control container)
        {
            Ac.Mui.Localization.SetControlsText(container);
        }
    }

    public class SmartBrowserMuiHack
    {
        
    }
}
