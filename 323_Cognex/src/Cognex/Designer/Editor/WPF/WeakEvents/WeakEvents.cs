/*
 * Provides two weak-event wrappers: one owns an event and raises it, the other points at a named
 * event on another object. Both route Add and Remove through WeakEventManager, which holds each
 * handler weakly while subscribing to the event itself.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using System;
using System.Threading;
using System.Windows;

namespace Cognex.Designer.Editor.WPF.WeakEvents
{
    public class StaticWeakEvent<TEventArgs> : IStaticWeakEvent<TEventArgs> where TEventArgs : EventArgs
    {
        /// <summary>
        /// Starting with an empty lambda keeps the field non-null even after every added handler is
        /// removed, so Raise needs no null check.
        /// </summary>
        EventHandler<TEventArgs> eventHandlers = (o, v) => { };

        public event EventHandler<TEventArgs> Event
        {
            add
            {
                EventHandler<TEventArgs> w;
                EventHandler<TEventArgs> x = eventHandlers, z;

                // Lock-free update: combine against a snapshot, then swap only if the field still
                // holds that snapshot; if another thread changed it first, retry with the newer
                // value.
                do
                {
                    w = x;
                    z = (EventHandler<TEventArgs>)Delegate.Combine(w, value);

                    x = Interlocked.CompareExchange(ref eventHandlers, z, w);
                }
                while (x != w) ;
            }
            remove
            {
                EventHandler<TEventArgs> w;
                EventHandler<TEventArgs> x = eventHandlers, z;

                do
                {
                    w = x;
                    // Removing a handler that was never added returns the snapshot unchanged, and
                    // the swap still succeeds.
                    z = (EventHandler<TEventArgs>)Delegate.Remove(w, value);

                    x = Interlocked.CompareExchange(ref eventHandlers, z, w);
                }
                while (x != w) ;
            }
        }

        public void Add(EventHandler<TEventArgs> handler)
        {
            // WeakEventManager subscribes by this name through reflection, so the string read here
            // must name an event of this class.
            WeakEventManager<StaticWeakEvent<TEventArgs>, TEventArgs>.AddHandler(this, StringTable.Reader.GetString(26), handler);
        }

        public void Remove(EventHandler<TEventArgs> handler)
        {
            WeakEventManager<StaticWeakEvent<TEventArgs>, TEventArgs>.RemoveHandler(this, StringTable.Reader.GetString(26), handler);
        }

        /// <summary>
        /// Runs every handler synchronously on the calling thread, the empty lambda first, then in
        /// subscription order.
        /// </summary>
        public void Raise(TEventArgs eventArgs)
        {
            eventHandlers(this, eventArgs);
        }
    }

    public class WeakEvent<TEventSoruce, TEventArgs> : IWeakEvent<TEventArgs> where TEventArgs : EventArgs
    {
        /// <summary>
        /// The source is held strongly for as long as this wrapper lives.
        /// </summary>
        TEventSoruce source;
        string eventName;

        public WeakEvent(TEventSoruce sender, string eventName)
        {
            source = sender;
            this.eventName = eventName;
        }

        public void Add(EventHandler<TEventArgs> handler)
        {
            WeakEventManager<TEventSoruce, TEventArgs>.AddHandler(source, eventName, handler);
        }

        public void Remove(EventHandler<TEventArgs> handler)
        {
            WeakEventManager<TEventSoruce, TEventArgs>.RemoveHandler(source, eventName, handler);
        }
    }
}
