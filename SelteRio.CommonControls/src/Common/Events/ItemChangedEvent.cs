using Prism.Events;

namespace SelteRio.Common.Events
{
    /// <summary>
    /// Published with the newly chosen item when a selection changes.
    /// </summary>
    public class ItemChangedEvent<T> : PubSubEvent<T>
    {
    }
}
