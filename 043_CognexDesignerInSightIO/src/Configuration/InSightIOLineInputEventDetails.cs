/*
 * Holds, for an input event line, the edge that fires the event: rising, falling or both.
 */
using System.Runtime.Serialization;
using Cognex.Designer.InSight.IO.Enumerations;

namespace Cognex.Designer.InSight.IO.Configuration
{
    [DataContract(Name = "InSightIOLineInputEventDetails")]
    public class InSightIOLineInputEventDetails
    {
        [DataMember]
        public EdgeType EdgeType { get; set; }
    }
}
