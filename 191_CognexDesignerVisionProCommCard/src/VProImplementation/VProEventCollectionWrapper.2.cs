/*
 * Keeps a list of VProPrioEventWrapper objects in step with a wrapped CogPrioEventCollection and
 * re-raises its changes as PrecisionIO insert and remove events. The constructor wraps the items
 * already present and subscribes to the collection's insert, replace, remove and clearing events.
 * Each handler creates or drops a wrapper and raises InsertedItem or RemovedItem. Add and Remove
 * update both lists directly and detach the matching handler around the call on the wrapped
 * collection, so the change made through this class is not mirrored a second time.
 */
using Cognex.Designer.Devices.IO;
using Cognex.VisionPro;
using Cognex.VisionPro.Comm;
using System.Collections;
using System.Collections.Generic;
using Cognex.Designer.Devices.IO.Helpers;
using System;
using System.Linq;

namespace Cognex.Designer.VisionPro.CommCard.VProImplementation
{
	public class VProEventCollectionWrapper : IEventCollection
	{
		private readonly CogPrioEventCollection _cogEventCollection;
		/// <summary>
		/// Mirror of the wrapped collection that enumeration reads; handlers find entries in it by
		/// ID, not by reference.
		/// </summary>
		private readonly List<VProPrioEventWrapper> _vPrioEvenlWrapper;
		public event EventHandler<PrecisionIOEventCollectionInsertEventArgs> InsertedItem;
		public event EventHandler<PrecisionIOEventCollectionRemoveEventArgs> RemovedItem;

		public VProEventCollectionWrapper(CogPrioEventCollection wrappedObject)
		{
			this._cogEventCollection = wrappedObject;
			this._cogEventCollection.ReplacedItem += this.WrappedObjectReplaceEventHandler;
			this._cogEventCollection.InsertedItem += this.WrappedObjectInsertEventHandler;
			this._cogEventCollection.Clearing += this.ClearingItemEventHandler;
			this._cogEventCollection.RemovedItem += this.WrappedObjectRemoveEventHandler;
			// Existing items are wrapped in their current order, so enumeration is complete before
			// any change event arrives.
			this._vPrioEvenlWrapper = new List<VProPrioEventWrapper>(this._cogEventCollection.Select(p => new VProPrioEventWrapper(p)));
		}

		public object WrappedObject => _cogEventCollection;

		public void Add(IPrioEvent cogPrioEvent)
		{
			// Throws InvalidCastException for any IPrioEvent that is not a VProPrioEventWrapper.
			var vPrioEvent = (VProPrioEventWrapper)cogPrioEvent;

			_vPrioEvenlWrapper.Add(vPrioEvent);
			// Without detaching, the insert handler would append a second wrapper for the same
			// CogPrioEvent and raise InsertedItem.
			_cogEventCollection.InsertedItem -= WrappedObjectInsertEventHandler; // unsubscribe event handler
			_cogEventCollection.Add(vPrioEvent.WrappedObject as CogPrioEvent);
			_cogEventCollection.InsertedItem += WrappedObjectInsertEventHandler;  // resubscribe event handler
		}

		public IEnumerator<IPrioEvent> GetEnumerator()
		{
			return _vPrioEvenlWrapper.GetEnumerator();
		}

		public void Remove(IPrioEvent subject)
		{
			var tmpEvent = (VProPrioEventWrapper)subject;

			// The list entry goes first; the wrapped collection is then changed with its remove
			// handler detached, as in Add.
			_vPrioEvenlWrapper.Remove(tmpEvent);
			_cogEventCollection.RemovedItem -= WrappedObjectRemoveEventHandler;   // unsubscribe event handler
			_cogEventCollection.Remove(tmpEvent.WrappedObject as CogPrioEvent);
			_cogEventCollection.RemovedItem += WrappedObjectRemoveEventHandler;  // resubscribe event handler
		}

		protected virtual void OnInsertedItem(PrecisionIOEventCollectionInsertEventArgs e)
		{
			this.InsertedItem?.Invoke(this, e);
		}

		protected virtual void OnRemovedItem(PrecisionIOEventCollectionRemoveEventArgs e)
		{
			this.RemovedItem?.Invoke(this, e);
		}

		private void WrappedObjectInsertEventHandler(object sender, CogCollectionInsertEventArgs e)
		{
			var cogPrioEvent = e.Value as CogPrioEvent;

			this.CreateAndAddVProPrioEventWrapper(cogPrioEvent);
		}

		private void WrappedObjectReplaceEventHandler(object sender, CogCollectionReplaceEventArgs e)
		{
			// A replacement is handled as a removal of the old value and then an insertion of the
			// new one, so subscribers see RemovedItem before InsertedItem and the new wrapper is
			// appended at the end.
			var oldCogPriEvent = e.OldValue as CogPrioEvent;
			var cogPriEvent = e.NewValue as CogPrioEvent;

			if (oldCogPriEvent != null)
			{
				this.RemoveVPRioEventWrapper(oldCogPriEvent);
			}
			if (cogPriEvent != null)
			{
				this.CreateAndAddVProPrioEventWrapper(cogPriEvent);
			}
		}

		private void WrappedObjectRemoveEventHandler(object sender, CogCollectionRemoveEventArgs e)
		{
			this.RemoveVPRioEventWrapper((CogPrioEvent)e.Value);
		}

		private void ClearingItemEventHandler(object sender, EventArgs e)
		{
			// Reads the wrapped items as they stand when Clearing fires and raises RemovedItem for
			// each one that has a wrapper.
			foreach (CogPrioEvent cogPrioEvent in this._cogEventCollection)
			{
				this.RemoveVPRioEventWrapper(cogPrioEvent);
			}
		}

		private void CreateAndAddVProPrioEventWrapper(CogPrioEvent cogPrioEvent)
		{
			var vPrioEventWrapper = new VProPrioEventWrapper(cogPrioEvent);
			this._vPrioEvenlWrapper.Add(vPrioEventWrapper);
			this.OnInsertedItem(new PrecisionIOEventCollectionInsertEventArgs { Value = vPrioEventWrapper });
		}

		private void RemoveVPRioEventWrapper(CogPrioEvent cogPrioEvent)
		{
			// Matching is by ID string: no match returns with no event, and two wrappers with the
			// same ID make SingleOrDefault throw InvalidOperationException.
			var removedEvent = this._vPrioEvenlWrapper.SingleOrDefault(e => e.ID == (string)cogPrioEvent.ID);
			if (removedEvent == null)
			{
				return;
			}
			this._vPrioEvenlWrapper.Remove(removedEvent);
			this.OnRemovedItem(new PrecisionIOEventCollectionRemoveEventArgs { Value = removedEvent });
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
