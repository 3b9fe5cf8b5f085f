/*
 * A Prism pub/sub event whose payload is a CustomConnectionBase, delivered to subscribers through
 * the event aggregator.
 */
using Autodesk.Revit.DB;

using SelteRio.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

using Prism.Events;


namespace SelteRio.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.ViewModel
{
    public class BottomPadBlockItemsAddedOrRemovedEvent
        : PubSubEvent<CustomConnectionBase>
    {
    }
}
