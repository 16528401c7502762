/*
 * Adds a context-menu command that opens the configuration editor for an InSight device shown by a
 * DeviceStatusMonitor node, and also registers the same class as an IObjectEditor. Visibility and
 * enabled state are decided separately: the item appears when the monitor's UID starts with a
 * configured prefix, but works only when the monitored device is an InSightDevice and the
 * environment is in Development mode.
 */
using System.Composition;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.InSight.IDE.Properties;

namespace Cognex.Designer.InSight.IDE
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ConfigureInSight), OrderSet = 1, CategorySet = "1Config")]
    [Export(typeof(IObjectEditor))]
    [Shared]
    public partial class ConfigInSightMenuItem : SingleSelectionMenuItem, IObjectEditor
    {
        protected override void ExecuteDefault(IBaseNode node)
        {
            // Any other kind of node subject makes the command do nothing.
            var statusMonitor = node.Subject as DeviceStatusMonitor;
            if (statusMonitor != null)
            {
                // The editor opens on the monitored device rather than on the monitor node, with
                // an empty path.
                this.DocumentManager.OpenEditor(statusMonitor.Device, string.Empty);
            }
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            // The item can be visible yet disabled, such as outside Development mode.
            return node.Subject is DeviceStatusMonitor && (node.Subject as DeviceStatusMonitor).Device is InSightDevice && this.ModeProvider.Mode == DevEnvMode.Development;
        }

        protected override bool GetIsVisible(IBaseNode node)
        {
            // Visibility checks only the UID prefix from settings, not the device type.
            return node.Subject is DeviceStatusMonitor && (node.Subject as DeviceStatusMonitor).UID.StartsWith(Properties.Settings.Default.InSightGIGE);
        }

        bool IObjectEditor.CanOpen(Core.IApplicationComponent subject, string path)
        {
            // Unlike GetIsEnabled, this does not check the editor mode.
            return subject is DeviceStatusMonitor && (subject as DeviceStatusMonitor).Device is InSightDevice;
        }

        void IObjectEditor.Open(Core.IApplicationComponent subject, string path)
        {
            // The subject and path are passed through unchanged.
            this.DocumentManager.OpenEditor(subject, path);
        }
    }
}
