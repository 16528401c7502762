namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;

    using Cognex.Designer.InSight.IO.Configuration;

    /// <summary>
    /// Edits the event source of a busy line on a working copy; the model and the parent line are
    /// written only when SaveSettings runs, so cancelling leaves both unchanged.
    /// </summary>
    public class BusyDetailsViewModel : ReadLedViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="BusyDetailsViewModel"/> class.</summary>
        /// <param name="model">The output model.</param>
        /// <param name="lineViewModel">The parent line view model.</param>
        /// <param name="isAdvancedView">True if Advanced View; otherwise, false.</param>
        /// <param name="eventSources">The Event Sources.</param>
        public BusyDetailsViewModel(InSightIOLineBusyDetails model, DIOLineViewModel lineViewModel, bool isAdvancedView, IEnumerable<string> eventSources)
            : base(lineViewModel)
        {
            // Set before the working copy is taken; the value is fixed for the life of the dialog.
            this.IsAdvancedView = isAdvancedView;

            // Save a reference to the output that we are editing.
            this.Model = model;

            // Create a copy of the Event Source to be edited.
            this.EventSource = model.EventSource;
            // The list is kept as given and enumerated again on each read of
            // IsEventSourceModifiable; a null list makes that property false, as does a list of
            // one, for example a single source gives a count of 1, which is not more than 1.
            this.EventSources = eventSources;
        }

        /// <summary>Gets the model.</summary>
        public InSightIOLineBusyDetails Model { get; }

        /// <summary>Gets the Event Sources.</summary>
        public IEnumerable<string> EventSources { get; }

        /// <summary>Gets or sets the Event Source.</summary>
        public string EventSource { get; set; }

        /// <summary>Gets a value indicating whether the dialog is set to Advanced View.</summary>
        public bool IsAdvancedView { get; }

        /// <summary>Gets whether the Event Source is modifiable.</summary>
        public bool IsEventSourceModifiable => this.EventSources?.Count() > 1;

        /// <inheritdoc/>
        protected override void SaveSettings()
        {
            // Update the model with the data that has been entered by the user.
            this.Model.EventSource = this.EventSource;
            // The LED configuration edited in this dialog is written back to the parent line
            // together with the event source.
            this.LineViewModel.LedConfiguration = this.LedConfiguration;
        }
    }
}
