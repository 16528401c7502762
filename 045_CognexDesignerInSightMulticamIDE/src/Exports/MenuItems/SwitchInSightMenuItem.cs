/*
 * Adds a context-menu entry to the device explorer that switches the project's camera model for a
 * selected InSight device and then reports the result in a message box. Execution, enabling and
 * visibility each look at the node's subject and continue only when it is a status monitor
 * wrapping an InSight device.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.MenuItems
{
  using Cognex.Designer.Devices;
  using Cognex.Designer.Devices.Internal;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE.Explorer.ContextMenu;
  using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
  using Cognex.Designer.InSight.Multicam.Device;
  using Cognex.Designer.InSight.Multicam.IDE.Properties;
  using System.Composition;
  using System.Windows.Forms;

  [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SwitchCameraModel), null, CategorySet = "0Switch", OrderSet = 0d)]
  [Shared]
  public class SwitchInSightMenuItem : SingleSelectionMenuItem
  {
    protected override void ExecuteDefault(Cognex.Designer.IDE.Explorer.IBaseNode node)
    {
      DeviceStatusMonitor deviceMonitor = node.Subject as DeviceStatusMonitor;
      InSightDevice device = deviceMonitor?.Device as InSightDevice;

      // Any other node subject, or a monitor without an InSight device, makes the command do
      // nothing.
      if (device == null) return;

      device.SwitchCameraModel();

      // ProjectCameraModel is read after the switch, so the message names the newly set model.
      MessageBox.Show(string.Format(Resources.TheProjectsCameraModelHasBeenSwitchedTo0Please, device.ProjectCameraModel), Resources.CameraModel, MessageBoxButtons.OK);
    }

    protected override bool GetIsEnabled(Cognex.Designer.IDE.Explorer.IBaseNode node)
    {
      // Enabling needs online mode but does not check the connection; the connection check is done
      // only for visibility.
      return node.Subject is DeviceStatusMonitor &&
                (node.Subject as DeviceStatusMonitor)?.Device is InSightDevice &&
                this.ModeProvider.Mode == DevEnvMode.Online;
    }

    protected override bool GetIsVisible(Cognex.Designer.IDE.Explorer.IBaseNode node)
    {
      DeviceStatusMonitor deviceMonitor = node.Subject as DeviceStatusMonitor;
      InSightDevice device = deviceMonitor?.Device as InSightDevice;
      if (device == null || !device.IsConnected)
        return false;
      // The entry is hidden once the project and actual models match, so it appears only while
      // they differ.
      return device.ProjectCameraModel != device.ActualCameraModel;
    }
  }
}
