using System.ServiceProcess;
using System.Windows.Forms;

namespace Cognex.Explorer.InSight
{
    /// <summary>
    ///  This is an enum indicating the events in the update process.
    /// </summary>
    internal enum FirmwareUpdateEventStatus
    {
        /// <summary>
        /// Failures are negative and success is zero, so callers can test status &lt; 0 for any
        /// failure.
        /// </summary>
        FupKeyRequired = -2,
        Error = -1,
        Ok = 0
    }
}
