using System;
using System.Reflection;

namespace SelteRio.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// A function held like WeakAction: its owner by a weak reference. Once the owner is collected,
    /// Execute gives the default value of TResult.
    /// </summary>
    public class WeakFunc<TResult>
    {
        private readonly Func<TResult> _staticFunc;
        private readonly MethodInfo _method;
        private readonly WeakReference _target;

        public WeakFunc(Func<TResult> func)
        {
            if (func.Target == null)
            {
                _staticFunc = func;
            }
            else
            {
                _method = func.Method;
                _target = new WeakReference(func.Target);
            }
        }

        public TResult Execute()
        {
            if (_staticFunc != null)
            {
                return _staticFunc();
            }

            var target = _target.Target;
            if (target == null)
            {
                return default(TResult);
            }
            return (TResult)_method.Invoke(target, null);
        }
    }
}
