// Names of the input tags that the cameras of this part publish beside their images.
namespace Cognex.Designer.VisionPro.Internal.Common
{
    internal static class InputTagConstants
    {
        /// <summary>The time from the trigger to the start of the acquisition.</summary>
        public const string TriggerLatency = "TriggerLatency";
    }
}
