/*
 * Keeps a source object and an event name so that later Add and Remove calls pass both to WPF's
 * WeakEventManager. The manager finds the named event on the source type and keeps each handler
 * only weakly.
 */
using System;
using System.Windows;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Editor.WPF.WeakEvents
{
	public class WeakEvent<TEventSoruce, TEventArgs> : IWeakEvent<TEventArgs> where TEventArgs : EventArgs
	{
		private TEventSoruce source;
		private string eventName;

		public WeakEvent(TEventSoruce sender, string eventName)
		{
			this.source = sender;
			this.eventName = eventName;
		}

		public void Add(EventHandler<TEventArgs> handler)
		{
			WeakEventManager<TEventSoruce, TEventArgs>.AddHandler(this.source, this.eventName, handler);
		}

		public void Remove(EventHandler<TEventArgs> handler)
		{
			WeakEventManager<TEventSoruce, TEventArgs>.RemoveHandler(this.source, this.eventName, handler);
		}
	}
}
