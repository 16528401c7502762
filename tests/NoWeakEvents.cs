using System;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Tests
{
    /// <summary>The weak-event service of a test: blocks that subscribe through it get no subscription.</summary>
    internal class NoWeakEvents : IWeakEventFactory
    {
        public void AddHandler<TEventSource, TEventArgs>(TEventSource sender, string eventName, EventHandler<TEventArgs> handler) where TEventArgs : EventArgs { }
        public void RemoveHandler<TEventSource, TEventArgs>(TEventSource sender, string eventName, EventHandler<TEventArgs> handler) where TEventArgs : EventArgs { }
    }
}
