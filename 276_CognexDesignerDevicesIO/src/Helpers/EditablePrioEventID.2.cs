/*
 * Keeps a selected event ID consistent with the event collection of an assigned device. Assigning
 * Device moves the EventsChanged subscription from the old device to the new one. That assignment,
 * and each later EventsChanged notification, clears EventID when no event carries it, recomputes
 * EventName from the matching event and raises PrioEventsChanged. GetSelectableEvents offers the
 * current collection as fresh ID and name pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

namespace Cognex.Designer.Devices.IO.Helpers
{
	public class EditablePrioEventID : PrioEventID
	{
		private IConfigurablePrecisionIODevice _device;

		private EventHandler _prioEventsChanged;

		public event EventHandler PrioEventsChanged
		{
			add
			{
				// Lock-free add: combine onto a snapshot and publish only if the field still holds
				// that snapshot; CompareExchange returns the value it found, so a mismatch means
				// another thread got in first and the loop retries from that value.
				EventHandler eventHandler = _prioEventsChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _prioEventsChanged, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _prioEventsChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _prioEventsChanged, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public IConfigurablePrecisionIODevice Device
		{
			get
			{
				return _device;
			}
			internal set
			{
				if (_device != value)
				{
					// The old device is kept before the field is overwritten so OnDeviceChanged
					// can unsubscribe from it.
					IConfigurablePrecisionIODevice device = _device;
					_device = value;
					OnDeviceChanged(device, _device);
					OnPropertyChanged(() => Device);
				}
			}
		}

		public IList<PrioEventID> GetSelectableEvents()
		{
			if (Device == null)
			{
				return new List<PrioEventID>();
			}
			return Device.EventCollection.Select((IPrioEvent e) => new PrioEventID
			{
				EventID = e.ID,
				EventName = e.Name
			}).ToList();
		}

		protected override void OnEventIDChanged()
		{
			base.OnEventIDChanged();
			UpdateEventName();
		}

		private void OnDeviceChanged(IConfigurablePrecisionIODevice oldDevice, IConfigurablePrecisionIODevice newDevice)
		{
			if (oldDevice != null)
			{
				oldDevice.EventsChanged -= DeviceOnEventsChanged;
			}
			if (newDevice != null)
			{
				newDevice.EventsChanged += DeviceOnEventsChanged;
				// All is true on an empty collection, so a device with no events always clears the
				// selection.
				if (newDevice.EventCollection.All((IPrioEvent e) => e.ID != EventID))
				{
					EventID = null;
				}
			}
			else
			{
				EventID = null;
			}
			// Runs even when EventID was left unchanged, so the name reflects the new collection.
			UpdateEventName();
			PrioEventCollectionChanged();
		}

		private void DeviceOnEventsChanged(object sender, PrecisionIOEventsChangedEventArgs e)
		{
			if (Device.EventCollection.All((IPrioEvent e2) => e2.ID != EventID))
			{
				EventID = null;
			}
			UpdateEventName();
			PrioEventCollectionChanged();
		}

		private void UpdateEventName()
		{
			if (string.IsNullOrWhiteSpace(EventID))
			{
				EventName = null;
				return;
			}
			if (Device == null)
			{
				EventName = null;
				return;
			}
			IPrioEvent prioEvent = Device.EventCollection.FirstOrDefault((IPrioEvent e) => e.ID == EventID);
			EventName = ((prioEvent != null) ? prioEvent.Name : null);
		}

		private void PrioEventCollectionChanged()
		{
			// Reading the field into a local first stops a concurrent removal from nulling it
			// between the check and the call.
			EventHandler prioEventsChanged = _prioEventsChanged;
			if (prioEventsChanged != null)
			{
				prioEventsChanged(this, EventArgs.Empty);
			}
		}

		public EditablePrioEventID()
		{
		}
	}
}
