/*
 * Sends events to a subscriber that is held only through a WeakReference, so the listener does not
 * keep it alive. Invoke passes the live subscriber, the sender and the args to OnEventAction. Once
 * the subscriber has been collected, Invoke calls Unregister so the owner can detach the listener.
 */
using System;

namespace WeakEvents;

internal class WeakEventListener<T, E, TH> where T : class
{
	private WeakReference _targetWeakRef;

	private Action<T, E, TH> _onEventAction;

	private Action<WeakEventListener<T, E, TH>> _unregister;

	public Action<T, E, TH> OnEventAction
	{
		get
		{
			return _onEventAction;
		}
		set
		{
			_onEventAction = value;
		}
	}

	public Action<WeakEventListener<T, E, TH>> Unregister
	{
		get
		{
			return _unregister;
		}
		set
		{
			_unregister = value;
		}
	}

	public WeakEventListener(T eventSubscriberInstance)
	{
		if (eventSubscriberInstance == null)
		{
			throw new ArgumentNullException("eventSubscriberInstance");
		}
		_targetWeakRef = new WeakReference(eventSubscriberInstance);
	}

	public void Invoke(E sender, TH eventArgs)
	{
		// Target is read once into a local, which keeps the subscriber reachable for the rest of
		// the call.
		T val = (T)_targetWeakRef.Target;
		if (val != null)
		{
			if (OnEventAction != null)
			{
				OnEventAction(val, sender, eventArgs);
			}
		}
		else
		{
			DoIfDie();
		}
	}

	public void DoIfDie()
	{
		if (Unregister != null)
		{
			Unregister(this);
			// Clearing the callback means later calls cannot unregister a second time.
			Unregister = null;
		}
	}
}
