using System.Collections.Generic;
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CommonControls.UI.ItemsSelection
{
    /// <summary>
    /// The items of a combo box and the one chosen.
    /// </summary>
    public class ComboBoxViewModel<T> : BindableBase
    {
        private List<T> _list = new List<T>();
        private T _currentItem;

        public List<T> List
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
