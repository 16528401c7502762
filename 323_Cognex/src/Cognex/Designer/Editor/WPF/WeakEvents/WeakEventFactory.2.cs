/*
 * Shared through System.Composition as IWeakEventFactory. It can make wrapper objects that keep a
 * source and event name for later use, or it can pass a source, name and handler straight to WPF's
 * WeakEventManager.
 */
using System;
using System.Composition;
using System.Windows;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Editor.WPF.WeakEvents
{
	[Export(typeof(IWeakEventFactory))]
	public class WeakEventFactory : IWeakEventFactory
	{
		public IWeakEvent<TEventArgs> CreateWeakEventWrapper<TEventSource, TEventArgs>(
			TEventSource source,
			string eventName)
			where TEventArgs : EventArgs
		{
			return new WeakEvent<TEventSource, TEventArgs>(source, eventName);
		}

		public IStaticWeakEvent<TEventArgs> CreateStaticWeakEventWrapper<TEventArgs>() where TEventArgs : EventArgs
		{
			// Each call makes a separate StaticWeakEvent, so callers never share one handler list.
			return new StaticWeakEvent<TEventArgs>();
		}

		public void AddHandler<TEventSoruce, TEventArgs>(
			TEventSoruce sender,
			string eventName,
			EventHandler<TEventArgs> handler)
			where TEventArgs : EventArgs
		{
			// The manager looks up the event by this name on TEventSoruce, so the name must match
			// an event of that type.
			WeakEventManager<TEventSoruce, TEventArgs>.AddHandler(sender, eventName, handler);
		}

		public void RemoveHandler<TEventSoruce, TEventArgs>(
			TEventSoruce sender,
			string eventName,
			EventHandler<TEventArgs> handler)
			where TEventArgs : EventArgs
		{
			WeakEventManager<TEventSoruce, TEventArgs>.RemoveHandler(sender, eventName, handler);
		}
	}
}
