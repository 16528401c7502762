/*
 * Lists destination module codes for MC Protocol requests.
 */
namespace Cognex.InSight.Controls.Display.Protocols
{
    public enum SolmetorMCProtocolScannerDestinationModuleType
    {
        /// <summary>
        /// LocalStation is 1023, which is 0x3FF and lies above the 0x3D0 to 0x3E3 CPU codes below.
        /// </summary>
        LocalStation = 1023,
        ControlSystemCPU = 0x3D0,          // 976
        StandbySystemCPU = 0x3D1,          // 977
        SystemACPU = 0x3D2,                // 978
        SystemBCPU = 0x3D3,                // 979
        CPU1 = 0x3E0,                      // 992
        CPU2 = 0x3E1,                      // 993
        CPU3 = 0x3E2,                      // 994
        CPU4 = 0x3E3,                      // 995
    }
}
