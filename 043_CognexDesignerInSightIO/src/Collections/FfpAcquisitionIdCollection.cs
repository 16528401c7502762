/*
 * Data contract holding one integer acquisition id per camera, cam0 to cam3; the Name argument
 * fixes the contract name used in serialized data.
 */
using Cognex.Designer.Core;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Collections
{
    [DataContract(Name = "FfpAcquisitionIdCollection")]
    public class FfpAcquisitionIdCollection
    {
        [DataMember] public int cam0 { get; set; }
        [DataMember] public int cam1 { get; set; }
        [DataMember] public int cam2 { get; set; }
        [DataMember] public int cam3 { get; set; }
    }

}
