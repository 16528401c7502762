/*
 * Forwards events to a stored handler while holding the target only through a weak reference, and
 * passes the target to the handler as its first argument. When an invocation finds the target
 * collected, it calls Invalidate, which runs the detach action with this instance and then clears
 * it.
 */
namespace WeakEventSupport {
    internal class WeakActionHandler<TTarger, T1, T2> where TTarger : class
    {
        /// <summary>
        /// A weak reference lets the target be garbage-collected even while this handler stays
        /// subscribed.
        /// </summary>
        private readonly System.WeakReference _targetRef;

        private System.Action<TTarger, T1, T2> _handler;

        private System.Action<WeakActionHandler<TTarger, T1, T2>> _detachAction;

        public WeakActionHandler(TTarger target)
        {
            if (target == null)
            {
                throw new System.ArgumentNullException(nameof(target));
            }
            _targetRef = new System.WeakReference(target);
        }

        public System.Action<TTarger, T1, T2> GetHandler()
        {
            return _handler;
        }

        public void SetHandler(System.Action<TTarger, T1, T2> handler)
        {
            _handler = handler;
        }

        public System.Action<WeakActionHandler<TTarger, T1, T2>> GetDetachAction()
        {
            return _detachAction;
        }

        public void SetDetachAction(System.Action<WeakActionHandler<TTarger, T1, T2>> detachAction)
        {
            _detachAction = detachAction;
        }

        public void InvokeHandler(T1 ev, T2 args)
        {
            // Target is null once the object has been collected.
            var target = (TTarger)_targetRef.Target;
            if (target != null)
            {
                this.GetHandler()?.Invoke(target, ev, args);
                return;
            }
            this.Invalidate();
        }

        public void Invalidate()
        {
            if (this.GetDetachAction() != null)
            {
                this.GetDetachAction().Invoke(this);
                // Clearing the action means later calls do nothing until a new detach action is
                // set.
                this.SetDetachAction(null);
            }
        }
    }
}
