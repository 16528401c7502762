/*
 * Lists three output-line actions: drive high, drive low, or toggle the current state.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Constants
{
    [DataContract(Name = "OutputLineValueConstants")]
    public enum OutputLineValueConstants
    {
        SetHigh,
        SetLow,
        Toggle
    }
}
