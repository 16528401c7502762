/*
 * Connection status codes with fixed values: idle, connecting and connected are positive, while
 * rejected, faulted, timeout and not-enabled are negative.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Enumerations
{
    [DataContract(Name = "FfpProtocolStatus")]
    public enum FfpProtocolStatus
    {
        ConnectionIdle = 4929,
        Connecting = 4930,
        Connected = 4931,
        ConnectionRejected = -2147478716,
        ConnectionFaulted = -2147478715,
        ConnectionTimeout = -2147478701,
        ProtocolNotEnabled = -2147475295
    }
}
