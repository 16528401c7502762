/*
 * Keeps the camera's trigger mode in step with a precision I/O event provider and exposes trigger
 * debounce and focus position as cached settings. SetPrecisionIOProvider swaps the provider and
 * moves the handlers for EventsChanged and RemovedItem. TriggerMode, PrioEventName and PrioEvent
 * share the fields sheetName, lastErrorMessage and prioEvent: a stored event name is resolved to a
 * live event whenever a provider or collection appears. Whenever the chosen event vanishes, the
 * mode falls back to a fixed resource value and is republished. Debounce and focus setters check
 * the acquisition range, write to the camera when it is connected, then update the cache and
 * notify.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.InSight;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.InSight.Multicam.Device
{
    public partial class InSightDevice : ScriptableDevice, IEventSource, IDynamicPropertyProvider, IDeviceDescription
    {
        /// <summary>
        /// Returns early for the same provider so handlers are never attached twice to one source.
        /// </summary>
        private void SetPrecisionIOProvider(IPrecisionIOEventProvider value)
        {
            if (eventProvider == value)
            {
                return;
            }

            // Clearing IOEventCollection first detaches the RemovedItem handler from the old
            // collection before the old provider is dropped and the mode is reset.
            if (eventProvider != null)
            {
                IOEventCollection = null;
                eventProvider.EventsChanged -= OnIOEventsChanged;
                TriggerMode = SecureResourceLoader.DecryptString(2016);
                PrioEvent = null;
                PublishValue((string)GetResourceString(3398), TriggerModeString);
            }

            eventProvider = value;

            if (eventProvider != null)
            {
                UpdatePriorityEvent();
                eventProvider.EventsChanged += OnIOEventsChanged;
                // Assigned last because the setter resolves PrioEvent from the stored name through
                // GetPrecisionIOProvider, which can only find events once the new provider is in
                // place.
                IOEventCollection = (IEventCollection)GetIOEventCollection(eventProvider);
            }
        }

        private IEventCollection IOEventCollection
        {
            get
            {
                return eventCollection;
            }
            set
            {
                // Moves the RemovedItem handler so only the current collection can reset the
                // trigger mode.
                if (eventCollection != null)
                {
                    eventCollection.RemovedItem -= OnIOEventRemoved;
                }

                eventCollection = value;

                if (eventCollection != null)
                {
                    eventCollection.RemovedItem += OnIOEventRemoved;
                    // Re-resolves the saved name against the new collection, so a name loaded
                    // before the provider existed becomes a live event here.
                    PrioEvent = FindPrioEvent(lastErrorMessage);
                }
            }
        }

        private void OnIOEventRemoved(object sender, PrecisionIOEventCollectionRemoveEventArgs e)
        {
            // Removals of any other event leave the trigger mode alone.
            if (PrioEvent != GetChangedCollectionValue(e))
            {
                return;
            }

            TriggerMode = SecureResourceLoader.DecryptString(2016);
            PrioEvent = null;
            PublishValue((string)GetResourceString(3398), TriggerModeString);
        }

        private IPrioEvent FindPrioEvent(string name)
        {
            // Returns null when there is no provider or no name matches; if several events share a
            // name, FirstOrDefault picks the first in collection order.
            IPrioEvent result = null;
            if (GetPrecisionIOProvider() != null)
            {
                result = ((IEnumerable<IPrioEvent>)GetPrecisionIOProvider().EventCollection).FirstOrDefault(item => item.Name == name);
            }
            return result;
        }

        private void OnIOEventsChanged(object sender, PrecisionIOEventsChangedEventArgs e)
        {
            // Looks the current event up again by name, so a renamed or rebuilt collection still
            // yields the matching instance.
            IPrioEvent found = PrioEvent != null ? FindPrioEvent((string)GetPrioEventName(PrioEvent)) : null;

            if (found != null)
            {
                PrioEvent = found;
            }
            else
            {
                // The mode is only reset when an event was selected and has now disappeared; with
                // no prior event the mode is kept.
                if (PrioEvent != null)
                {
                    TriggerMode = (string)GetResourceString(2016);
                }
                PrioEvent = null;
            }

            PublishValue(SecureResourceLoader.DecryptString(3398), TriggerModeString);
        }

        [Published]
        [Saved]
        public string TriggerMode
        {
            get
            {
                // When sheetName holds one particular resource value, the mode is reported as the
                // selected event's name, so callers see the event rather than that marker.
                if (AreStringsEqual(sheetName, SecureResourceLoader.DecryptString(5048)))
                {
                    return PrioEventName;
                }
                return sheetName;
            }
            set
            {
                // Comparing against the getter, not sheetName, means assigning the current event
                // name again is a no-op.
                if (!AreStringsDifferent(TriggerMode, value))
                {
                    return;
                }

                // The next two branches handle fixed mode values, clearing any event name; the
                // second folds three spellings into one stored value.
                if (AreStringsEqual(value, SecureResourceLoader.DecryptString(4988)) || AreStringsEqual(value, GetResourceString(2016)))
                {
                    sheetName = value;
                    PrioEventName = string.Empty;
                }
                else if (AreStringsEqual(value, SecureResourceLoader.DecryptString(5070)) || value == (string)GetResourceString(5004) || value == (string)GetResourceString(5118))
                {
                    sheetName = (string)GetResourceString(5004);
                    PrioEventName = string.Empty;
                }
                else if (AreStringsEqual(value, GetResourceString(5048)))
                {
                    sheetName = value;
                }
                else if (GetPrecisionIOProvider() == null)
                {
                    sheetName = (string)GetResourceString(5048);
                    PrioEventName = value;
                }
                else
                {
                    // With a provider an unknown event name is not kept; the mode falls back to
                    // the same value used when an event is removed.
                    IPrioEvent matchingEvent = FindPrioEvent(value);
                    if (matchingEvent == null)
                    {
                        sheetName = SecureResourceLoader.DecryptString(2016);
                    }
                    else
                    {
                        sheetName = (string)GetResourceString(5048);
                        PrioEvent = matchingEvent;
                    }
                }

                // Publishes the display form and raises change notices for two property names so
                // both the mode and dependent views refresh.
                PublishValue((string)GetResourceString(3398), TriggerModeString);
                base.OnPropertyChanged((string)GetResourceString(3398));
                base.OnPropertyChanged((string)GetResourceString(5128));
            }
        }

        public string TriggerModeString
        {
            get
            {
                string mode = TriggerMode;
                // Maps one stored mode value to a different display value; the setter performs the
                // reverse mapping so the two stay round-trip consistent.
                if (AreStringsEqual(mode, GetResourceString(5004)))
                {
                    mode = (string)GetResourceString(5070);
                }
                return mode;
            }
            set
            {
                string mode = value;
                if (AreStringsEqual(mode, GetResourceString(5070)))
                {
                    mode = SecureResourceLoader.DecryptString(5004);
                }
                TriggerMode = mode;
            }
        }

        [Saved]
        public string PrioEventName
        {
            get
            {
                string name = string.Empty;
                // Without a provider the stored name is returned as is; with one, only a resolved
                // event's live name counts, else the result is empty.
                if (GetPrecisionIOProvider() == null)
                {
                    name = lastErrorMessage;
                }
                else if (PrioEvent != null)
                {
                    name = PrioEvent.Name;
                }
                return name;
            }
            set
            {
                lastErrorMessage = value;
                PrioEvent = FindPrioEvent(lastErrorMessage);
            }
        }

        private IPrioEvent PrioEvent
        {
            get
            {
                return prioEvent;
            }
            set
            {
                // Moves the Changed handler so only the selected event raises updates.
                if (prioEvent != null)
                {
                    prioEvent.Changed -= OnPrioEventChanged;
                }

                prioEvent = value;

                if (prioEvent != null)
                {
                    prioEvent.Changed += OnPrioEventChanged;
                }
            }
        }

        private void OnPrioEventChanged(object sender, LineChangedEventArgs e)
        {
            // Republishes only when the changed line equals LineEnum's default value.
            if (GetChangedLine(e) == default(LineEnum))
            {
                PublishValue((string)GetResourceString(3398), TriggerModeString);
            }
        }

        [Published]
        public double TriggerDebounce
        {
            get
            {
                return CachedTriggerDebounce;
            }
            set
            {
                // ForceRefresh is cleared even when the value is unchanged and the setter returns
                // early.
                ForceRefresh = false;
                if (CachedTriggerDebounce == value)
                {
                    return;
                }

                if (acquisitionSettings != null)
                {
                    // Bounds are inclusive; e.g. with a range of 0 to 10, 10 is accepted and 12
                    // throws before any state changes, leaving the cache as it was.
                    double[] range = (double[])ReadTriggerDebounceRange(acquisitionSettings);
                    if (value < range[0] || value > ((double[])ReadTriggerDebounceRange(acquisitionSettings))[1])
                    {
                        throw new ArgumentOutOfRangeException((string)GetResourceString(3950));
                    }
                }

                // The camera is written only when it exists and its state differs from the
                // default; otherwise only the cached value changes.
                if (InSight != null && InSight.State != default(SolmetorInSightState))
                {
                    ((SolmetorCogSocketAcq)GetAcquisitionObject(GetCogSocket2(InSight))).PutAcqSetting<double>((string)GetResourceString(3916), value);
                }

                CachedTriggerDebounce = value;
                PublishValue(SecureResourceLoader.DecryptString(3950), CachedTriggerDebounce);
                InvokePropertyChanged(this, GetResourceString(3950));
            }
        }

        public double FocusPosition
        {
            get
            {
                return CachedFocusPosition;
            }
            set
            {
                // Same as TriggerDebounce: ForceRefresh is cleared before the equality check.
                ForceRefresh = false;
                if (CachedFocusPosition == value)
                {
                    return;
                }

                if (acquisitionSettings != null)
                {
                    // Range checks are skipped when no acquisition settings are loaded, so any
                    // value is cached.
                    if (value < ((double[])ReadFocusPositionRange(ReadFocusSettings(acquisitionSettings)))[0] ||
                        value > ((double[])ReadFocusPositionRange(ReadFocusSettings(acquisitionSettings)))[1])
                    {
                        throw new ArgumentOutOfRangeException((string)GetResourceString(4004));
                    }
                }

                if (InSight != null && GetCameraState(InSight) != default(SolmetorInSightState))
                {
                    InSight.CogSocket.Acq.PutAcqSetting<double>(FormatResourceText((string)GetResourceString(3984)), value);
                }

                // Cached, published and announced even when no camera write took place.
                CachedFocusPosition = value;
                PublishValue((string)GetResourceString(4004), CachedFocusPosition);
                InvokePropertyChanged(this, SecureResourceLoader.DecryptString(4004));
            }
        }
    }
}
