/*
 * Holds an event ID and its display name, raising property-change notifications only when a value
 * actually differs; ToString returns the name.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
    using Cognex.Designer.Core.ObjectModel;

    public class PrioEventID : NotifyObject
    {
        private string eventId;
        private string eventName;

        /// <summary>
        /// Subclass hook, called after the new ID is stored but before the ID change notification
        /// is raised.
        /// </summary>
        protected virtual void OnEventIDChanged()
        {
        }

        public override string ToString()
        {
            return this.EventName;
        }

        public string EventID
        {
            get
            {
                return this.eventId;
            }
            set
            {
if (eventId != value)
							{
this.eventId = value;
this.OnEventIDChanged();
this.OnPropertyChanged(() => this.EventID);
}
            }
        }

        public string EventName
        {
            get
            {
                return this.eventName;
            }
            // The setter is internal, so other assemblies can read the name but not set it.
            internal set
            {
if (eventName != value)
							{
this.eventName = value;
this.OnPropertyChanged(() => this.EventName);
}
            }
        }
    }
}
