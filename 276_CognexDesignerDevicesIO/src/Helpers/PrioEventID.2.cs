namespace Cognex.Designer.Devices.IO.Helpers
{
    using Cognex.Designer.Core.ObjectModel;
    using System.Linq.Expressions;

    /// <summary>
    /// Identifies an IO event.
    /// </summary>
    public class PrioEventID : NotifyObject
    {
        /// <summary> The IO event ID. </summary>
        private string _eventID;

        /// <summary>
        /// Name of the IO event
        /// </summary>
        private string _eventName;

        /// <summary>
        /// Creates a string from the event.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // May return null when no name has been set.
            return this.EventName;
        }

        /// <summary>
        /// Gets or sets the name of the IO event
        /// </summary>
        /// <value>
        /// The name of the IO event.
        /// </value>
        public string EventName
        {
            get
            {
                return _eventName;
            }

            // Only this assembly may rename an event.
            internal set
            {
                // Same name raises no change notification.
                if(_eventName == value)
                {
                    return;
                }
                _eventName = value;

                    OnPropertyChanged(() => this.EventName);
            }
        }

        /// <summary>
        /// Gets or sets the IO event ID.
        /// </summary>
        /// <value>
        /// The IO event ID.
        /// </value>
        public string EventID
        {
            get
            {
                return this._eventID;
            }

            set
            {
                // Ordinal string comparison; setting the same ID raises nothing.
                if (this._eventID != value)
                {
                    this._eventID = value;

                    // Runs the derived hook before the property change is raised, so listeners see
                    // any state the hook updates.
                    this.OnEventIDChanged();

                    this.OnPropertyChanged(() => this.EventID);
                }
            }
        }

        /// <summary>
        /// Override to react to a new ID; the base does nothing.
        /// </summary>
        protected virtual void OnEventIDChanged()
        {
        }
    }
}
