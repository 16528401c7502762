using System.Runtime.Serialization;

namespace Cognex.Designer.Remote.Editor
{
    /// <summary>
    /// This class represents an event arg class that is reported when the IDE mode changes
    /// </summary>
    [DataContract(Name = "ModeChangedEventArgs")]
    public class ModeChangedEventArgs
    {
        /// <summary>
        /// Gets or sets the old mode value
        /// </summary>
        [DataMember(Name = "oldMode")]
        public int OldMode { get; set; }

        /// <summary>
        /// Gets or sets the new mode value
        /// </summary>
        [DataMember(Name = "newMode")]
        public int NewMode { get; set; }
    }
}
