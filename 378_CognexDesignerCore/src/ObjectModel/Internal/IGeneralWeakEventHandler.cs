using System;
using System.ComponentModel;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// Defines the unregsiter action delegate
    /// </summary>
    /// <param name="eventhnHandler">the weak handler.</param>
    public delegate void UnregisterCallback(EventHandler eventhnHandler);

    /// <summary>
    /// Defines the unregsiter action delegate
    /// </summary>
    /// <param name="eventHandler">the weak handler.</param>
    /// <typeparam name="E">the event argument type</typeparam>
    public delegate void UnregisterCallback<E>(EventHandler<E> eventHandler)
        where E : EventArgs;

    /// <summary>
    /// Defines the unregsiter action delegate
    /// </summary>
    /// <param name="eventHandler">the weak handler.</param>
	public delegate void UnregisterProprtyChangedCallback(PropertyChangedEventHandler eventHandler);

    /// <summary>
    /// Wraps event handlers to weakly references.
    /// </summary>
    /// <typeparam name="T">the event handler type</typeparam>
    public interface IGeneralWeakEventHandler<out T>
    {
        /// <summary>
        /// Gets attached event handler from the object.
        /// </summary>
        T Handler { get; }
    }
}
