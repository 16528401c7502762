/*
 * Wraps an event handler so that its target is held only weakly. Invoking it calls Handler with
 * the live target, and once the target has been collected it runs UnregisterAction instead.
 */
using molc8R5xfG3mKOgdE7;
using System;

namespace WeakEventHandling
{
	internal class WeakAction<TTarget, TSender, TEventArgs> where TTarget : class
	{
		private WeakReference weakTarget;

		public WeakAction(TTarget target)
		{
			if (target == null)
			{
				throw new ArgumentNullException(ResourceLookup.Q2ti6YM3lr(224));
			}
			weakTarget = new WeakReference(target);
		}

		public Action<TTarget, TSender, TEventArgs> Handler { get; set; }

		public Action<WeakAction<TTarget, TSender, TEventArgs>> UnregisterAction { get; set; }

		public void InvokeHandler(TSender sender, TEventArgs args)
		{
			TTarget target = (TTarget)weakTarget.Target;
			if (target != null)
			{
				if (Handler != null)
				{
					Handler(target, sender, args);
				}
			}
			else
			{
				Detach();
			}
		}

		public void Detach()
		{
			if (UnregisterAction != null)
			{
				UnregisterAction(this);
				// Cleared after running so the unregistration happens at most once.
				UnregisterAction = null;
			}
		}
	}
}
