using System;
using System.Collections.Generic;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// Represents a collection of PrioEvents
    /// </summary>
    public interface IEventCollection : IEnumerable<IPrioEvent>
    {
        /// <summary>
        /// Occurs when an item is removed from the collection.
        /// </summary>
        event EventHandler<PrecisionIOEventCollectionRemoveEventArgs> RemovedItem;

        /// <summary>
        /// Occurs when an item is added to the collection.
        /// </summary>
        event EventHandler<PrecisionIOEventCollectionInsertEventArgs> InsertedItem;

        /// <summary>
        /// Add an event.
        /// </summary>
        /// <param name="precisionIOEvent"></param>
        void Add(IPrioEvent precisionIOEvent);

        /// <summary>
        /// Remove an event.
        /// </summary>
        /// <param name="subject"></param>
        void Remove(IPrioEvent subject);
    }
}
