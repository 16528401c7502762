/*
 * Wraps a handler around a weakly held target. InvokeHandler passes the live target to the
 * handler, and once the target has been collected it runs the stored detach callback instead,
 * handing it this instance.
 */
using System;

namespace WeakActions
{
    internal class WeakAction<TTargetObject, TEventArgs, TEventInfo> where TTargetObject : class
    {
        private WeakReference m_targetRef;
        private Action<TTargetObject, TEventArgs, TEventInfo> m_handler;
        private Action<WeakAction<TTargetObject, TEventArgs, TEventInfo>> m_unregisterCallback;

        public WeakAction(TTargetObject targetObject)
        {
            if (targetObject == null)
                throw new ArgumentNullException($"{nameof(targetObject)}");

            // Only a WeakReference is kept, so this object does not keep the target from being
            // collected.
            this.m_targetRef = new WeakReference(targetObject);
        }

        public Action<TTargetObject, TEventArgs, TEventInfo> GetHandler() => this.m_handler;

        public void SetHandler(Action<TTargetObject, TEventArgs, TEventInfo> handler) => this.m_handler = handler;

        public Action<WeakAction<TTargetObject, TEventArgs, TEventInfo>> GetDetachAction() => this.m_unregisterCallback;

        public void SetDetachAction(Action<WeakAction<TTargetObject, TEventArgs, TEventInfo>> detachAction) => this.m_unregisterCallback = detachAction;

        public void InvokeHandler(TEventArgs eventArgs, TEventInfo eventSource)
        {
            // The target is read once into a local, so it stays reachable for the handler call. A
            // null handler makes a live-target call do nothing.
            var target = (TTargetObject)this.m_targetRef.Target;
            if (target != null)
            {
                if (this.m_handler != null)
                    this.m_handler.Invoke(target, eventArgs, eventSource);
            }
            else
                this.Detach();
        }

        public void Detach()
        {
            if (this.m_unregisterCallback != null)
            {
                // The callback is cleared after it runs, so later Detach calls, including further
                // invocations after collection, do nothing.
                this.m_unregisterCallback.Invoke(this);
                this.SetDetachAction(null);
            }
        }
    }
}
