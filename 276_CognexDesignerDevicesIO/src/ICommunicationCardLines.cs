using System;
using System.Collections.Generic;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// A collection of lines.
    /// </summary>
    public interface ICommunicationCardLines<T> :
                                IEnumerable<T>
    {
        /// <summary>
        /// Event notifying than the configuration of the line has changed.
        /// </summary>
        event EventHandler<Helpers.LineChangedEventArgs> Changed;

        /// <summary>
        /// Add a line
        /// </summary>
        void Add(T value);

        /// <summary>
        /// Remove a line
        /// </summary>
        void Remove(T value);
    }
}
