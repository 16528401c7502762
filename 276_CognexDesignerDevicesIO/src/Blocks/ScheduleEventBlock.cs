/*
 * A sequence block that schedules a precision IO event on the selected device when it runs. The
 * event, the schedule type (Time by default) and the schedule value are fixed configuration
 * properties. A RelativeSource input pin is passed through, and the token the device returns is
 * published on the EventToken output pin. The chosen event is held in an EditablePrioEventID. Its
 * property changes are relayed as SelectedEvent changes, and its EventID is copied into the saved
 * EventID string, which is pushed back into it after loading.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.ServiceLocator;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.Properties;

namespace Cognex.Designer.Devices.IO.Blocks
{
    [FixedPinConfiguration]
    [Description(typeof(Resources), "ManuallySchedulesAPrecisionIOEventToOccur")]
    [DisplayName(typeof(Resources), "ScheduleEvent")]
    [Category(typeof(Resources), "CommunicationEventHandling", "Communication")]
    [TypeName("ScheduleEventBlock")]
    [Published("ConfigurablePrecisionIO")]
    public class ScheduleEventBlock : PrecisionIOCardBlock
    {

        public ScheduleEventBlock(IRegister register)
            : base(register)
        {
            _scheduleType = PrioEventScheduleType.Time;
            // Assigning through the property rather than the field makes the setter subscribe to
            // the object's PropertyChanged, so the relay works from construction on.
            SelectedEvent = new EditablePrioEventID();
            // Pins are keyed by name, and the property accessors below look them up with the same
            // string keys.
            Inputs.Add("RelativeSource", new Pin { Name = "RelativeSource", Type = TypeProvider.PrioStateType, Index = 0, IsInput = true, Parent = this });
            Outputs.Add("EventToken", new Pin { Name = "EventToken", Type = TypeProvider.EvenTokenType, Index = 0, IsInput = false, Parent = this });
        }

        public object RelativeSource 
        { 
            get
            {
                return Inputs["RelativeSource"].Value;
            }

            set
            {
                // This compares object references, so a boxed value equal to the current one still
                // counts as a change and is stored and notified.
                if (Inputs["RelativeSource"].Value == value) return;
                Inputs["RelativeSource"].Value = value;
                OnPropertyChanged(() => RelativeSource);
            }
        }

        public object EventToken
        {
            get
            {
                return Outputs["EventToken"].Value;
            }

            set
            {
                if (Outputs["EventToken"].Value == value) return;
                Outputs["EventToken"].Value = value;
                OnPropertyChanged(() => EventToken);
            }
        }

        private string _eventID;
        /// <summary>
        /// EventID is the persisted form of the selection, since SelectedEvent itself carries no
        /// saved attribute.
        /// </summary>
        [SavedAttribute]
        public string EventID
        {
            get { return _eventID; }
            set
            {
                if (_eventID == value) return;
                _eventID = value;
                OnPropertyChanged(() => EventID);
            }
        }

        private PrioEventScheduleType _scheduleType;
        [DisplayName(typeof(Resources), "ScheduleType")]
        [Order(2)]
        [Saved()]
        [TypeEditor("scheduleTypeEditor")]
        [BlockProperty(ConfigurationOption.Fixed, ConfigurationOption.Fixed)]
        [Category(typeof(Resources), "Common")]
        public PrioEventScheduleType ScheduleType
        {
            get { return _scheduleType; }
            set
            {
                if (_scheduleType == value)
                    return;

                _scheduleType = value;
                OnPropertyChanged(() => ScheduleType);
            }
        }

        private double _scheduleValue;
        [BlockProperty(ConfigurationOption.Fixed, ConfigurationOption.Fixed)]
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "ScheduleValue")]
        [Order(3)]
        [Saved()]
        public double ScheduleValue
        {
            get { return _scheduleValue; }
            set
            {
                // IsNear, not exact equality, decides whether the value is unchanged. When it
                // reports true, the field keeps its old value and no notification is raised.
                if (ScheduleValue.IsNear(value))
                    return;

                _scheduleValue = value;

                OnPropertyChanged(() => ScheduleValue);
            }
        }

        private EditablePrioEventID _selectedEvent;
        [Order(1)]
        [BlockProperty(ConfigurationOption.Fixed, ConfigurationOption.Fixed)]
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "PrecisionIOEvent")]
        public EditablePrioEventID SelectedEvent
        {
            get => _selectedEvent;
            set
            {
                if (_selectedEvent == value)
                    return;

                // The previous object is kept so OnEventChanged can detach this block's handler
                // from it.
                var oldValue = _selectedEvent;
                _selectedEvent = value;
                OnEventChanged(oldValue, _selectedEvent);

                OnPropertyChanged(() => SelectedEvent);
            }
        }

        protected override void ExecuteBlock(IConfigurablePrecisionIODevice device)
        {
            // Setting the result through EventToken stores it on the output pin and raises the
            // change notification.
            EventToken = device.ScheduleEvent(SelectedEvent.EventID, ScheduleType, ScheduleValue, RelativeSource);
        }

        protected override void OnSelectedDeviceChanged(IConfigurablePrecisionIODevice newDevice)
        {
            base.OnSelectedDeviceChanged(newDevice);
            // After the base class handles the switch, the editable event is re-pointed at the
            // device from GetOriginalDevice.
            SelectedEvent.Device = GetOriginalDevice();
        }

        protected override void CompleteLoading()
        {
            base.CompleteLoading();
            // The device is assigned before the saved ID is restored. That restore may raise
            // EventID on SelectedEvent, which writes the same string back to EventID, and that
            // write returns early because the value is equal.
            SelectedEvent.Device = GetOriginalDevice();
            SelectedEvent.EventID = EventID;
        }

        private void OnEventChanged(EditablePrioEventID oldValue, EditablePrioEventID newValue)
        {
            // Without this detach, an event object that has been replaced would keep triggering
            // notifications on this block.
            if (oldValue!= null) 
                oldValue.PropertyChanged -= OnSelectedEventPropertyChanged;

            if (newValue != null)
                newValue.PropertyChanged += OnSelectedEventPropertyChanged;
        }

        private void OnSelectedEventPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(() => SelectedEvent);
            // Only EventID changes are copied into the saved string. Any other property change
            // just re-notifies SelectedEvent.
            if (e.PropertyName == "EventID")
                EventID = SelectedEvent.EventID;
        }
}


}
