/*
 * Bindable list and current item for a list view; replacing either one notifies the view.
 */
using System.Collections.ObjectModel;
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CommonControls.ListView
{
    /// <summary>
    /// The items of a list view and the one selected.
    /// </summary>
    public class ListViewItemSelectionViewModel<T> : BindableBase
    {
        /// <summary>
        /// The list starts empty, not null, so a view can bind to it before a list is set.
        /// </summary>
        private ObservableCollection<T> _list = new ObservableCollection<T>();
        private T _currentItem;

        public ObservableCollection<T> List
        {
            get => _list;
            set => SetProperty(ref _list, value);
        }

        public T CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value);
        }
    }
}
