using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
	/// <summary>
	/// This is a weak event handler for registering events for an object on other objects. This type of event handler
	/// does not keep the wrapped object alive. If the wrapped object is no long alive, the weak event handler will
	/// automatically unregister the event handler from the events provider.
	/// </summary>
	public class WeakEventHandler<T, E> : WeakEventHandlerBase, IWeakEventHandler<E>, IGeneralWeakEventHandler<EventHandler<E>> where T : class where E : System.EventArgs
	{
		/// <summary>
		/// This is the dispatch delegate to be used
		/// </summary>
		private delegate void EventHandlerDispatch(T @this, object sender, E eventArgs);

		/// <summary>
		/// This is a weak reference to the handler provided in the constructor. We keep a weak reference to avoid double strong
		/// reference (one in the owner, and one in this object).
		/// </summary>
		private readonly WeakReference _handlerOwner;

		/// <summary>
		/// This is the handler recieving events from eventSource
		/// </summary>
		private EventHandler<E> _handler;

		/// <summary>
		/// This is an instance-dispatch delegate: it calls the correct method to invoke the handler for the correct reference
		/// </summary>
		private EventHandlerDispatch _dispatch;

		/// <summary>
		/// This is the optional unregister callback, allowing us detaching prior to the return of the unregistration method, which
		/// is required for certain sources making use of the CompareExchange-pattern seen on PropertyChanged, for example
		/// </summary>
		private UnregisterCallback<E> _callback;

		/// <summary>
		/// This is a weak reference to the optional object exposing the event to unregister from.
		/// </summary>
		private readonly WeakReference _callbackTarget;

		/// <summary>
		/// This is the name of the event on the callbackTarget
		/// </summary>
		private string _callbackMethodName;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="eventHandler">The event handler to invoke when the event is raised.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected WeakEventHandler(EventHandler<E> eventHandler)
		{
			//Store the weak reference and store the method delegate
			_handlerOwner = new WeakReference(eventHandler.Target);
			// An open-instance delegate is created with a null target, so the subscriber is passed
			// as the first argument on each call and is not captured here. This only binds when
			// eventHandler is an instance method declared on T; a static or lambda-compiled method
			// with a different shape throws here.
			_dispatch = (EventHandlerDispatch)Delegate.CreateDelegate(typeof(EventHandlerDispatch), null, eventHandler.Method);

			//Create the handler that forwards the events to the dispatch delegate.
			_handler = Invoke;
		}   //End of Constructor

		/// <summary>
		/// Constructs a weak event handler
		/// </summary>
		/// <param name="eventHandler"> The event handler to invoke when the event is raised. </param>
		/// <param name="unregister">optional unregister callback</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WeakEventHandler(EventHandler<E> eventHandler, UnregisterCallback<E> unregister)
			: this(eventHandler)
		{
			_callback = unregister;
		} // end of Constructor

		/// <summary>
		/// Constructs a weak event handler
		/// </summary>
		/// <param name="eventHandler">The event handler to invoke when the event is raised.</param>
		/// <param name="callbackTarget">The object exposing the event to unregister from.</param>
		/// <param name="callbackMethodName">The name of the event on the callbackTarget.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WeakEventHandler(EventHandler<E> eventHandler, object callbackTarget, string callbackMethodName)
			: this(eventHandler)
		{
			_callbackTarget = new WeakReference(callbackTarget);
			_callbackMethodName = callbackMethodName;
		}   //End of Constructor

		/// <summary>
		/// This is the handler
		/// </summary>
		public EventHandler<E> Handler
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _handler;
		}

		/// <summary>
		/// This method is our local handler than handles the event registrered on the event source
		/// </summary>
		/// <param name="sender">n/a</param>
		/// <param name="e">the event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Invoke(object sender, E e)
		{
			//Dispatch it!
			T target = (T)_handlerOwner.Target;
			// The target is read once into a local so the subscriber stays alive for the whole
			// dispatch.
			if (target != null)
			{
				_dispatch(target, sender, e);
			}
			else
			{
				// The first event that arrives after the subscriber has been collected
				// unsubscribes this wrapper from its source.
				DoCleanup();
			}
		}

		/// <summary>
		/// This method unregisters the event and clears the weak event handler
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override bool Cleanup()
		{
			// Returns true only when the subscriber was collected and the wrapper has been
			// detached, so callers can drop it.
			T target = (T)_handlerOwner.Target;
			if (target == null)
			{
				DoCleanup();
				return true;
			}

			return false;
		}       // end of method Cleanup

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DoCleanup()
		{
			// The callback receives _handler before it is nulled, because the source has to remove
			// the same delegate instance it stored.
			_callback?.Invoke(_handler);

			// The target is read once into a local so it cannot be collected between the null
			// check and the reflection call.
			object callbackTarget = _callbackTarget?.Target;
			if (callbackTarget != null && !string.IsNullOrWhiteSpace(_callbackMethodName))
			{
				// GetEvent returns null for an unknown event name, and the following call would
				// then throw a NullReferenceException.
				callbackTarget.GetType().GetEvent(_callbackMethodName).RemoveEventHandler(callbackTarget, Handler);
			}

			// Clearing the fields releases the callback and dispatch delegates; afterwards Handler
			// and the implicit conversion return null.
			_callback = null;
			_callbackMethodName = null;
			_dispatch = null;
			_handler = null;
		} // end of method DoCleanup

		/// <summary>
		/// This is an implicit cast between the internal weak event handler and the real event handler type
		/// </summary>
		/// <param name="weh">the weak event handler</param>
		/// <returns>the wrapped handler</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator EventHandler<E>(WeakEventHandler<T, E> weh)
		{
			// The conversion yields the forwarding delegate, not the original handler, so the same
			// wrapper must be kept to unsubscribe later.
			return weh._handler;
		}
	}   //End of class WeakEventHandler

	/// <summary>
	/// This is a weak event handler that represents a standard EventHandler
	/// </summary>
	/// <typeparam name="T">The type of the handler's owner</typeparam>
	public partial class WeakEventHandler<T> : WeakEventHandlerBase, IWeakEventHandler, IGeneralWeakEventHandler<EventHandler> where T : class
	{
		/// <summary>
		/// This is the dispatch delegate to be used
		/// </summary>
		private delegate void EventHandlerDispatch(T @this, object sender, EventArgs eventArgs);

		/// <summary>
		/// This is a weak reference to the handler provided in the constructor. We keep a weak reference to avoid double strong
		/// reference (one in the owner, and one in this object).
		/// </summary>
		private readonly WeakReference _handlerOwner;

		/// <summary>
		/// This is the handler recieving events from eventSource
		/// </summary>
		private EventHandler _handler;

		/// <summary>
		/// This is an instance-dispatch delegate: it calls the correct method to invoke the handler for the correct reference
		/// </summary>
		private EventHandlerDispatch _dispatch;

		/// <summary>
		/// This is the optional unregister callback, allowing us detaching prior to the return of the unregistration method, which
		/// is required for certain sources making use of the CompareExchange-pattern seen on PropertyChanged, for example
		/// </summary>
		private UnregisterCallback _callback;

		/// <summary>
		/// This is a weak reference to the optional object exposing the event to unregister from.
		/// </summary>
		private readonly WeakReference _callbackTarget;

		/// <summary>
		/// This is the name of the event on the callbackTarget
		/// </summary>
		private string _callbackMethodName;

		/// <summary>
		/// Constructs a weak event handler
		/// </summary>
		/// <param name="eventHandler"> The event handler to invoke when the event is raised. </param>
		/// <param name="unregister">optional unregister callback</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WeakEventHandler(EventHandler eventHandler, UnregisterCallback unregister)
			: this(eventHandler)
		{
			// This chains to a one-argument constructor that must set _handlerOwner, _dispatch and
			// _handler the same way as the generic variant does.
			_callback = unregister;
		} // end of Constructor

		/// <summary>
		/// Constructs a weak event handler
		/// </summary>
		/// <param name="eventHandler">The event handler to invoke when the event is raised.</param>
		/// <param name="callbackTarget">The object exposing the event to unregister from.</param>
		/// <param name="callbackMethodName">The name of the event on the callbackTarget.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WeakEventHandler(EventHandler eventHandler, object callbackTarget, string callbackMethodName)
			: this(eventHandler)
		{
			_callbackTarget = new WeakReference(callbackTarget);
			_callbackMethodName = callbackMethodName;
		}   //End of Constructor

		/// <summary>
		/// This is the handler
		/// </summary>
		public EventHandler Handler
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _handler; }
		}

		/// <summary>
		/// This method is our local handler than handles the event registrered on the event source
		/// </summary>
		/// <param name="sender">n/a</param>
		/// <param name="e">the event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Invoke(object sender, EventArgs e)
		{
			//Dispatch it!
			T target = (T)_handlerOwner.Target;
			if (target != null)
			{
				_dispatch(target, sender, e);
			}
			else
			{
				// When the subscriber has been collected, the first event after that detaches the
				// wrapper instead of dispatching.
				DoCleanup();
			}
		}

		/// <summary>
		/// This method unregisters the event and clears the weak event handler
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override bool Cleanup()
		{
			T target = (T)_handlerOwner.Target;
			if (target == null)
			{
				DoCleanup();
				return true;
			}

			return false;
		}       // end of method Cleanup

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DoCleanup()
		{
			// The unregister callback runs first, while _handler still refers to the delegate that
			// was subscribed.
			_callback?.Invoke(_handler);

			object callbackTarget = _callbackTarget?.Target;
			if (callbackTarget != null && !string.IsNullOrWhiteSpace(_callbackMethodName))
			{
				// A null callback target or a blank event name skips reflection-based removal.
				callbackTarget.GetType().GetEvent(_callbackMethodName).RemoveEventHandler(callbackTarget, Handler);
			}

			_callback = null;
			_callbackMethodName = null;
			_dispatch = null;
			_handler = null;
		} // end of method DoCleanup

		/// <summary>
		/// This is an implicit cast between the internal weak event handler and the real event handler type
		/// </summary>
		/// <param name="weh">the weak event handler</param>
		/// <returns>the wrapped handler</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator EventHandler(WeakEventHandler<T> weh)
		{
			// Returns null once DoCleanup has run.
			return weh._handler;
		}
	}   //End of class WeakEventHandler

	/// <summary>
	/// This is a weak event handler that represents a standard PropertyChangedEventHandler, generally used for INPC
	/// </summary>
	/// <typeparam name="T">The type of the handler's owner</typeparam>
	public class WeakPropertyChangedEventHandler<T> : WeakEventHandlerBase, IGeneralWeakEventHandler<PropertyChangedEventHandler>
	{
		/// <summary>
		/// This is the dispatch delegate to be used
		/// </summary>
		private delegate void EventHandlerDispatch(T @this, object sender, PropertyChangedEventArgs eventArgs);

		/// <summary>
		/// This is a weak reference to the handler provided in the constructor. We keep a weak reference to avoid double strong
		/// reference (one in the owner, and one in this object).
		/// </summary>
		private readonly WeakReference _handlerOwner;

		/// <summary>
		/// This is the handler recieving events from eventSource
		/// </summary>
		private PropertyChangedEventHandler _handler;

		/// <summary>
		/// This is an instance-dispatch delegate: it calls the correct method to invoke the handler for the correct reference
		/// </summary>
		private EventHandlerDispatch _dispatch;

		/// <summary>
		/// This is the optional unregister callback, allowing us detaching prior to the return of the unregistration method, which
		/// is required for certain sources making use of the CompareExchange-pattern seen on PropertyChanged, for example
		/// </summary>
		private UnregisterProprtyChangedCallback _callback;

		/// <summary>
		/// This is a weak reference to the source object exposing the event to unregister from.
		/// </summary>
		private readonly WeakReference _sourceObject;

		/// <summary>
		/// This is the name of the unregister method on the sourceObject
		/// </summary>
		private string _unregisterMethodName;

		/// <summary>
		/// This is the handler
		/// </summary>
		public PropertyChangedEventHandler Handler
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _handler; }
		}

		/// <summary>
		/// This method is our local handler than handles the event registrered on the event source
		/// </summary>
		/// <param name="sender">n/a</param>
		/// <param name="e">the event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Invoke(object sender, PropertyChangedEventArgs e)
		{
			//Dispatch it!
			T target = (T)_handlerOwner.Target;
			if (target != null)
			{
				// The owner is kept alive by the local target for the whole call.
				_dispatch(target, sender, e);
			}
			else
			{
				DoCleanup();
			}
		}

		/// <summary>
		/// This method unregisters the event and clears the weak event handler
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override bool Cleanup()
		{
			T target = (T)_handlerOwner.Target;
			if (target == null)
			{
				DoCleanup();
				return true;
			}

			return false;
		}       // end of method Cleanup

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DoCleanup()
		{
			_callback?.Invoke(_handler);

			// _sourceObject is never assigned in this class, so this dereference depends on it
			// being set elsewhere before cleanup runs.
			object sourceObject = _sourceObject.Target;
			if (sourceObject != null && !string.IsNullOrWhiteSpace(_unregisterMethodName))
			{
				// The reflected event name must exist on the source's runtime type, or GetEvent
				// returns null.
				sourceObject.GetType().GetEvent(_unregisterMethodName).RemoveEventHandler(sourceObject, Handler);
			}

			_callback = null;
			_unregisterMethodName = null;
			_dispatch = null;
			// After cleanup every delegate field is null, so a later Invoke on a live target would
			// fail on _dispatch.
			_handler = null;
		} // end of method DoCleanup

		/// <summary>
		/// This is an implicit cast between the internal weak event handler and the real event handler type
		/// </summary>
		/// <param name="weh">the weak event handler</param>
		/// <returns>the wrapped handler</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator PropertyChangedEventHandler(WeakPropertyChangedEventHandler<T> weh)
		{
			return weh._handler;
		}
	}   //End of class WeakPropertyChangedEventHandler
}
