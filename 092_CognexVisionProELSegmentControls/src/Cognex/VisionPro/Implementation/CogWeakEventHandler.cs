using System;
using System.Reflection;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// An event handler that a source holds without keeping the handler's target alive: Handler
    /// keeps the target through a weak reference and forwards to it while it lives. Subclasses say
    /// how Handler is hooked to and unhooked from a source of type TSource.
    /// </summary>
    public abstract class CogWeakEventHandler<TSource, TArgs> where TSource : class where TArgs : EventArgs
    {
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly EventHandler<TArgs> _static;

        protected CogWeakEventHandler(EventHandler<TArgs> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (handler.Target == null)
                _static = handler;
            else
            {
                _target = new WeakReference(handler.Target);
                _method = handler.Method;
            }
        }

        /// <summary>Gets the handler to hook to the source's event.</summary>
        public EventHandler Handler => OnEvent;

        /// <summary>True while the handler's target lives (always, for a static handler).</summary>
        public bool IsAlive => _static != null || _target.IsAlive;

        private void OnEvent(object sender, EventArgs e)
        {
            if (_static != null)
            {
                _static(sender, (TArgs)e);
                return;
            }
            var target = _target.Target;
            if (target != null)
                _method.Invoke(target, new object[] { sender, e });
            else if (sender is TSource source)
                UnregisterWith(source);
        }

        public abstract void RegisterWith(TSource source);

        public abstract void UnregisterWith(TSource source);
    }
}
