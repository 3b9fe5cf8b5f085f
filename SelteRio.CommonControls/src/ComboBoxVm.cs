using System.Collections.Generic;
using SelteRio.CommonControls.UI.DisplayModel;
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CommonControls.UI
{
    /// <summary>
    /// View model of a combo box: the items it offers and the value picked among them (a view binds
    /// ItemsSource to AvailableItems, DisplayMemberPath to Caption, SelectedValuePath to Value and
    /// SelectedValue to CurrentItem).
    /// </summary>
    public class ComboBoxVm<T> : BindableBase
    {
        private List<ComboBoxItemDisplayModel<T>> _availableItems = new List<ComboBoxItemDisplayModel<T>>();
        private T _currentItem;

        public List<ComboBoxItemDisplayModel<T>> AvailableItems
        {
            get => _availableItems;
            set => SetProperty(ref _availableItems, value);
        }

        public virtual T CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value);
        }
    }
}
