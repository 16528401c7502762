/*
 * Provides a right-click entry and an object editor as one shared MEF part; both open an editor
 * through DocumentManager. Visibility depends only on the node's UID prefix. Enabling and CanOpen
 * also require the monitored device to be an InSightDevice, and enabling further requires online
 * mode.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.InSight.Multicam.Device;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.MenuItems
{
	/// <summary>
	/// Opens the configuration editor for an InSight device
	/// </summary>
	/// <remarks>
	/// The menu item shows on right click on a device node.
	/// It opens the editor to configure the device.
	/// </remarks>
	[Shared, Export(typeof(IObjectEditor)), ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources._ConfigureInSight), CategorySet = "1Config", OrderSet = 1.0)]
    public partial class ConfigInSightMenuItem : SingleSelectionMenuItem, IObjectEditor
    {
        protected override void ExecuteDefault(IBaseNode node)
        {
            if (node.Subject is DeviceStatusMonitor deviceStatusMonitor)
            {
                // Opens the editor for the monitor's Device, not the monitor, with an empty path;
                // any other subject type does nothing.
                DocumentManager.OpenEditor(deviceStatusMonitor.Device, "");
            }
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            // A node whose UID starts with "IS:" but whose device is some other type is shown, yet
            // stays disabled.
            return node.Subject is DeviceStatusMonitor { Device: InSightDevice } && ModeProvider.Mode == DevEnvMode.Online;
        }
        protected override bool GetIsVisible(IBaseNode node)
        {
            return node.Subject is DeviceStatusMonitor deviceStatusMonitor && deviceStatusMonitor.UID.StartsWith("IS:");
        }

        bool IObjectEditor.CanOpen(IApplicationComponent subject, string? path)
        {
            // Unlike GetIsEnabled, CanOpen ignores the mode, so this route can open the editor
            // offline.
            return subject is DeviceStatusMonitor { Device: InSightDevice };
        }

        void IObjectEditor.Open(IApplicationComponent subject, string? path)
        {
            // The subject goes through unchanged, so the editor opens for the DeviceStatusMonitor
            // itself, whereas ExecuteDefault opens it for the monitor's Device.
            DocumentManager.OpenEditor(subject, path);
        }

    }
}
