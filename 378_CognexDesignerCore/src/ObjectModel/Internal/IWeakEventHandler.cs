using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// A weak wrapper of an <see cref="EventHandler{E}"/>; <see cref="IGeneralWeakEventHandler{T}.Handler"/>
    /// is the delegate to subscribe.
    /// </summary>
    public interface IWeakEventHandler<E> : IGeneralWeakEventHandler<EventHandler<E>> where E : EventArgs
    {
    }

    /// <summary>
    /// A weak wrapper of an <see cref="EventHandler"/>.
    /// </summary>
    public interface IWeakEventHandler : IGeneralWeakEventHandler<EventHandler>
    {
    }
}
