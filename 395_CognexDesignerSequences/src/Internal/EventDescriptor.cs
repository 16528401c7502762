using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Defines a design-time descriptor for events.
    /// </summary>
    [DataContract(Name = "EventDescriptor")]
    public struct EventDescriptor
    {
        /// <summary>
        /// As a struct, a default instance has both Source and Name null, and every copy is
        /// independent.
        /// </summary>
        private string _source;
        private string _eventName;

        /// <summary>
        /// Gets or sets a source of the event.
        /// </summary>
        [DataMember]
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// Gets or sets a name of the event.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _eventName; }
            set { _eventName = value; }
        }
    }
}
