/*
 * Turns a VisionPro NDM connection status into a single flag.
 */
using Cognex.VisionPro.Comm;
using Cognex.Designer.Devices.IO;

namespace Cognex.Designer.VisionPro.CommCard.Helpers
{
    internal static class CogNdmConnectionStatusConstantsExtensions
    {
        internal static bool MapToBool(this CogNdmConnectionStatusConstants status)
        {
            // The enum is compared by its raw integer value: exactly three values give true, and
            // every other value gives false.
            switch ((int)status)
            {
                case 4931:
                case 4934:
                case 4935:
                    return true;
                default:
                    return false;
            }
        }
    }
}
