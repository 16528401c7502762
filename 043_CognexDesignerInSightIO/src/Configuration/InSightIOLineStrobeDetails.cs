/*
 * Holds a line's strobe settings: which edge controls the strobe and where it starts, as two enum
 * data members.
 */
using System.Runtime.Serialization;
using Cognex.Designer.InSight.IO.Enumerations;
using Newtonsoft.Json;

namespace Cognex.Designer.InSight.IO.Configuration
{
    [DataContract(Name = "InSightIOLineStrobeDetails")]
    public class InSightIOLineStrobeDetails
    {
        /// <summary>
        /// Without arguments both enums keep their zero values, so ControlTrigger starts as Rising
        /// unless loaded data sets it.
        /// </summary>
        [JsonConstructor]
        public InSightIOLineStrobeDetails()
        {
            // Empty constructor needed for JsonConvert.DeserializeObject method to avoid default constructor parameters assigned in this file
        }

        public InSightIOLineStrobeDetails(ControlTrigger controlTrigger, StrobeStartPosition strobeStartPosition)
        {
            ControlTrigger = controlTrigger;
            StrobeStartPosition = strobeStartPosition;
        }
        
        [DataMember]
        public ControlTrigger ControlTrigger { get; set; }

        [DataMember]
        public StrobeStartPosition StrobeStartPosition { get; set; }

    }
    
}
