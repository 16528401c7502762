/*
 * Names line transitions: any edge, high-to-low, or low-to-high, numbered from zero.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO
{
    [DataContract(Name = "LineTransitionConstants")]
    public enum LineTransitionConstants
    {
        Any,
        HighToLow,
        LowToHigh
    }
}
