namespace Cognex.Designer.InSight.IO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Devices.IO;
    using Cognex.Designer.Devices.IO.Helpers;

    /// <summary>
    /// The device's list of priority events; adding and removing raise InsertedItem and RemovedItem
    /// with the event as the value.
    /// </summary>
    public class PrioEventList : IEventCollection
    {
        private readonly List<IPrioEvent> _events = new List<IPrioEvent>();

        public event EventHandler<PrecisionIOEventCollectionRemoveEventArgs> RemovedItem;

        public event EventHandler<PrecisionIOEventCollectionInsertEventArgs> InsertedItem;

        public PrioEventList()
        {
        }

        /// <summary>
        /// Takes the priority events of a saved sequence; other items are skipped.
        /// </summary>
        public PrioEventList(IEnumerable events)
        {
            if (events != null)
            {
                _events.AddRange(events.OfType<IPrioEvent>());
            }
        }

        public void Add(IPrioEvent precisionIOEvent)
        {
            _events.Add(precisionIOEvent);
            InsertedItem?.Invoke(this, new PrecisionIOEventCollectionInsertEventArgs { Value = precisionIOEvent });
        }

        public void Remove(IPrioEvent subject)
        {
            if (_events.Remove(subject))
            {
                RemovedItem?.Invoke(this, new PrecisionIOEventCollectionRemoveEventArgs { Value = subject });
            }
        }

        public IEnumerator<IPrioEvent> GetEnumerator()
        {
            return _events.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
