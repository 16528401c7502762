using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// Subscribes handlers to a source's event by name without the source keeping the subscriber alive.
    /// </summary>
    public interface IWeakEventFactory
    {
        void AddHandler<TEventSource, TEventArgs>(TEventSource sender, string eventName, EventHandler<TEventArgs> handler) where TEventArgs : EventArgs;

        void RemoveHandler<TEventSource, TEventArgs>(TEventSource sender, string eventName, EventHandler<TEventArgs> handler) where TEventArgs : EventArgs;
    }
}
