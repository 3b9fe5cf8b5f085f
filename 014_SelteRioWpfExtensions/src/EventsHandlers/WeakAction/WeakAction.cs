namespace SelteRio.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// An action a window hands to its tabs; the in-build code only passes it on.
    /// </summary>
    public class WeakAction<T>
    {
    }
}
