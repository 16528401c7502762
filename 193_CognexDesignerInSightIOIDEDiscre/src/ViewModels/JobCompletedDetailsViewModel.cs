/*
 * Edits job-completed details: event source, pulse length in milliseconds and time after trigger.
 * The values are copied from the model, changed locally, and written back by the SaveSettings
 * override. The LED setting held by the base class goes to the owning line view model rather than
 * into the details model.
 */
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.InSight.IO.Configuration;

namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    public class JobCompletedDetailsViewModel : ReadLedViewModel
    {
        public JobCompletedDetailsViewModel(InSightIOLineJobCompletedDetails model, DIOLineViewModel lineViewModel, 
                                            bool isAdvancedView, IEnumerable<string> eventSources) : base(lineViewModel)
        {
            // False means the view hides advanced settings; the line view model passes the inverse
            // of its spreadsheet-view flag.
            IsAdvancedView = isAdvancedView;
            Model = model;
            
            EventSource = model.EventSource;
            PulseLength = model.PulseLengthMs;
            TimeAfterTrigger = model.TimeAfterTriggerMs;
            EventSources = eventSources;
        }

        public InSightIOLineJobCompletedDetails Model { get; }

        public IEnumerable<string> EventSources { get; }

        public string EventSource { get; set; }

        public int PulseLength { get; set; } 

        public int TimeAfterTrigger { get; set; }

        public bool IsAdvancedView { get; }

        /// <summary>
        /// False for a null list or a list with at most one source, because a lifted comparison
        /// with null is false. Each read enumerates the sequence again, which may re-query the
        /// register.
        /// </summary>
        public bool IsEventSourceModifiable => EventSources?.Count() > 1;

        protected override void SaveSettings()
        {
            Model.EventSource = EventSource;
            Model.PulseLengthMs = PulseLength;
            Model.TimeAfterTriggerMs = TimeAfterTrigger;

            // The LED configuration belongs to the line, so it is pushed there instead of into
            // Model.
            LineViewModel.LedConfiguration = LedConfiguration;
        }
    }
}
