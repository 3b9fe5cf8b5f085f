using System;
using System.Reflection;

namespace SelteRio.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// An action handed to a view model without keeping the action's owner alive: the owner is held
    /// by a weak reference, so a tab that outlives its window does not keep the window's view model.
    /// Once the owner is collected, Execute does nothing. An action without owner (static) is kept.
    /// </summary>
    public class WeakAction<T>
    {
        private readonly Action<T> _staticAction;
        private readonly MethodInfo _method;
        private readonly WeakReference _target;

        public WeakAction(Action<T> action)
        {
            if (action.Target == null)
            {
                _staticAction = action;
            }
            else
            {
                _method = action.Method;
                _target = new WeakReference(action.Target);
            }
        }

        public void Execute(T parameter)
        {
            if (_staticAction != null)
            {
                _staticAction(parameter);
                return;
            }

            var target = _target.Target;
            if (target != null)
            {
                _method.Invoke(target, new object[] { parameter });
            }
        }
    }
}
