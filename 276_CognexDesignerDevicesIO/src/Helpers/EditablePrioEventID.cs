/*
 * Keeps a selected event ID consistent with the events that the attached precision I/O device
 * currently offers. Assigning Device moves the EventsChanged subscription from the old device to
 * the new one, clears EventID when the device lacks it, and looks the ID up again to refresh
 * EventName. PrioEventsChanged is raised so listeners can re-read GetSelectableEvents.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Represents an I/O event than can be selected and edited.
    /// </summary>
    public class EditablePrioEventID : PrioEventID
    {
        IConfigurablePrecisionIODevice _device;
        /// <summary>
        /// Gets the associated I/O device.
        /// </summary>
        public IConfigurablePrecisionIODevice Device
        {
            get { return _device; }
            internal set
            {
                // The previous device is captured before assignment so OnDeviceChanged can
                // unsubscribe from it.
                var oldValue = _device;
                if (_device != value)
                {
                    _device = value;
                    // Runs before the property notification, so EventID and EventName are already
                    // reconciled when the Device change is announced.
                    OnDeviceChanged(oldValue, _device);
                    OnPropertyChanged(() => Device);
                }
            }
        }
        /// <summary>
        /// Gets the list of events available through <see cref="Device"/>. Empty list if <see cref="Device"/> is null.
        /// </summary>
        /// <returns></returns>
        public IList<PrioEventID> GetSelectableEvents()
        {
            // Each call builds new PrioEventID objects, so edits to the returned list do not touch
            // the device's collection.
            if (Device == null)
                return new List<PrioEventID>();
            else
                return (from e in Device.EventCollection select new PrioEventID() { EventID = e.ID, EventName = e.Name }).ToList();
        }
        /// <summary>
        /// Called when the <see cref="EventID"/> property value changes.
        /// </summary>
        protected override void OnEventIDChanged()
        {
            base.OnEventIDChanged();
            UpdateEventName();
        }
        public event EventHandler PrioEventsChanged;
        void OnDeviceChanged(IConfigurablePrecisionIODevice oldDevice, IConfigurablePrecisionIODevice newDevice)
        {
            if (oldDevice != null)
                oldDevice.EventsChanged -= Device_EventsChanged;
            if (newDevice != null)
                newDevice.EventsChanged += Device_EventsChanged;
            // All is true on an empty collection, so a device with no events also clears EventID;
            // e.g. events "A","B" with EventID "C" gives null.
            if (newDevice == null || newDevice.EventCollection.All(a => a.ID != EventID))
                EventID = null;
            UpdateEventName();
            OnPrioEventsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Reads Device rather than sender, relying on the subscription being kept only on the
        /// current device.
        /// </summary>
        private void Device_EventsChanged(object sender, PrecisionIOEventsChangedEventArgs e)
        {
            if (Device.EventCollection.All(a => a.ID != EventID))
                EventID = null;
            UpdateEventName();
            OnPrioEventsChanged(EventArgs.Empty);
        }

        private void UpdateEventName()
        {
            if (string.IsNullOrWhiteSpace(EventID))
                EventName = null;
            else if (Device == null)
                EventName = null;
            else
            {
                // An ID with no matching event keeps the ID but sets EventName to null.
                var evt = Device.EventCollection.FirstOrDefault(e => e.ID == EventID);
                EventName = evt == null ? null : evt.Name;
            }
        }

        private void OnPrioEventsChanged(EventArgs e)
        {
            PrioEventsChanged?.Invoke(this, e);
        }
    }
}
