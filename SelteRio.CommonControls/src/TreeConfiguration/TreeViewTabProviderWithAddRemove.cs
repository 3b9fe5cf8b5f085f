using System.Windows.Input;
using SelteRio.Wpf.Extensions.Base;
using SelteRio.Wpf.Extensions.EventsHandlers.WeakAction;

namespace SelteRio.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// Tab whose window can add another tab like it or remove it: the add and remove commands hand
    /// this tab to the window's actions. A command without an action cannot run; the can-add and
    /// can-remove functions, when given, decide besides.
    /// </summary>
    public class TreeViewTabProviderWithAddRemove : TreeViewTabProviderBase
    {
        private readonly WeakAction<TreeViewTabProviderWithAddRemove> _addTabAction;
        private readonly WeakAction<TreeViewTabProviderWithAddRemove> _removeTabAction;
        private readonly WeakFunc<bool> _canAddTab;
        private readonly WeakFunc<bool> _canRemoveTab;
        private ICommand _addTabCommand;
        private ICommand _removeTabCommand;

        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction)
            : this(addTabAction, removeTabAction, null, null)
        {
        }

        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
        {
            _addTabAction = addTabAction;
            _removeTabAction = removeTabAction;
            _canAddTab = canAddTab;
            _canRemoveTab = canRemoveTab;
        }

        public ICommand AddTabCommand
        {
            get
            {
                return _addTabCommand ??= new RelayCommandWithRS(param => _addTabAction.Execute(this),
                    param => _addTabAction != null && (_canAddTab == null || _canAddTab.Execute()));
            }
        }

        public ICommand RemoveTabCommand
        {
            get
            {
                return _removeTabCommand ??= new RelayCommandWithRS(param => _removeTabAction.Execute(this),
                    param => _removeTabAction != null && (_canRemoveTab == null || _canRemoveTab.Execute()));
            }
        }
    }
}
