/*
 * Offers an explorer context-menu entry for one selected node that calls SwitchCameraModel on an
 * In-Sight device and then shows the project's camera model in a message box. The entry is shown
 * only for a connected InSightDevice, reached through the node's DeviceStatusMonitor subject,
 * whose project and actual camera models differ; it is enabled only in configuration mode.
 */
namespace Cognex.Designer.InSight.IDE {
    using System.Windows.Forms;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.InSight.IDE.Properties;
    using System.Diagnostics.CodeAnalysis;
    using System.Composition;
	
	[Shared]
    [ExportContextMenuEntry(typeof(Resources), "_SwitchCameraModel", CategorySet = "0Switch", OrderSet = 0)]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The menu items are disposed by their registering service in the host.")]
    public class SwitchInSightMenuItem : Cognex.Designer.IDE.Explorer.Internal.MenuItems.SingleSelectionMenuItem {
        /// <summary>
        /// Any node whose subject or device has the wrong type makes this return without doing
        /// anything.
        /// </summary>
        protected override void ExecuteDefault(IBaseNode node) {
            var monitor = node.Subject as Cognex.Designer.Devices.Internal.DeviceStatusMonitor;
            if (monitor == null)
                return;

            var device = monitor.Device as InSightDevice;
            if (device == null)
                return;

            device.SwitchCameraModel();
            // This runs after the switch, so the message reports the ProjectCameraModel value that
            // the switch left behind.
            MessageBox.Show(string.Format(Resources.TheProjectsCameraModelHasBeenSwitchedTo0Please, device.ProjectCameraModel), Resources.CameraModel, MessageBoxButtons.OK);
        }

        /// <summary>
        /// This does not check the connection or the two models; visibility covers those cases.
        /// </summary>
        protected override bool GetIsEnabled(IBaseNode node) {
            return
                node.Subject is Cognex.Designer.Devices.Internal.DeviceStatusMonitor
                && (node.Subject as Cognex.Designer.Devices.Internal.DeviceStatusMonitor).Device is InSightDevice
                && ((IDevEnvModeProvider)ModeProvider).Mode == DevEnvMode.Configuration;
        }

        protected override bool GetIsVisible(IBaseNode node) {
            var monitor = node.Subject as Cognex.Designer.Devices.Internal.DeviceStatusMonitor;
            if (monitor == null)
                return false;

            var device = monitor.Device as InSightDevice;
            if (device == null)
                return false;

            if (!device.IsConnected)
                return false;

            // A device whose two models are equal hides the entry, since there is nothing to
            // switch.
            return device.ProjectCameraModel != device.ActualCameraModel;
        }
    }
}
