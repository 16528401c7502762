/*
 * Two error codes whose integer values are set explicitly rather than numbered implicitly.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Enumerations
{
    [DataContract(Name = "FfpError")]
    public enum FfpError
    {
        AcquisitionDisabled = -2147483647,
        AcquisitionNotReady = -2147483646,
    }
}
