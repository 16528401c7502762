using System;

namespace WeakEvents
{

	/// <summary>
	/// A delegate that does not increase the refcount on its targets.
	/// </summary>
	internal class WeakAction<THostClass, TSender, TEventArgs>
		where THostClass : class
	{

		/// <summary>
		/// Only a weak reference is held, so subscribing through this object never keeps the host
		/// alive on its own.
		/// </summary>
		private WeakReference _target;

		/// <summary>
		/// The handler receives the host as a parameter so it need not capture it, which would root
		/// the host through this object.
		/// </summary>
		private Action<THostClass, TSender, TEventArgs> _handler;

		private Action<WeakAction<THostClass, TSender, TEventArgs>> _unregisterHandler;

		/// <summary>
		/// Construct a new instance.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="self"/> is <c>null</c>.
		/// </exception>
		public WeakAction (THostClass self)
		{
			if (self == null) throw new ArgumentNullException(nameof(self));
			_target = new WeakReference(self);
		}

		/// <summary>
		/// Get the current delegate.
		/// </summary>
		public Action<THostClass, TSender, TEventArgs> GetHandler()
		{
			return _handler;
		}

		/// <summary>
		/// Set the current delegate.
		/// </summary>
		public void SetHandler(Action<THostClass, TSender, TEventArgs> handler)
		{
			_handler = handler;
		}

		/// <summary>
		/// Get the action used to remove this instance from its owner.
		/// </summary>
		public Action<WeakAction<THostClass, TSender, TEventArgs>> GetUnregisterHandler()
		{
			return _unregisterHandler;
		}

		/// <summary>
		/// Set the action used to remove this instance from its owner.
		/// </summary>
		public void SetUnregisterHandler(Action<WeakAction<THostClass, TSender, TEventArgs>> unregisterHandler)
		{
			_unregisterHandler = unregisterHandler;
		}

		/// <summary>
		/// Invoke the handler on the host, if it is still alive and if
		/// the handler has been set. Otherwise, if the host is gone, unsubscribes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		public void InvokeHandler(TSender sender, TEventArgs e)
		{
			// Read the target once into a local; checking IsAlive and then reading Target could
			// see the host collected in between.
			var _this = _target.Target as THostClass;
			if (_this != null)
			{
				GetHandler()?.Invoke(_this, sender, e);
			}
			else 
			{
				// A collected host means no handler can run again, so the entry removes itself
				// from its owner.
				Unsubscribe();
			}
		}

		/// <summary>
		/// Attempt to unregister from the owner.
		/// </summary>
		/// <remarks>
		/// Does nothing if no unregister action is set.
		/// </remarks>
		public void Unsubscribe()
		{
			if (GetUnregisterHandler() != null)
			{
				GetUnregisterHandler().Invoke(this);
				// Clearing the action after the first call makes later calls do nothing, so the
				// owner is asked to remove this entry only once.
				SetUnregisterHandler(null);
			}
		}
	}
}
