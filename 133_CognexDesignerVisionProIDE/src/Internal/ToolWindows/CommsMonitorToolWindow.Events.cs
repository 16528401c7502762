/*
 * Attaches and detaches this tool window's handlers on the comms controller and the update timer.
 * Each method skips its work when its field is null. The property setters call the unhook method
 * before replacing a field and the hook method after it, so handlers follow the current object.
 */
using Cognex.Designer.Devices.Internal.Control;

namespace Cognex.Designer.VisionPro.IDE.Internal.ToolWindows
{   
    partial class CommsMonitorToolWindow
    {        
        private void HookCommsControllerEvents()
        {
            if (commsController != null)
            {
                commsController.CommsEnabled += OnCommsTagControllerCommsEnabled;
                commsController.CommsDisabled += OnCommsTagControllerCommsDisabled;
            }
        }

        private void UnhookCommsControllerEvents()
        {
            // Removing handlers from the outgoing controller stops a replaced controller from
            // still calling into this window when comms toggle.
            if (commsController != null)
            {
                commsController.CommsEnabled -= OnCommsTagControllerCommsEnabled;
                commsController.CommsDisabled -= OnCommsTagControllerCommsDisabled;
            }
        }

        private void HookUpdateTimerEvents()
        {
            if (updateTimer != null)
            {
                updateTimer.Tick += OnUpdateTimerTick;
            }
        }

        private void UnhookUpdateTimerEvents()
        {
            if (updateTimer != null)
            {
                updateTimer.Tick -= OnUpdateTimerTick;
            }
        }
    }
}
