/*
 * A plain tree tab holding only a caller-given caption and tag, with no hover pictures.
 */
namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class TreeWindowTab : CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public TreeWindowTab(string displayName, string tag)
        {
            TAG = tag;
            DisplayName = displayName;
        }
    }
}
