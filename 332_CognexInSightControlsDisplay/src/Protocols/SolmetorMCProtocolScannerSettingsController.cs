// Written for this project: no part holds SolmetorMCProtocolScannerSettingsController. Only the member the
// display's list-item extensions call is here: the text shown for a controller type.
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Protocols
{
    public static partial class SolmetorMCProtocolScannerSettingsController
    {
        /// <summary>
        /// The text shown for a controller type in the controller type lists.
        /// </summary>
        public static string GetControllerTypeString(SolmetorMCProtocolScannerControllerType type)
        {
            switch (type)
            {
                case SolmetorMCProtocolScannerControllerType.IQRQLSeries: return InSightDisplay.IQRQLSeries;
                case SolmetorMCProtocolScannerControllerType.IQFSeries: return InSightDisplay.IQFSeries;
                case SolmetorMCProtocolScannerControllerType.FXSeries: return InSightDisplay.FXSeries;
                case SolmetorMCProtocolScannerControllerType.CR800DSeries: return InSightDisplay.CR800DSeries;
                default: return InSightDisplay.Unknown;
            }
        }
    }
}
