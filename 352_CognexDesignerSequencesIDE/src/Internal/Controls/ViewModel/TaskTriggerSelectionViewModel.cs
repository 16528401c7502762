/*
 * Backs a picker for how a task starts: manually, on one event, on several events, or on a timer.
 * The constructor builds one entry per kind, each with its own generator seeded from the incoming
 * generator when the types match, and selects the matching entry. Every other property reads or
 * writes the selected entry's generator after a type test. When another kind is selected, getters
 * return defaults and writes are ignored. Changing the selection raises notifications again for
 * all derived properties.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using C = Cognex.Designer.Sequences.Internal.MultiEventGenerator;

using Cognex.Designer.IDE.Controls.Internal.EventSourceSelector;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;

using R = Cognex.Designer.Sequences.IDE.Properties.Resources;



namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel
{
	public class TaskTriggerSelectionViewModel : ViewModelBase
	{
		#region Fields
	
		/// <summary>
		/// Every derived getter dereferences this field, so it must be set before bindings read
		/// them; the constructor sets it as its last step.
		/// </summary>
		private TaskTriggerModel taskTriggerModel;
		/// <summary>
		/// Built once with exactly four entries, and the Manual entry holds a null generator.
		/// </summary>
		private readonly ObservableCollection<TaskTriggerModel> taskTriggers;

		#endregion


		#region Properties

		public ObservableCollection<TaskTriggerModel> TaskTriggers
		{
			get { return taskTriggers; }
		}

		public TaskTriggerModel SelectedTaskTrigger
		{
			get { return taskTriggerModel; }
			set
			{
				taskTriggerModel = value;

				// Each value derived from the generator may now come from a different kind, so all
				// of them are announced for bindings to refresh.
				OnPropertyChanged(nameof(IsManualTaskTrigger));
				OnPropertyChanged(nameof(IsEventTaskTrigger));
				OnPropertyChanged(nameof(IsMultiEventTaskTrigger));
				OnPropertyChanged(nameof(IsTimerTaskTrigger));
				OnPropertyChanged(nameof(SourceData));
				OnPropertyChanged(nameof(Events));
				OnPropertyChanged(nameof(TimerInterval));
				OnPropertyChanged(nameof(DebounceDelay));
				OnPropertyChanged(nameof(MultiEventMode));
				OnPropertyChanged(nameof(SelectedTaskTrigger));
			}
		}

		public bool IsManualTaskTrigger
		{
			// A null generator marks the Manual choice.
			get { return taskTriggerModel.TriggerGenerator == null; }
		}

		public bool IsEventTaskTrigger
		{
			get { return taskTriggerModel.TriggerGenerator is SingleEventGenerator; }
		}

		public bool IsMultiEventTaskTrigger
		{
			get { return taskTriggerModel.TriggerGenerator is MultiEventGenerator; }
		}

		public bool IsTimerTaskTrigger
		{
			get { return taskTriggerModel.TriggerGenerator is TimerGenerator; }
		}

		public int DebounceDelay
		{
			get
			{
				MultiEventGenerator me = taskTriggerModel.TriggerGenerator as MultiEventGenerator;

				if (me != null)
				{
					return me.DebounceDelay;
				}

				// This matches the constructor's default debounce, so a non-multi-event selection
				// shows the same 20 a new multi-event entry would get.
				return 20;
			}
			set
			{
				MultiEventGenerator me = taskTriggerModel.TriggerGenerator as MultiEventGenerator;

				if (me != null)
				{
					me.DebounceDelay = value;

					OnPropertyChanged(nameof(DebounceDelay));
				}
			}
		}

		public EventSourceData SourceData
		{
			get
			{
				SingleEventGenerator se = taskTriggerModel.TriggerGenerator as SingleEventGenerator;

				if (se != null)
				{
					return new EventSourceData(se.EventSource, se.SelectedEvent);
				}

				// Other kinds yield empty source data rather than null.
				return new EventSourceData(null, null);
			}
			set
			{
				SingleEventGenerator se = taskTriggerModel.TriggerGenerator as SingleEventGenerator;

				if (se != null)
				{
					se.EventSource	= value.EventSource;
					se.SelectedEvent = value.Event;

					// The edit is announced as a change of SelectedTaskTrigger, not of SourceData.
					OnPropertyChanged(nameof(SelectedTaskTrigger));
				}
			}
		}

		public List<EventWatcher> Events
		{
			get
			{
				MultiEventGenerator me = taskTriggerModel.TriggerGenerator as MultiEventGenerator;

				if (me != null)
				{
					return me.Events;
				}

				// A new empty list is returned on each call, so items added to it reach no
				// generator.
				return new List<EventWatcher>();
			}
			set
			{
				MultiEventGenerator me = taskTriggerModel.TriggerGenerator as MultiEventGenerator;

				if (me != null)
				{
					me.Events = value;

					OnPropertyChanged(nameof(SelectedTaskTrigger));
				}
			}
		}

		public C.MultiEventMode MultiEventMode
		{
			get
			{
				MultiEventGenerator me = taskTriggerModel.TriggerGenerator as MultiEventGenerator;

				if (me != null)
				{
					return me.Mode;
				}

				return C.MultiEventMode.ANY_EVENT;
			}
			set
			{
				MultiEventGenerator me = taskTriggerModel.TriggerGenerator as MultiEventGenerator;

				if (me != null)
				{
					me.Mode = value;

					OnPropertyChanged(nameof(MultiEventMode));
				}
			}
		}


		public int TimerInterval
		{
			get
			{
				TimerGenerator timeGen = taskTriggerModel.TriggerGenerator as TimerGenerator;

				if (timeGen != null)
				{
					return timeGen.Interval;
				}

				return TimerGenerator.DefaultInterval;
			}
			set
			{
				TimerGenerator timeGen = taskTriggerModel.TriggerGenerator as TimerGenerator;

				// Writes are dropped unless the timer entry is selected.
				if (timeGen == null)
				{
					return;
				}

				timeGen.Interval = value;

				OnPropertyChanged(nameof(SelectedTaskTrigger));
			}
		}
		#endregion


		#region Constructor


		public TaskTriggerSelectionViewModel(TaskStartGenerator taskStartGenerator)
		{
            // Each entry copies settings from the incoming generator only when that generator is
            // of the entry's kind, and uses defaults otherwise. Edits made under one kind
            // therefore stay on that entry's own generator when the user switches kinds.
            taskTriggers = new ObservableCollection<TaskTriggerModel>
            {
                new TaskTriggerModel(null, Resources.Manual),
                new TaskTriggerModel(
                    new SingleEventGenerator()
                    {
                        EventSource = (taskStartGenerator as SingleEventGenerator)?.EventSource,
                        SelectedEvent = (taskStartGenerator as SingleEventGenerator)?.SelectedEvent
                    }, R.Event),
                new TaskTriggerModel(
                    new MultiEventGenerator()
                    {
                        Events = (taskStartGenerator as MultiEventGenerator)?.Events ?? new List<EventWatcher>(),
                        Mode = (taskStartGenerator as MultiEventGenerator)?.Mode ?? MultiEventGenerator.MultiEventMode.ANY_EVENT,
                        DebounceDelay = (taskStartGenerator as MultiEventGenerator)?.DebounceDelay ?? 20
                    }, R.MultiEvent),
                new TaskTriggerModel(
                    new TimerGenerator()
                    {
                        Interval = (taskStartGenerator as TimerGenerator)?.Interval ?? TimerGenerator.DefaultInterval
                    }, R.TimerInterval)
            };

            // Matching is by exact runtime type. A null input gives a null type and so picks
            // Manual, and a TimerGenerator input picks the timer entry. First throws if no entry
            // matches, for example when the input is a subclass of a listed generator type.
            SelectedTaskTrigger = taskTriggers.First(model => model?.TriggerGenerator?.GetType() == taskStartGenerator?.GetType());
		}

		#endregion
	}
}
