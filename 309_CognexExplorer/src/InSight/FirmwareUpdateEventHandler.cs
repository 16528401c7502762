using System.ServiceProcess;
using System.Windows.Forms;

namespace Cognex.Explorer.InSight
{
    /// <summary>
    /// Handler for events raised during the firmware update process.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    internal delegate void FirmwareUpdateEventHandler(object sender, FirmwareUpdateEventArgs e);
}
