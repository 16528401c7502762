/*
 * Keeps an event target only through a weak reference and forwards each call to a stored handler,
 * passing the live target first. Once the target has been collected, the next Invoke2 runs the
 * stored unsubscribe callback with this wrapper instead. The handler and that callback are set
 * separately after construction.
 */
namespace App.WeakEvents {
    using System;

    internal class WeakActionHandler<TTarget, TSender, TEventArgs>
    where TTarget : class {
        /// <summary>
        /// Being weak, this field does not keep the target alive.
        /// </summary>
        private WeakReference target;

        private Action<TTarget, TSender, TEventArgs> handler;
        private Action<WeakActionHandler<TTarget, TSender, TEventArgs>> unsubscribeAction;

        public WeakActionHandler(TTarget target) {
if (target == null) {
            throw new ArgumentNullException(BcrySjFVrxUEJLiTCL.WuObjsGs4Xn3IXX9jn.NyhOKG5fy7(1204));
}
            this.target = new WeakReference(target);
        }

        public Action<TTarget, TSender, TEventArgs>
GetHandler() {
            return handler;
        }

        public void SetHandler(Action<TTarget, TSender, TEventArgs> d) {
            handler = d;
        }

        public Action<WeakActionHandler<TTarget, TSender, TEventArgs>>
GetUnsubscribeAction() {
            return unsubscribeAction;
        }

        public void SetUnsubscribeAction(Action<WeakActionHandler<TTarget, TSender, TEventArgs>> d) {
            unsubscribeAction = d;
        }

        public void Invoke2(TSender sender, TEventArgs e) {
            // Target reads null once the object has been collected.
            TTarget d = (TTarget)target.Target;
            if (d == null) {
                // A collected target skips the handler and triggers removal.
                Unsubscribe();
            } else if (GetHandler() != null) {
                GetHandler().Invoke(d, sender, e);
            }

        }

        public void Unsubscribe() {
            if (GetUnsubscribeAction() != null) {
                GetUnsubscribeAction().Invoke(this);
                // Clearing the callback makes further Unsubscribe or Invoke2 calls do nothing, so
                // removal runs at most once.
                SetUnsubscribeAction(null);
            }
        }
}}
