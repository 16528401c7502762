/*
 * Hands out weak-event wrappers and forwards handler registration to WPF's generic
 * WeakEventManager, which keeps handlers weakly so a subscriber can be collected while the source
 * lives on.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using System;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.Editor.WPF.WeakEvents
{
    /// <summary>
    /// Exported through System.Composition, so callers receive it as IWeakEventFactory.
    /// </summary>
    [Export(typeof(IWeakEventFactory))]
    public class WeakEventFactory : IWeakEventFactory
    {
        /// <summary>
        /// Each call builds a new wrapper that only records the source and event name; nothing is
        /// subscribed until Add.
        /// </summary>
        public IWeakEvent<TEventArgs> CreateWeakEventWrapper<TEventSource, TEventArgs>(TEventSource source, string eventName) where TEventArgs : EventArgs
        {
            return new WeakEvent<TEventSource, TEventArgs>(source, eventName);
        }

        /// <summary>
        /// The static wrapper has no outside source and owns its event.
        /// </summary>
        public IStaticWeakEvent<TEventArgs> CreateStaticWeakEventWrapper<TEventArgs>() where TEventArgs : EventArgs
        {
            return new StaticWeakEvent<TEventArgs>();
        }

        /// <summary>
        /// WeakEventManager looks the event up by name through reflection, so eventName must name
        /// an event of TEventSoruce.
        /// </summary>
        public void AddHandler<TEventSoruce, TEventArgs>(TEventSoruce sender, string eventName, EventHandler<TEventArgs> handler) where TEventArgs : EventArgs
        {
            WeakEventManager<TEventSoruce, TEventArgs>.AddHandler(sender, eventName, handler);
        }

        public void RemoveHandler<TEventSoruce, TEventArgs>(TEventSoruce sender, string eventName, EventHandler<TEventArgs> handler) where TEventArgs : EventArgs
        {
            WeakEventManager<TEventSoruce, TEventArgs>.RemoveHandler(sender, eventName, handler);
        }
    }
}
