using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// A source's event whose handlers are held weakly (WeakEvent, StaticWeakEvent).
    /// </summary>
    public interface IWeakEvent<TEventArgs> where TEventArgs : EventArgs
    {
        void Add(EventHandler<TEventArgs> handler);

        void Remove(EventHandler<TEventArgs> handler);
    }

    /// <summary>
    /// A weak event with no source object: its owner raises it.
    /// </summary>
    public interface IStaticWeakEvent<TEventArgs> : IWeakEvent<TEventArgs> where TEventArgs : EventArgs
    {
        void Raise(TEventArgs eventArgs);
    }
}
