namespace SelteRio.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// A function a window hands to its tabs; the in-build code only passes it on.
    /// </summary>
    public class WeakFunc<TResult>
    {
    }
}
