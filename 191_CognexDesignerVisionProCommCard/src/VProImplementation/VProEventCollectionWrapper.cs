using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.VisionPro;
using Cognex.VisionPro.Comm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.VisionPro.CommCard.VProImplementation
{
	/// <summary>
	/// Keeps a list of wrappers in step with a CogPrioEventCollection and raises its own insert and
	/// remove notifications for changes that come from the wrapped collection.
	/// </summary>
	public class VProEventCollectionWrapper : IEventCollection
	{

		#region Member Variables

		private readonly CogPrioEventCollection m_WrappedCollection;
		private readonly List<VProPrioEventWrapper> m_ConvertedEventCollection;

		#endregion

		#region Events

		/// <summary>
		/// Event for an item that has been inserted into this collection.
		/// </summary>
		public event EventHandler<PrecisionIOEventCollectionInsertEventArgs> InsertedItem;

		/// <summary>
		/// Event for an item that has been removed from this collection.
		/// </summary>
		public event EventHandler<PrecisionIOEventCollectionRemoveEventArgs> RemovedItem;

		#endregion

		#region Properties

		public object WrappedObject
		{
			get { return m_WrappedCollection; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor which wraps existing VPro PrecisionIO collection.
		/// </summary>
		/// <param name="wrappedObject">The PrecisionIO EventCollection that is wrapped.</param>
		public VProEventCollectionWrapper(CogPrioEventCollection wrappedObject)
		{
			m_WrappedCollection = wrappedObject;
			// Each existing event is wrapped in its current order before the handlers are
			// attached, so the list starts as a full mirror.
			m_ConvertedEventCollection = new List<VProPrioEventWrapper>(m_WrappedCollection.Select(p => new VProPrioEventWrapper(p)));

			// Handle the events of the VPro PrecisionIO collection
			m_WrappedCollection.InsertedItem += OnVProPrioCollectionInserted;
			m_WrappedCollection.Clearing += OnVProPrioCollectionCleared;
			m_WrappedCollection.RemovedItem += OnVProPrioCollectionRemoved;
			m_WrappedCollection.ReplacedItem += OnVProPrioCollectionReplaced;
		}

		#endregion

		#region Functions

		/// <summary>
		/// Adds an item to the end of the collection.
		/// </summary>
		/// <param name="cogPrioEvent">The object to be added to the end of the ItemCollection. The value can be null.</param>
        public void Add(IPrioEvent cogPrioEvent)
        {
			// Only VProPrioEventWrapper is accepted; any other IPrioEvent makes this cast throw
			// InvalidCastException.
			VProPrioEventWrapper wrappedEvent = (VProPrioEventWrapper)cogPrioEvent;
			m_ConvertedEventCollection.Add(wrappedEvent);
			// The insert handler is detached while adding to the wrapped collection; otherwise it
			// would append a second wrapper for the same event. No InsertedItem is raised for this
			// call.
			m_WrappedCollection.InsertedItem -= OnVProPrioCollectionInserted;
			m_WrappedCollection.Add(wrappedEvent.WrappedObject as CogPrioEvent);
			m_WrappedCollection.InsertedItem += OnVProPrioCollectionInserted;
		}

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
        public IEnumerator<IPrioEvent> GetEnumerator()
        {
            // This enumerates the wrapper list itself, so a change to the collection during the
            // loop makes the enumerator throw.
            return m_ConvertedEventCollection.GetEnumerator();
        }

        /// <summary>
        /// Removes the specified IPrioEvent from the collection. If needed everything is done
        /// to remove the event from the PrecisionIO wrapper.
        /// </summary>
        /// <param name="subject">The event to be found.</param>
        public void Remove(IPrioEvent subject)
		{
			VProPrioEventWrapper eventWrapper = (VProPrioEventWrapper)subject;
			m_ConvertedEventCollection.Remove(eventWrapper);
			// The remove handler is detached here for the same reason as in Add, so no RemovedItem
			// is raised for this call.
			m_WrappedCollection.RemovedItem -= OnVProPrioCollectionRemoved;
			m_WrappedCollection.Remove(eventWrapper.WrappedObject as CogPrioEvent);
			m_WrappedCollection.RemovedItem += OnVProPrioCollectionRemoved;
		}

		/// <summary>
		/// Called than an item is inserted in the collection.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnInsertedItem(PrecisionIOEventCollectionInsertEventArgs e)
		{
			// The handler is copied to a local first, so a listener that unsubscribes between the
			// check and the call cannot cause a null invocation.
			var insertedItem = this.InsertedItem;

			if (insertedItem == null)
			{
				return;
			}

			insertedItem(this, e);
		}

		/// <summary>
		/// Called than an item is removed from the collection.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnRemovedItem(PrecisionIOEventCollectionRemoveEventArgs e)
		{
			var removedItem = this.RemovedItem;

		    if (removedItem == null)
		    {
		        return;
		    }

		    removedItem(this, e);
		}

		/// <summary>
		/// Adds a PrecisionIO event to the internal converted collection and notifies
		/// the listeners that an item has been inserted.
		/// </summary>
		/// <param name="vProPrioEvent">The VPro PrecisionIO event to be wrapped and added.</param>
		private void AddVProPrioEvent(CogPrioEvent vProPrioEvent)
		{
			var insertedItem = new VProPrioEventWrapper(vProPrioEvent);
			m_ConvertedEventCollection.Add(insertedItem);

			OnInsertedItem(new PrecisionIOEventCollectionInsertEventArgs()
			{
				Value = insertedItem
			});
		}

        /// <summary>
        /// Called than the PrecisionIO collection calls the Clearing method. We
        /// need to remove all of the events in our converted collection.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event argument.</param>
        private void OnVProPrioCollectionCleared(object sender, EventArgs e)
		{
			// Reads the items still held by the wrapped collection; each match is removed by ID
			// and reported separately.
			foreach (CogPrioEvent item in m_WrappedCollection)
			{
				RemoveVProPrioEvent(item);
			}
		}

		/// <summary>
		/// Called than the PrecisionIO collection calls the InsertedItem method. We need to
		/// check to see if our converted IOEvents collection needs to have something inserted.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnVProPrioCollectionInserted(object sender, CogCollectionInsertEventArgs e)
		{
			AddVProPrioEvent(e.Value as CogPrioEvent);
		}

		/// <summary>
		/// Called than the PrecisionIO collection calls the RemovedItem method. It
		/// is our job to find the UI layer collection item for the corresponding IO events, and
		/// remove that event from the converted collection.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event argument.</param>
        private void OnVProPrioCollectionRemoved(object sender, CogCollectionRemoveEventArgs e)
        {
            // An explicit cast, so a removed value that is not a CogPrioEvent throws here.
            RemoveVProPrioEvent((CogPrioEvent)e.Value);
        }

		/// <summary>
		/// Called than the PrecisionIO collection calls the ReplacedItem method. It
		/// is our job to find the UI layer collection item for the corresponding IO events, and
		/// replace that event for the specified one. We could just remove the old
		/// one and add then new one as it would have the same effect.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event argument.</param>
		private void OnVProPrioCollectionReplaced(object sender, CogCollectionReplaceEventArgs e)
		{
			var oldValue = e.OldValue as CogPrioEvent;
			var newValue = e.NewValue as CogPrioEvent;

			// The replacement is a removal followed by an append, so the new wrapper goes to the
			// end of the list, not to the old position. A null value on either side is skipped.
			if (oldValue != null)
			{
				RemoveVProPrioEvent(oldValue);
			}

			if (newValue != null)
			{
				AddVProPrioEvent(newValue);
			}
		}

		/// <summary>
		/// Gets an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>
		/// Removes a PrecisionIO event to the internal converted collection. We need to find
		/// the corresponding received event and remove that one. If it does not exist, we
		/// just return.
		/// </summary>
		/// <param name="vProPrioEvent">The VPro PrecisionIO event to found the translated collection event.</param>
		private void RemoveVProPrioEvent(CogPrioEvent vProPrioEvent)
		{
			// Matches by ID, not by reference. Two wrappers with the same ID make SingleOrDefault
			// throw InvalidOperationException, and no match is ignored.
			var removedItem = m_ConvertedEventCollection.SingleOrDefault(e => e.ID == vProPrioEvent.ID);

			if (removedItem == null)
			{
				return;
			}

            m_ConvertedEventCollection.Remove(removedItem);

            OnRemovedItem(new PrecisionIOEventCollectionRemoveEventArgs()
            {
                Value = removedItem
            });
		}

		#endregion
	}
}
