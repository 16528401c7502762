/*
 * Adds an explorer context-menu entry that switches an In-Sight device's project camera model. The
 * entry is shown only for a connected device whose project camera model differs from its actual
 * camera model. It is enabled only in Design mode, for a node whose subject is a
 * DeviceStatusMonitor wrapping an InSightDevice. Running it calls SwitchCameraModel and then
 * reports the resulting project model in a message box.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.InSight.Multicam.Device;
using System.Composition;
using System.Windows.Forms;

namespace Cognex.Designer.InSight.IDE
{
    /// <summary>
    /// Menu item for switching the project camera model
    /// </summary>
    [ExportContextMenuEntry(typeof(Properties.Resources), "_SwitchCameraModel", null,
        OrderSet = 0d,
        CategorySet = "0Switch")]
    [Shared]
    public class SwitchInSightMenuItem : SingleSelectionMenuItem
    {
        #region .ctor

        /// <summary>
        /// Creates a new instance of the <see cref="SwitchInSightMenuItem"/> class.
        /// </summary>
        /// <param name="modeProvider"></param>
        [ImportingConstructor]
        public SwitchInSightMenuItem(IDevEnvModeProvider modeProvider) :
            base(modeProvider)
        { }

        #endregion

        #region Overriden Members

        /// <summary>
        /// Execute the action associated with the item.
        /// </summary>
        /// <param name="node"></param>
        protected override void ExecuteDefault(IBaseNode node)
        {
            
            // Nodes whose subject is not a monitor for an InSightDevice fall through silently,
            // with no switch and no message.
            if (node.Subject is DeviceStatusMonitor monitor &&
                monitor.Device is InSightDevice device)
            {
                device.SwitchCameraModel();
                // ProjectCameraModel is read after SwitchCameraModel returns, so the message names
                // whatever model the switch left in place.
                MessageBox.Show(string.Format(Properties.Resources.TheProjectsCameraModelHasBeenSwitchedTo0Please, device.ProjectCameraModel), 
                    Properties.Resources.CameraModel, MessageBoxButtons.OK);
            }
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            // Enabling checks neither the connection nor a model mismatch; GetIsVisible applies
            // those conditions.
            return node.Subject is DeviceStatusMonitor &&
                   (node.Subject as DeviceStatusMonitor).Device is InSightDevice &&
                   ModeProvider.Mode == DevEnvMode.Design;
        }

        protected override bool GetIsVisible(IBaseNode node)
        {
            // Starts false, so a non-monitor subject, a non-InSight device or a disconnected
            // device keeps the entry hidden.
            bool isVisible = false;
            if (node.Subject is DeviceStatusMonitor monitor &&
                monitor.Device is InSightDevice device && 
                device.IsConnected)
            {
                // When the project and actual camera models are equal, the entry stays hidden
                // because there is nothing to switch.
                isVisible = device.ProjectCameraModel != device.ActualCameraModel;                
            }
            return isVisible;
        }
        #endregion
    }
}
