using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Configuration
{
    [DataContract(Name = "InSightIOLineSignalDetails")]
    public class InSightIOLineSignalDetails
    {
        [DataMember]
        public int PulseLengthMs { get; set; }

        /// <summary>
        /// The default pulse is 10 ms; loaded data can override it.
        /// </summary>
        public InSightIOLineSignalDetails()
        {
            // Empty constructor needed for JsonConvert.DeserializeObject method to avoid default constructor parameters assigned in this file

            PulseLengthMs = 10;
        }
    }
}
