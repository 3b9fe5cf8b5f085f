/*
 * Checks the Prism event wiring for block items. A connection published on the top-cover event
 * reaches its subscriber. The bottom-pad event is a separate channel. Unsubscribing stops
 * delivery.
 */
using System.Collections.Generic;
using Prism.Events;
using SelteRio.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.ViewModel;
using SelteRio.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using Xunit;

namespace SelteRio.Tests.FramingExtensions;

public class BlockItemsEventTests
{
    [Fact]
    public void PublishedConnectionReachesTheSubscriberUntilItUnsubscribes()
    {
        IEventAggregator aggregator = new EventAggregator();
        var received = new List<CustomConnectionBase>();
        var first = new CustomConnectionBase();
        aggregator.GetEvent<TopCoverBlockItemsAddedOrRemovedEvent>().Subscribe(received.Add);

        aggregator.GetEvent<TopCoverBlockItemsAddedOrRemovedEvent>().Publish(first);
        // A different event type; this connection must not reach the top-cover subscriber.
        aggregator.GetEvent<BottomPadBlockItemsAddedOrRemovedEvent>().Publish(new CustomConnectionBase());
        // The method group again forms a delegate with the same target and method, which the test
        // expects Unsubscribe to match.
        aggregator.GetEvent<TopCoverBlockItemsAddedOrRemovedEvent>().Unsubscribe(received.Add);
        aggregator.GetEvent<TopCoverBlockItemsAddedOrRemovedEvent>().Publish(new CustomConnectionBase());

        Assert.Equal(new[] { first }, received);
    }
}
