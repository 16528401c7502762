/*
 * Names two signals to raise, an acquisition trigger or a soft-event trigger.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Constants
{
    [DataContract(Name = "NdmSignalConstants")]
    public enum NdmSignalConstants
    {
        TriggerAcquisition,
        TriggerSoftEvent
    }
}
