using System.Windows.Controls;

namespace SelteRio.Wpf.Styles.Controls
{
    /// <summary>
    /// A vector picture: the control draws what its Template holds, so a view shows an icon by
    /// setting the template to an icon resource (a ControlTemplate keyed like "Icon_ArrowsLeft").
    /// </summary>
    public class XamlImage : Control
    {
    }
}
