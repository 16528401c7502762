/*
 * Context menu entry for a single selected explorer node that aligns the project's camera model
 * with the connected camera. It is visible only for a connected InSightDevice whose project model
 * differs from its actual model. It is enabled only for an InSightDevice while the environment is
 * in Editing mode. Running it switches the model and reports the new project model in a message
 * box.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.MenuItems
{
	using System.Composition;
	using System.Windows.Forms;
	using Editor.Modes;
	using Properties;

	using Cognex.Designer.IDE;
	using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Explorer.ContextMenu;
	using Cognex.Designer.Devices.Internal; // Devices.Internal would name Cognex.Designer.InSight.Devices, which has no Internal
	using InSight.Multicam.Device;

	/// <summary>
	/// Shared gives a single instance; CategorySet "0Switch" with OrderSet 0 decides where the
	/// entry sits in the context menu.
	/// </summary>
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources._SwitchCameraModel), CategorySet = "0Switch", OrderSet = 0)]
	public class SwitchInSightMenuItem : SingleSelectionMenuItem
	{
		[ImportingConstructor]
		public SwitchInSightMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		protected override void ExecuteDefault(IBaseNode node)
		{
			if (node.Subject is DeviceStatusMonitor node2 && node2.Device is InSightDevice device)
			{
				device.SwitchCameraModel();
				// ProjectCameraModel is read after the switch, so the message names the model the
				// project now uses.
				MessageBox.Show(string.Format(Properties.Resources.TheProjectsCameraModelHasBeenSwitchedTo0Please, device.ProjectCameraModel), Properties.Resources.CameraModel, MessageBoxButtons.OK);
			}
		}

		protected override bool GetIsEnabled(IBaseNode node)
		{
			if (!(node.Subject is DeviceStatusMonitor deviceStatusMonitor) || !(deviceStatusMonitor.Device is InSightDevice))
			{
				return false;
			}

			// Connection state is not checked here, because GetIsVisible already hides the entry
			// for a disconnected device.
			return ModeProvider.Mode == DevEnvMode.Editing;
		}

		protected override bool GetIsVisible(IBaseNode node)
		{
			bool result = false;
			if (node.Subject is DeviceStatusMonitor node2 && node2.Device is InSightDevice inSightDevice && inSightDevice.IsConnected)
			{
				// The entry shows only when the models differ, so it stays hidden once a switch
				// has made them equal.
				result = inSightDevice.ProjectCameraModel != inSightDevice.ActualCameraModel;
			}

			return result;
		}
	}
}
