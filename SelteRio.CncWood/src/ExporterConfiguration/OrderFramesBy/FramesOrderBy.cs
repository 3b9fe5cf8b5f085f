/*
 * Stores which frame-ordering rule is selected, as the Guid string that XML serialization keeps.
 * The first read of OrderByVM runs Init if no view model exists yet. Init creates a private
 * EventAggregator and subscribes to item-changed events. It then builds an OrderByViewModel from
 * the current Guid, the aggregator, OrderByCollectionProvider and the Id parameter guid. From then
 * on, each selection the view model publishes is written back into Guid. OrderByCollectionProvider
 * should be set before OrderByVM is first read, because Init passes its value at that point.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SelteRio.BimCore.Models.Parameters;
using SelteRio.Common.Ordering;
using SelteRio.Common.ValueProviders.Interfaces;
using SelteRio.CommonControls.UI.Ordering;
using SelteRio.CncWood.Utils;
using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;
using SelteRio.Wpf.Extensions.Base;
using Autodesk.Revit.DB;
using Prism.Events;

namespace SelteRio.CncWood.ExporterConfiguration.OrderFramesBy
{
    public class FramesOrderBy : BindableBase
    {
        #region Private members

        private IEventAggregator _eventAggregator;

        private OrderByViewModel<Element> _orderByVm;
        #endregion

        #region Public members

        /// <summary>
        /// Holds the Guid of the selected ordering rule. It is passed to the view model in Init and
        /// updated by OrderByItemChanged.
        /// </summary>
        public string Guid { get; set; } = "7ED87C8E-D77D-470C-8C4D-5C4E72BBACC6";

        [XmlIgnore]
        public OrderByViewModel<Element> OrderByVM
        {
            get
            {
                if (_orderByVm is null)
                {
                    // This is lazy creation: an instance deserialized from XML has no view model
                    // until the first read.
                    Init();
                }
                return _orderByVm;
            }

            set { SetProperty(ref _orderByVm, value); }
        }

        [XmlIgnore]
        public IProvider<List<IOrderBy<List<Element>>>> OrderByCollectionProvider { get; set; }
        #endregion

        #region Init and Subscribing events

        public void Init()
        {
            // Each Init call creates a new aggregator, so calling Init again replaces both the
            // event channel and the view model.
            _eventAggregator = new EventAggregator();

            // The subscription is made before the view model exists, so the handler is already
            // attached to the aggregator the view model receives.
            SubscribeEvents();

            OrderByVM = new OrderByViewModel<Element>(
                Guid,
                _eventAggregator,
                OrderByCollectionProvider,
                ParamInfoGuids.Id_Param);
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<Common.Events.ItemChangedEvent<IOrderBy<List<Element>>>>().Subscribe(OrderByItemChanged);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// A null item sets Guid to null.
        /// </summary>
        private void OrderByItemChanged(IOrderBy<List<Element>> orderByItem)
        {
            Guid = orderByItem?.Guid;
        }

        #endregion
    }
}
