/*
 * Pairs an I/O configuration with a debounce duration as one data contract. The constructor sets
 * both values, and both are serialized members.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Configuration
{
    [DataContract(Name = "IoConfiguration")]
    public class IoConfiguration
    {
        public IoConfiguration(InSightIOConfiguration inSightIOConfiguration, double debounceDuration)
        {
            InSightIOConfiguration = inSightIOConfiguration;
            DebounceDuration = debounceDuration;
        }

        [DataMember]
        public InSightIOConfiguration InSightIOConfiguration { get; set; }

        [DataMember]
        public double DebounceDuration { get; set; }
    }
}
