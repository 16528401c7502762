namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    using System;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Wraps one EventWatcher as a row in either list of the composite event editor; IsSelected
    /// tracks the list box selection, not which list the row is in.
    /// </summary>
    public class CompositeEventEditorItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeEventEditorItemViewModel"/> class.
        /// </summary>
        /// <param name="event">The event.</param>
        public CompositeEventEditorItemViewModel(EventWatcher @event)
        {
            this.Event = @event;
        }

        /// <summary>
        /// Gets or sets the event.
        /// </summary>
        public EventWatcher Event
        {
            get
            {
                return this.Event_;
            }

            set
            {
                // Reference comparison, so assigning the same watcher raises no change
                // notification.
                if (value == this.Event_)
                {
                    return;
                }

                this.Event_ = value;
                this.OnPropertyChanged("Event");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                // Equal values return early so bindings only see real changes.
                if (this.isSelected == Convert.ToBoolean(value))
                {
                    return;
                }

                this.isSelected = Convert.ToBoolean(value);
                this.OnPropertyChanged(nameof(this.IsSelected));
            }
        }

        /// <summary>
        /// Set viewmodel content.
        /// </summary>
        /// <param name="model">Model to show.</param>
        public override void SetModel(object model)
        {
            var m = model as EventWatcher;
            if (m != null)
            {
                this.Event = m;
            }
            else
            {
                // Only an EventWatcher is accepted; null or any other type throws instead of
                // leaving the old event in place.
                throw new System.ArgumentException(nameof(m), nameof(model));
            }
        }

        /// <summary>
        /// Display string.
        /// </summary>
        /// <returns>Display string.</returns>
        public override string ToString()
        {
            // Reads Event.Event without a null check, so this throws if the row holds no event.
            return $"{this.Event.EventSource}.{this.Event.Event.EventName}";
        }

        /// <summary>
        /// The selected.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// The event.
        /// </summary>
        private EventWatcher Event_;
    }
}
