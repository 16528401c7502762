/*
 * Adds a context-menu command that calls SwitchCameraModel on a node's InSight device and then
 * reports the resulting project camera model in a message box. The item is visible only while the
 * device is connected and its project camera model differs from the actual one. It is enabled only
 * in Development mode.
 */
using System.Composition;
using System.Windows.Forms;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.InSight.IDE.Properties;

namespace Cognex.Designer.InSight.IDE
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources;
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SwitchCameraModel), OrderSet = 0, CategorySet = "0Switch")]
    public class SwitchInSightMenuItem : SingleSelectionMenuItem
    {
        protected override void ExecuteDefault(IBaseNode node)
        {
            // Any other kind of node subject makes the command do nothing.
            DeviceStatusMonitor statusMonitor = node.Subject as DeviceStatusMonitor;
            if (statusMonitor != null)
            {
                var device = statusMonitor.Device as InSightDevice;
                if (device != null)
                {
                    device.SwitchCameraModel();
                    // ProjectCameraModel is read after the switch, so the message shows the new
                    // value in the {0} slot.
                    MessageBox.Show(
                    string.Format(
                    Resources.TheProjectsCameraModelHasBeenSwitchedTo0Please,
                    device.ProjectCameraModel),
                    Resources.CameraModel,
                    MessageBoxButtons.OK);
                }
            }
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            return node.Subject is DeviceStatusMonitor && (node.Subject as DeviceStatusMonitor).Device is InSightDevice && this.ModeProvider.Mode == DevEnvMode.Development;
        }

        protected override bool GetIsVisible(IBaseNode node)
        {
            bool result = false;
            // The null-conditional chain yields null for a non-monitor subject or a non-InSight
            // device, so both cases leave the item hidden.
            var device = (node.Subject as DeviceStatusMonitor)?.Device as InSightDevice;
            if ((device != null) && device.IsConnected)
            {
                // The cast makes this a string value comparison. For example, a project model "A"
                // with an actual model "B" shows the item, while matching models hide it.
                result = device.ProjectCameraModel != (string)device.ActualCameraModel;
            }

            return result;
        }
    }
}
