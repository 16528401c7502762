/*
 * Gives a trigger picker one choice per kind of task start (manual, single event, multiple events,
 * timer, continuous) and exposes the selected choice's settings as bindable properties. The
 * constructor builds all five entries, seeds the one matching the passed generator with its
 * settings, and selects it. Every derived property reads the generator held by
 * SelectedTaskTrigger. Each entry keeps its own generator object, so edits made while one kind is
 * selected stay on that entry when the user switches away and back.
 */
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class TaskTriggerSelectionViewModel : ViewModelBase
    {
        /// <summary>
        /// After construction this always refers to one of the entries in taskTriggers.
        /// </summary>
        private TaskTriggerModel selectedTaskTrigger;
        private readonly ObservableCollection<TaskTriggerModel> taskTriggers;

        public ObservableCollection<TaskTriggerModel> TaskTriggers
        {
            get
            {
                return taskTriggers;
            }
        }

        public TaskTriggerModel SelectedTaskTrigger
        {
            get
            {
                return selectedTaskTrigger;
            }
            set
            {
                // Each property below is computed from the selected entry's generator, so all of
                // them are re-announced whenever the selection changes.
                selectedTaskTrigger = value;

                OnPropertyChanged(nameof(IsManualTaskTrigger));
                OnPropertyChanged(nameof(IsEventTaskTrigger));
                OnPropertyChanged(nameof(IsMultiEventTaskTrigger));
                OnPropertyChanged(nameof(IsTimerTaskTrigger));
                OnPropertyChanged(nameof(IsContinuousTaskTrigger));
                OnPropertyChanged(nameof(SourceData));
                OnPropertyChanged(nameof(TimerInterval));
                OnPropertyChanged(nameof(SelectedTaskTrigger));
            }
        }

        /// <summary>
        /// The manual choice is represented by an entry whose generator is null. This and the other
        /// type checks read SelectedTaskTrigger without a null check, so a selection must exist
        /// first; the constructor sets one.
        /// </summary>
        public bool IsManualTaskTrigger
        {
            get
            {
                return SelectedTaskTrigger.TriggerGenerator == null;
            }
        }

        public bool IsEventTaskTrigger
        {
            get
            {
                return (SelectedTaskTrigger.TriggerGenerator is SingleEventGenerator);
            }
        }

        public bool IsMultiEventTaskTrigger
        {
            get
            {
                return (SelectedTaskTrigger.TriggerGenerator is MultiEventGenerator);
            }
        }

        public bool IsTimerTaskTrigger
        {
            get
            {
                return (SelectedTaskTrigger.TriggerGenerator is TimerGenerator);
            }
        }

        public bool IsContinuousTaskTrigger
        {
            get
            {
                return (SelectedTaskTrigger.TriggerGenerator is ContinuousEventGenerator);
            }
        }

        public Cognex.Designer.IDE.Controls.Internal.EventSourceSelector.EventSourceData SourceData
        {
            get
            {
                SingleEventGenerator singleEventGenerator = SelectedTaskTrigger.TriggerGenerator as SingleEventGenerator;
                // Builds a new EventSourceData on every read; when the selection is not a
                // single-event trigger it returns an empty source and event pair.
                return (singleEventGenerator != null) ? new Cognex.Designer.IDE.Controls.Internal.EventSourceSelector.EventSourceData(singleEventGenerator.EventSource, singleEventGenerator.SelectedEvent) : new Cognex.Designer.IDE.Controls.Internal.EventSourceSelector.EventSourceData(null, null);
            }
            set
            {
                // Writes are dropped unless the event trigger is selected. Raising
                // SelectedTaskTrigger lets bindings on the selected model refresh after its
                // generator changed.
                SingleEventGenerator singleEventGenerator = SelectedTaskTrigger.TriggerGenerator as SingleEventGenerator;
                if (singleEventGenerator != null)
                {
                    singleEventGenerator.EventSource = value.EventSource;
                    singleEventGenerator.SelectedEvent = value.Event;

                    OnPropertyChanged(nameof(SelectedTaskTrigger));
                }
            }
        }

        public List<EventWatcher> Events
        {
            get
            {
                MultiEventGenerator multiEventGenerator = SelectedTaskTrigger.TriggerGenerator as MultiEventGenerator;
                // Falls back to a fresh empty list for non-multi-event selections, so edits to
                // that list do not reach any generator.
                return (multiEventGenerator != null) ? multiEventGenerator.Events : new List<EventWatcher>();
            }
            set
            {
                MultiEventGenerator multiEventGenerator = SelectedTaskTrigger.TriggerGenerator as MultiEventGenerator;
                if (multiEventGenerator != null)
                {
                    multiEventGenerator.Events = value;
                    OnPropertyChanged(nameof(SelectedTaskTrigger));
                }
            }
        }

        public int TimerInterval
        {
            get
            {
                TimerGenerator timerGenerator = SelectedTaskTrigger.TriggerGenerator as TimerGenerator;

                // Non-timer selections report TimerGenerator.DefaultInterval rather than a stored
                // value, and the setter below ignores writes for them.
                return (timerGenerator == null) ? TimerGenerator.DefaultInterval : timerGenerator.Interval;
            }
            set
            {
                TimerGenerator timerGenerator = SelectedTaskTrigger.TriggerGenerator as TimerGenerator;
                if (timerGenerator != null)
                {
                    timerGenerator.Interval = value;
                    OnPropertyChanged(nameof(SelectedTaskTrigger));
                }
            }
        }

        /// <summary>
        /// The passed generator may be null, meaning a manual start.
        /// </summary>
        public TaskTriggerSelectionViewModel(TaskStartGenerator taskStartGenerator)
        {
            // Order here is the order the choices appear in the bound collection.
            taskTriggers = new ObservableCollection<TaskTriggerModel>
            {
                new TaskTriggerModel(null, Resources.Manual),
                new TaskTriggerModel(new SingleEventGenerator
                {
                    EventSource = (taskStartGenerator as SingleEventGenerator)?.EventSource,
                    SelectedEvent = (taskStartGenerator as SingleEventGenerator)?.SelectedEvent
                }, Resources.Event),
                new TaskTriggerModel(new MultiEventGenerator { Events = (taskStartGenerator as MultiEventGenerator)?.Events ?? new List<EventWatcher>()}, Resources.MultiEvent),
                new TaskTriggerModel(new TimerGenerator { Interval = ((taskStartGenerator as TimerGenerator) == null) ? TimerGenerator.DefaultInterval : ((TimerGenerator)taskStartGenerator).Interval}, Resources.TimerInterval),
                new TaskTriggerModel(taskStartGenerator is ContinuousEventGenerator ? taskStartGenerator : new ContinuousEventGenerator(), Resources.Continuous),
            };

            // Matches on exact runtime type. A null generator gives null == null and selects
            // Manual; a TimerGenerator selects the timer entry. A type that equals none of the
            // five, such as a subclass, leaves First with no match, and it throws
            // InvalidOperationException.
            SelectedTaskTrigger = taskTriggers.First(model => model != null && model.TriggerGenerator?.GetType() == taskStartGenerator?.GetType());
        }
    }
}
