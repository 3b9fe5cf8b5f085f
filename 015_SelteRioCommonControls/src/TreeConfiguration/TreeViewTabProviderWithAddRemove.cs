using SelteRio.Wpf.Extensions.EventsHandlers.WeakAction;

namespace SelteRio.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// Tab that its window can add again or remove; the window hands it the actions (and, in the
    /// longer form, the can-add / can-remove functions). Nothing in the build runs them.
    /// </summary>
    public class TreeViewTabProviderWithAddRemove : TreeViewTabProviderBase
    {
        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction)
        {
        }

        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
        {
        }
    }
}
