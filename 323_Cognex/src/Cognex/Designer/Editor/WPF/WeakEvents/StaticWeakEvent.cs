/*
 * Provides an event that listeners join through WPF's generic WeakEventManager, so they are held
 * weakly while Raise calls them. Add and Remove pass this instance and the event name "Event" to
 * the manager, which then subscribes through the Event accessors below. Those accessors update one
 * delegate field with a lock-free compare-and-swap loop. The constructor fills that field with a
 * do-nothing handler, cached once per TEventArgs, so the field starts out non-null.
 */
using System;
using System.Threading;
using System.Windows;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Editor.WPF.WeakEvents
{
	public class StaticWeakEvent<TEventArgs> : IStaticWeakEvent<TEventArgs>, IWeakEvent<TEventArgs>
		where TEventArgs : EventArgs
	{
		private EventHandler<TEventArgs> eventHandlers;

		public event EventHandler<TEventArgs> Event
		{
			add
			{
				// If another thread changes the field between the read and CompareExchange, the
				// returned value differs from comparand and the loop retries with the newer list,
				// so no concurrent subscription is lost.
				EventHandler<TEventArgs> current = this.eventHandlers;
				EventHandler<TEventArgs> comparand;
				do
				{
					comparand = current;
					EventHandler<TEventArgs> combined =
						(EventHandler<TEventArgs>) Delegate.Combine(comparand, value);
					current = Interlocked.CompareExchange<EventHandler<TEventArgs>>(ref this.eventHandlers, combined,
						comparand);
				} while (current != comparand);
			}
			remove
			{
				EventHandler<TEventArgs> current = this.eventHandlers;
				EventHandler<TEventArgs> comparand;
				do
				{
					comparand = current;
					EventHandler<TEventArgs> reduced =
						(EventHandler<TEventArgs>) Delegate.Remove(comparand, value);
					current = Interlocked.CompareExchange<EventHandler<TEventArgs>>(ref this.eventHandlers, reduced,
						comparand);
				} while (current != comparand);
			}
		}

		public void Add(EventHandler<TEventArgs> handler)
		{
			WeakEventManager<StaticWeakEvent<TEventArgs>, TEventArgs>.AddHandler(this, "Event", handler);
		}

		public void Remove(EventHandler<TEventArgs> handler)
		{
			WeakEventManager<StaticWeakEvent<TEventArgs>, TEventArgs>.RemoveHandler(this, "Event", handler);
		}

		public void Raise(TEventArgs eventArgs)
		{
			// This needs no null check because the field still holds the do-nothing handler from
			// the constructor, unless that exact handler has been removed.
			this.eventHandlers.Invoke(this, eventArgs);
		}

		public StaticWeakEvent()
		{
			this.eventHandlers = StaticWeakEvent<TEventArgs>.HandlerCache.Handler ??
			                 (StaticWeakEvent<TEventArgs>.HandlerCache.Handler = new EventHandler<TEventArgs>(StaticWeakEvent<TEventArgs>
				                 .HandlerCache
				                 .Instance.OnEventRaised));
		}

		[Serializable]
		private sealed class HandlerCache
		{
			public static readonly StaticWeakEvent<TEventArgs>.HandlerCache Instance = new StaticWeakEvent<TEventArgs>.HandlerCache();
			public static EventHandler<TEventArgs> Handler;

			internal void OnEventRaised(object sender, TEventArgs e)
			{
			}
		}
	}
}
