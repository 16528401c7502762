/*
 * Holds a callback for a target through a weak reference, so the target can still be garbage
 * collected. Invoke2 passes the live target as the callback's first argument; once the target has
 * been collected, the next call runs the destroyed handler instead, which lets the owner drop this
 * wrapper.
 */
using System;

namespace WeakEvents
{
    internal class WeakAction<TTarget, TArg1, TArg2> where TTarget : class
    {
        public WeakAction(TTarget target)
        {
            if (target == null)
            {
                throw new ArgumentNullException(CEwAxgGExNtjfu69bZ.D6l4Rt19pDGc4vWfTb.YTfBDSaTbk(190));
            }
            this.targetReference = new WeakReference(target);
        }

        public Action<TTarget, TArg1, TArg2> GetAction() => this.action;

        public void SetAction(Action<TTarget, TArg1, TArg2> d) => action = d;

        public Action<WeakAction<TTarget, TArg1, TArg2>> GetDestroyedHandler() => destroyedHandler;

        public void SetDestroyedHandler(Action<WeakAction<TTarget, TArg1, TArg2>> d) => destroyedHandler = d;

        public void Invoke2(TArg1 arg1, TArg2 arg2)
        {
            TTarget target = (TTarget)this.targetReference.Target;
            if (target != null)
            {
                if (this.GetAction() != null)
                {
                    this.GetAction()(target, arg1, arg2);
                }
            }
            else
            {
                this.Destroy();
            }
        }

        public void Destroy()
        {
            if (this.GetDestroyedHandler() != null)
            {
                this.GetDestroyedHandler()(this);
            }
            // Clearing the handler after calling it means a repeated Destroy, or a later Invoke2
            // on a dead target, does not notify again unless a new handler is set; the action
            // itself is kept.
            this.SetDestroyedHandler(null);
        }

        private WeakReference targetReference;

        private Action<TTarget, TArg1, TArg2> action;

        private Action<WeakAction<TTarget, TArg1, TArg2>> destroyedHandler;
    }
}
