/*
 * A sequence block that asks a precision IO device to schedule one event and puts the returned
 * token on its output pin. The event to schedule is held in an EditablePrioEventID whose property
 * changes are relayed as changes of SelectedEvent, and whose EventID is copied into the saved
 * EventID string. After loading, CompleteLoading gives the editable event the device from
 * GetOriginalDevice and restores its ID from EventID. ExecuteBlock then passes that ID, the
 * schedule type, the schedule value and the relative source read from the input pin to
 * device.ScheduleEvent.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.Properties;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Devices.IO;

namespace Cognex.Designer.Devices.IO.Blocks
{
    using Resources = Cognex.Designer.Devices.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [TypeName("ScheduleEventBlock")]
    [Category(typeof(Resources), "CommunicationEventHandling", "Communication")]
    [DisplayName(typeof(Resources), "ScheduleEvent")]
    [Description(typeof(Resources), "ManuallySchedulesAPrecisionIOEventToOccur")]
    [FixedPinConfiguration]
    [Published("PrioEventScheduling")]
    public class ScheduleEventBlock : PrecisionIOCardBlock
    {
        public ScheduleEventBlock(IRegister register)
            : base(register)
        {
            // Assigned through the property, not the field, so that AttachEvents subscribes to the
            // new object; ExecuteBlock, OnSelectedDeviceChanged and CompleteLoading all
            // dereference SelectedEvent and need it to be non-null.
            SelectedEvent = new EditablePrioEventID();
            // The pin keys used here must match the strings the RelativeSource and EventToken
            // accessors use to look the pins up.
            Inputs.Add("Event Relative Source", new Pin { Name = "Event Relative Source", Type = TypeProvider.PrioStateType, Index = 0, IsInput = true, Parent = this });
            Outputs.Add("Event Token", new Pin { Name = "Event Token", Type = TypeProvider.EvenTokenType, Index = 0, IsInput = false, Parent = this });
        }

        /// <summary>
        /// Saved copy of the selected event's ID; EventOnPropertyChanged keeps it in step with
        /// SelectedEvent.EventID, and CompleteLoading copies it back.
        /// </summary>
        private String _eventID;

        /// <summary>
        /// Gets or sets the relative source for the precision IO event.
        /// Usually set by connecting a block pin to this property, but may be set directly as well.
        /// </summary>
        public object RelativeSource
        {
            get
            {
                // There is no backing field: the value lives on the pin, so a connected block's
                // output feeds this property directly.
                return Inputs["Event Relative Source"].Value;
            }
            set
            {
                // On object this is reference equality, so a boxed value with equal content but a
                // different instance still counts as a change and raises a notification.
                if (Inputs["Event Relative Source"].Value != value)
                {
                    Inputs["Event Relative Source"].Value = value;
                    OnPropertyChanged(() => this.RelativeSource);
                }
            }
        }

        /// <summary>
        /// Gets or sets the token representing the output of this PrecisionIO schedule event block.
        /// </summary>
        public object EventToken
        {
            get
            {
                return Outputs["Event Token"].Value;
            }
            set
            {
                if (Outputs["Event Token"].Value != value)
                {
                    Outputs["Event Token"].Value = value;
                    OnPropertyChanged(() => this.EventToken);
                }
            }
        }

        private PrioEventScheduleType _scheduleType = PrioEventScheduleType.Time;
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "ScheduleType")]
        [Order(2)]
        [Saved]
        [BlockProperty(ConfigurationOption.Input | ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [TypeEditor("scheduleTypeEditor")]
        public PrioEventScheduleType ScheduleType
        {
            get { return _scheduleType; }
            set
            {
                if (_scheduleType != value)
                {
                    _scheduleType = value;
                    OnPropertyChanged(() => this.ScheduleType);
                }
            }
        }

        private double _scheduleValue;
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "ScheduleValue")]
        [Order(3)]
        [Saved]
        [BlockProperty(ConfigurationOption.Input | ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public double ScheduleValue
        {
            get { return _scheduleValue; }
            set
            {
                // The comparison uses IsNear rather than ==, so a value near the current one is
                // neither stored nor notified.
                if (!_scheduleValue.IsNear(value))
                {
                    _scheduleValue = value;
                    OnPropertyChanged(() => this.ScheduleValue);
                }
            }
        }

        /// <summary>
        /// This property is not marked Saved; only the EventID string persists, and the object is
        /// rebuilt from it in CompleteLoading.
        /// </summary>
        private EditablePrioEventID _selectedEvent = null;
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "PrecisionIOEvent")]
        [Order(1)]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public EditablePrioEventID SelectedEvent
        {
            get
            {
                return _selectedEvent;
            }
            set
            {
                if (_selectedEvent != value)
                {
                    // The old value is kept so AttachEvents can unsubscribe from it; otherwise a
                    // replaced event would go on raising SelectedEvent notifications on this
                    // block.
                    EditablePrioEventID oldEvent = _selectedEvent;
                    _selectedEvent = value;
                    AttachEvents(oldEvent, _selectedEvent);
                    OnPropertyChanged(() => this.SelectedEvent);
                }
            }
        }

        [Saved]
        public string EventID
        {
            get { return _eventID; }
            set
            {
                if (_eventID == value)
                {
                    return;
                }
                _eventID = value;
                OnPropertyChanged(() => this.EventID);
            }
        }

        protected override void ExecuteBlock(IConfigurablePrecisionIODevice device)
        {
            // The result is stored through EventToken, so it lands on the output pin and raises a
            // change notification when it differs.
            EventToken = device.ScheduleEvent(SelectedEvent.EventID, ScheduleType, ScheduleValue, RelativeSource);
        }

        protected override void OnSelectedDeviceChanged(IConfigurablePrecisionIODevice newDevice)
        {
            base.OnSelectedDeviceChanged(newDevice);
            // After a device change, the editable event is pointed at GetOriginalDevice's result
            // rather than at newDevice itself.
            SelectedEvent.Device = GetOriginalDevice();
        }

        protected override void CompleteLoading()
        {
            base.CompleteLoading();
            // The device is assigned before the saved ID is applied. If setting EventID raises the
            // event's PropertyChanged, EventOnPropertyChanged writes the same string back to
            // EventID, and the equality check in that setter stops the loop there.
            SelectedEvent.Device = GetOriginalDevice();
            SelectedEvent.EventID = EventID;
        }

        private void AttachEvents(EditablePrioEventID oldEvent, EditablePrioEventID newEvent)
        {
            if (oldEvent != null)
            {
                oldEvent.PropertyChanged -= EventOnPropertyChanged;
            }

            if (newEvent != null)
            {
                newEvent.PropertyChanged += EventOnPropertyChanged;
            }
        }

        private void EventOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Any change on the selected event is reported as a SelectedEvent change, but only an
            // EventID change is copied into the saved string.
            OnPropertyChanged(() => this.SelectedEvent);

            if (propertyChangedEventArgs.PropertyName == "EventID")
            {
                EventID = SelectedEvent.EventID;
            }
        }
    }
}
