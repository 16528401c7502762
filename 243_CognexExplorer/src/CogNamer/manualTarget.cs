using System.Runtime.Serialization;

namespace Cognex.Explorer.CogNamer
{
    /// <summary>
    /// Only members marked DataMember are serialized, so Address is the only value stored.
    /// </summary>
    [DataContract]
    public class ManualTarget : IManualTarget
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManualTarget"/> class.
        /// </summary>
        public ManualTarget()
        {
        }


        /// <summary>
        /// Gets or sets the hardware address.
        /// </summary>
        /// <value>The address.</value>
        [DataMember]
        public string Address { get; set; }
    }
}
