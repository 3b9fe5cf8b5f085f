using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using SelteRio.Common.Events;
using SelteRio.Common.Ordering;
using SelteRio.Common.ValueProviders.Interfaces;
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CommonControls.UI.Ordering
{
    /// <summary>
    /// The order-by rules offered by a provider and the chosen one; every new choice is published
    /// as an ItemChangedEvent on the given aggregator.
    /// </summary>
    public class OrderByViewModel<T> : BindableBase
    {
        private readonly IEventAggregator _eventAggregator;
        private IOrderBy<List<T>> _selectedItem;

        public OrderByViewModel(string guid, IEventAggregator eventAggregator, IProvider<List<IOrderBy<List<T>>>> itemsProvider, string defaultGuid)
        {
            _eventAggregator = eventAggregator;
            Items = itemsProvider?.Provide() ?? new List<IOrderBy<List<T>>>();

            // The saved rule, else the default rule, else the first one offered.
            SelectedItem = Items.FirstOrDefault(x => x.Guid == guid)
                           ?? Items.FirstOrDefault(x => x.Guid == defaultGuid)
                           ?? Items.FirstOrDefault();
        }

        public List<IOrderBy<List<T>>> Items { get; }

        public IOrderBy<List<T>> SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (SetProperty(ref _selectedItem, value))
                {
                    _eventAggregator.GetEvent<ItemChangedEvent<IOrderBy<List<T>>>>().Publish(value);
                }
            }
        }
    }
}
