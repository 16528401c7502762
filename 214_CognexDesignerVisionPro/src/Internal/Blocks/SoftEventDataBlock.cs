/*
 * A block that copies the data attached to one soft event of its parent Task onto a single
 * object-typed output pin. The ids allowed for that event are parsed from the last character of
 * event names, first from the event service in the constructor. Setting Parent rebuilds the id
 * list from the task's start generator and subscribes to the task's PropertyChanged event. A later
 * change to TaskStartGenerator then unsubscribes and rebuilds the list. ExecuteSequence reads
 * task.SoftEventData at the chosen id, and SupressError decides whether a failure is logged or
 * rethrown.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Designer.VisionPro.Internal.Blocks;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using Cognex.Diagnostics.Logging;
using CategoryAttribute = Cognex.Designer.Core.CategoryAttribute;
using DescriptionAttribute = Cognex.Designer.Core.DescriptionAttribute;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

namespace Cognex.Designer.VisionPro.Internal.Blocks
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[TypeName("SoftEventDataBlock")]
	[FixedPinConfiguration]
	[DisplayName(typeof(Resources), "SoftEventDataBlock")]
	[DescriptionAttribute(typeof(Resources), "ExposeDataAssociatedWithSoftEvent")]
	[Category(typeof(Resources), "Structure")]
	public class SoftEventDataBlock : ConfigurableBlock
	{
		private readonly ILogger logger = LogManager.GetLogger(typeof(SoftEventDataBlock));
		private readonly Pin _outputPin;
		private string _outputPinName;

		private int _eventId = 0;

		private bool _IsToSupressError;

		/// <summary>
		/// True while this block is subscribed to the parent Task's PropertyChanged; it prevents a
		/// second subscription.
		/// </summary>
		private bool _additionEventHandlerOn;

		private List<int> events = new List<int>();

		public SoftEventDataBlock(IEventSource eventsService)
		{
			int num;
			this._outputPin = (Pin)base.CreateOutputPin(Resources.SoftEventDataBlockData, typeof(object));
			_outputPinName = Resources.SoftEventDataBlockData;
			foreach (IEvent iEvent in eventsService.Events)
			{
				// Only the final character is parsed: "Event3" gives 3 and "Event12" gives 2.
				// Names ending in a non-digit are skipped, and duplicate ids can be added.
				if (int.TryParse(iEvent.EventName.Substring(iEvent.EventName.Length - 1, 1), out num))
				{
					this._allEvents.Add(num);
				}
			}
		}
		
		[BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
		[TypeEditor("Type")]
		[Saved]
		[Category(typeof(Resources), "Common")]
		[DisplayName(typeof(Resources), "OutputType")]
		public Type OutputType
		{
			get
			{
				return base.Outputs[_outputPinName].Type;
			}
			set
			{
				// An unchanged type returns early, so no pin-order or property notification is
				// raised.
				if (base.Outputs[_outputPinName].Type == value)
				{
					return;
				}
				this._outputPin.Type = value;
				this.Outputs.NotifyPinOrderChanged();
				base.OnPropertyChanged("OutputPin");
			}
		}

		public override IApplicationComponent Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				// The handler is detached from the old task before the parent is replaced. The
				// flag is then cleared so TriggerDataFetcher subscribes to the new parent.
				if (this._additionEventHandlerOn && base.Parent is Task oldTask)
				{
					oldTask.PropertyChanged -= new PropertyChangedEventHandler(this.OnPropertyChange);
				}
				this._additionEventHandlerOn = false;
				base.Parent = value;
				this.TriggerDataFetcher();
			}
		}

		[BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
		[TypeEditor("int", new object[] { 0, 7 })]
		[Saved]
		[Category(typeof(Resources), "Common")]
		[DisplayName(typeof(Resources), "SoftEventId")]
		public int SoftEventId
		{
			get
			{
				return this._eventId;
			}
			set
			{
				if (this._eventId == value)
				{
					return;
				}
				// A value missing from the list is ignored silently, keeping the old id and
				// raising no change.
				if (this._allEvents != null && this._allEvents.Contains(value))
				{
					this._eventId = value;
					base.OnPropertyChanged("SoftEventId");
					return;
				}
			}
		}

		[BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
		[TypeEditor("boolean", new object[] { })]
		[Saved]
		[Category(typeof(Resources), "Common")]
		[DisplayName(typeof(Resources), "SuppressError")]
		public bool SupressError
		{
			get
			{
				return this._IsToSupressError;
			}
			set
			{
				this._IsToSupressError = value;
				base.OnPropertyChanged("SupressError");
			}
		}

		/// <summary>
		/// Marked [Saved], but TriggerDataFetcher clears and refills the list whenever the parent
		/// changes.
		/// </summary>
		[Saved]
		private List<int> _allEvents
		{
			get
			{
				return this.events;
			}
			set
			{
				this.events = value;
			}
		}
		protected override void ExecuteSequence()
		{
			Task task = base.Parent as Task;
			if (task != null)
			{
				try
				{
					// A null entry sets the pin to null, so stale data from an earlier run is not
					// kept.
					if (task.SoftEventData[this._eventId] != null)
					{
						((Dictionary<string, Pin>)base.Outputs)[this._outputPinName].Value = task.SoftEventData[this._eventId];
					}
					else
					{
						((Dictionary<string, Pin>)base.Outputs)[this._outputPinName].Value = null;
					}
				}
				catch (Exception ex)
				{
					// When suppressed, the exception is logged and the pin keeps whatever value it
					// had. Otherwise the bare throw rethrows with the stack intact.
					if (SupressError)
					{
						logger.WarnException($"Data from {Resources.SoftEventDataBlock} could not be fetched for Task {base.Name}. Reason : {ex.Message}", ex);
						return;
					}
					throw;
				}
			}
		}
		private void TriggerDataFetcher()
		{
			int value;
			// The list is emptied before every guard, so it stays empty when the parent is missing
			// or is not a Task.
			this._allEvents.Clear();
			if (this._additionEventHandlerOn)
			{
				return;
			}
			if (this.Parent == null)
			{
				return;
			}
			Task task1 = this.Parent as Task;
			if (task1 == null)
			{
				return;
			}
			task1.PropertyChanged += new PropertyChangedEventHandler(this.OnPropertyChange);
			SingleEventGenerator singleEventGenerator = task1.TaskStartGenerator as SingleEventGenerator;
			if (singleEventGenerator != null && singleEventGenerator.EventName != null)
			{
				if (int.TryParse(singleEventGenerator.EventName.Substring(singleEventGenerator.EventName.Length - 1, 1), out value))
				{
					this._allEvents.Add(value);
				}
			}
			MultiEventGenerator multiEventGenerator = task1.TaskStartGenerator as MultiEventGenerator;
			if (multiEventGenerator != null)
			{
				foreach (EventWatcher eventWatcher in multiEventGenerator.Events)
				{
					if (int.TryParse(eventWatcher.EventName.Substring(eventWatcher.EventName.Length - 1, 1), out value))
					{
						this._allEvents.Add(value);
					}
				}
			}
			// This keeps the id valid after a rebuild: with ids [2,5] and a current id of 0, the
			// setter takes 2 and raises a change. An empty list leaves the id untouched.
			if (_allEvents.Count > 0 && !this._allEvents.Contains(this.SoftEventId))
			{
				this.SoftEventId = this._allEvents.FirstOrDefault<int>();
			}
			// Set only once a Task parent has been subscribed.
			this._additionEventHandlerOn = true;
		}
		private void OnPropertyChange(object sender, PropertyChangedEventArgs e)
		{
			if (!(e.PropertyName == "TaskStartGenerator"))
			{
				return;
			}

			if (sender is Task task)
			{
				// The handler is removed before the flag is cleared, so TriggerDataFetcher re-adds
				// it exactly once.
				task.PropertyChanged -= new PropertyChangedEventHandler(this.OnPropertyChange);
			}
			this._additionEventHandlerOn = false;
			this.TriggerDataFetcher();
		}
	}
}
