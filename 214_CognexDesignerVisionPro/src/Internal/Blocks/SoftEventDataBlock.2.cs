using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences;
using Savable = Cognex.Designer.Core.SavedAttribute;
using Cognex.Designer.Core;

namespace Cognex.Designer.VisionPro.Internal.Blocks
{
    /// <summary>
    /// Represents a sequence block for exposing data associated with soft events
    /// </summary>
    [Category(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Structure")]
    [DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "SoftEventDataBlock")]
    [Description(typeof(Cognex.Designer.VisionPro.Properties.Resources), "ExposeDataAssociatedWithSoftEvent")]
    [FixedPinConfiguration]
    [TypeName("SoftEventDataBlock")]
    public class SoftEventDataBlock : ConfigurableBlock
    {
        /// <summary>
        /// ILogger instance
        /// </summary>
        readonly ILogger _logger = LogManager.GetLogger(typeof(SoftEventDataBlock));

        /// <summary>
        /// SoftEvent Output Pin
        /// </summary>
        Pin m_OutputPin;

        /// <summary>
        /// The Output Pin name
        /// </summary>
        private string _pinName = "OutputPin";

        /// <summary>
        /// Only set to values contained in _softEventIdList; see the SoftEventId setter.
        /// </summary>
        private int _softEventId;
        private bool _supressError;

        /// <summary>
        /// Ids are the last character of each event name, parsed as a digit, so "Event2" gives 2
        /// while a name ending in a letter adds nothing.
        /// </summary>
        private List<int> _softEventIdList = new List<int>();
        /// <summary>
        /// Guards UpdateSoftEventSubscriber so it subscribes to the parent task once; reset
        /// when that task reports a Parent change or when the block leaves that task.
        /// </summary>
        private Boolean receivedEvent = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftEventDataBlock"/> class.
        /// </summary>
        /// <param name="eventsService">The event source.</param>
        public SoftEventDataBlock(IEventSource eventsService)
        {
            foreach (IEvent @event in eventsService.Events)
            {
                // Add valid event Ids to the list of valid Ids
                if (int.TryParse(@event.EventName.Substring(@event.EventName.Length - 1, 1), out int id))
                    _softEventIdList.Add(id);
            }

            this.m_OutputPin = this.CreateOutputPin("OutputPin", typeof(object));
        }

        /// <summary>
        /// Gets or sets the Output pin data type.
        /// </summary>
        [Category(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Common")]
        [DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "OutputType")]
        [TypeEditor("Type")]
        [Savable()]
        [Cognex.Designer.Sequences.BlockProperty(Cognex.Designer.Sequences.ConfigurationOption.Undefined, Cognex.Designer.Sequences.ConfigurationOption.Undefined)]
        public Type OutputType
        {
            get
            {
                // Reads the type through the pin name rather than m_OutputPin; both refer to the
                // pin created in the constructor.
                return Outputs[_pinName].Type;
            }
            set
            {
                if (Outputs[_pinName].Type == value)
                {
                    return;
                }

                m_OutputPin.Type = value;
                // Changing a pin type is announced as a pin layout change so connected views
                // refresh the output.
                this.Outputs.NotifyPinOrderChanged();
                OnPropertyChanged("Outputs");
            }
        }

        /// <summary>
        /// Gets or sets the Soft event Id.
        /// </summary>
        [Category(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Common")]
        [DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "SoftEventId")]
        [TypeEditor("int", 0, 3)]
        [Savable()]
        [Cognex.Designer.Sequences.BlockProperty(Cognex.Designer.Sequences.ConfigurationOption.Undefined, Cognex.Designer.Sequences.ConfigurationOption.Undefined)]
        public int SoftEventId
        {
            get
            {
                return _softEventId;
            }
            // A value not in the valid list is ignored silently, with no change notification, so
            // the property keeps its old Id.
            set
            {
                if (_softEventId == value)
                {
                    return;
                }

                if (_softEventIdList != null && _softEventIdList.Contains(value))
                {
                    _softEventId = value;
                    this.OnPropertyChanged(nameof(SoftEventId));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to supress an error when the block raises exception.
        /// </summary>
        [Category(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Common")]
        [DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "SuppressError")]
        [TypeEditor("boolean")]
        [Savable()]
        [Cognex.Designer.Sequences.BlockProperty(Cognex.Designer.Sequences.ConfigurationOption.Undefined, Cognex.Designer.Sequences.ConfigurationOption.Undefined)]
        public bool SupressError
        {
            get
            {
                return _supressError;
            }
            set
            {
                _supressError = value;
                this.OnPropertyChanged("SupressError");
            }
        }

        /// <summary>
        /// Gets or sets the parent of the block. Setting it updates the valid soft event Ids.
        /// </summary>
        /// <value>The parent of the current application object.</value>
        public override IApplicationComponent Parent
        {
            get
            {
                return (IApplicationComponent)base.Parent;
            }

            set
            {
                // The valid Id list is rebuilt from the new parent's start generator when the
                // parent changes.
                Task oldTask = base.Parent as Task;
                if (oldTask != null && !ReferenceEquals(oldTask, value))
                {
                    oldTask.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnGeneratorPropertyChanged);
                    receivedEvent = false;
                }
                base.Parent = value;
                UpdateSoftEventSubscriber();
            }
        }

        /// <summary>
        /// Gets or sets the valid soft event Ids
        /// </summary>
        [Cognex.Designer.Core.Saved]
        private List<int> SoftEventIdList
        {
            get
            {
                return _softEventIdList;
            }
            set
            {
                _softEventIdList = value;
            }
        }

        /// <summary>
        /// Execute sequence.
        /// </summary>
        protected override void ExecuteSequence()
        {
            // Outside a Task parent the block does nothing and the output keeps its previous
            // value.
            Task task = Parent as Task;
            if (task != null)
            {
                try
                {
                    // Indexing SoftEventData with an Id the task did not raise can throw; that
                    // case is handled in the catch below.
                    if (task.SoftEventData[SoftEventId] != null)
                    {
                        //Assign the data captured from SoftEventTrigger in the task
                        Outputs[_pinName].Value = task.SoftEventData[SoftEventId];
                    }
                    else
                    {
                        Outputs[_pinName].Value = null;
                    }
                }
                catch (Exception ex)
                {
                    //to handle error when this block being used in sequence block
                    //which does not raise the soft event.
                    if (!SupressError)
                    {
                        // Without suppression the original exception propagates unchanged and the
                        // sequence fails.
                        throw;
                    }

                    // With suppression the failure is only logged as a warning and the output is
                    // left as it was.
                    string logmessage = $"{Cognex.Designer.VisionPro.Properties.Resources.SoftEventDataBlock} - block '{Name}' encountered an error: {ex.Message}";
                    _logger.WarnException(logmessage, ex);
                }
            }
        }

        /// <summary>
        /// Updates the valid soft event Ids from the start generator of the parent task.
        /// </summary>
        void UpdateSoftEventSubscriber()
        {
            // The list is cleared after the receivedEvent check, so a repeat call on an already
            // subscribed block keeps it.

            //Only update the event Ids until the parent of the task changes
            if (receivedEvent)
            {
                return;
            }

            _softEventIdList.Clear();

            if (Parent == null)
            {
                return;
            }

            Task bEvt = Parent as Task;
            if (bEvt == null)
            {
                return;
            }

            //Subscribe to the property changed event of the task
            bEvt.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnGeneratorPropertyChanged);

            SingleEventGenerator soloGenerator = bEvt.TaskStartGenerator as SingleEventGenerator;

            // if block is executed in singleEvent mode
            if (soloGenerator != null)
            {
                // Trigger to the enum of the soft event having occurred
                if (soloGenerator.EventName != null)
                {
                    // Only the last character of the event name is used, so single-digit Ids 0 to
                    // 9 are recognised.
                    if (int.TryParse(soloGenerator.EventName.Substring(soloGenerator.EventName.Length - 1, 1), out int id))
                        _softEventIdList.Add(id);
                }
            }

            MultiEventGenerator multiGenerator = bEvt.TaskStartGenerator as MultiEventGenerator;

            // if block is in multiple event mode
            if (multiGenerator != null)
            {
                // Registering triggerlist according to multigenerator count
                foreach (EventWatcher trigger in multiGenerator.Events)
                {
                    // Ids from every watched event are added; duplicates are not filtered.
                    if (int.TryParse(trigger.EventName.Substring(trigger.EventName.Length - 1, 1), out int Id))
                        _softEventIdList.Add(Id);
                }
            }

            //Keep the current event Id when it is still valid
            if (_softEventIdList.Count > 0 && !_softEventIdList.Contains(SoftEventId))
            {
                // Falls back to the first valid Id, which goes through the setter and raises the
                // change notification.
                SoftEventId = _softEventIdList.FirstOrDefault();
            }

            receivedEvent = true;
        }

        /// <summary>
        /// Handle the Parent property changes. Ignore changes unless Parent property is set
        /// </summary>
        /// <param name="obj">Indicates the object which contains the updated property</param>
        /// <param name="e">Notification argument which specifies the updated property which has caused this event to be triggerd</param>
        private void OnGeneratorPropertyChanged(object obj, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of the task's own parent triggers a rebuild; other task property
            // changes are ignored.
            if (e.PropertyName == "Parent")
            {
                Task bEvt = obj as Task;
                if (bEvt != null)
                {
                    bEvt.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnGeneratorPropertyChanged);
                }

                // Cleared before the call so UpdateSoftEventSubscriber resubscribes and recomputes
                // the Ids.
                receivedEvent = false;
                UpdateSoftEventSubscriber();
            }
        }
    }
}
