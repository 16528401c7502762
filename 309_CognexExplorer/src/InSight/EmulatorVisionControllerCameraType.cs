/*
 * Lists emulated camera models; NoSelection is zero, the default.
 */
using Cognex.Explorer;

namespace Cognex.Explorer.InSight
{
    public enum EmulatorVisionControllerCameraType
    {
        NoSelection,
        cic300,
        cic2000,
        cic4000,
        cic5000,
        cic5000r,
    }
}
