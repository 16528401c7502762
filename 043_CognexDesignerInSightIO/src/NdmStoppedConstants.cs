/*
 * Single-member enum; its only value, None, has the value zero.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO
{
    [DataContract(Name = "NdmStoppedConstants")]
    public enum NdmStoppedConstants
    {
        None
    }
}
