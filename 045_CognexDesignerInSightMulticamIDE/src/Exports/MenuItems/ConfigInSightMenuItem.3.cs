/*
 * Adds a context-menu entry for device status monitors and exports the same object as an object
 * editor. The entry is visible for monitors whose UID starts with the MultiCam prefix, enabled
 * only when the monitor's device is an In-Sight device and the mode is Program, and opens an
 * editor on that device. As an editor it accepts the same monitors and forwards subject and path
 * to the document manager.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.MenuItems
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.InSight.Multicam.Device;
    using Cognex.Designer.InSight.Multicam.IDE.Properties;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Shared means the composition container supplies a single instance for every import.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), "_ConfigureInSight", null, OrderSet = 1, CategorySet = "1Config")]
    [System.Composition.Shared]
    [System.Composition.Export(typeof(IObjectEditor))]
    public class ConfigInSightMenuItem : SingleSelectionMenuItem, IObjectEditor
    {
        private IDocumentManager DocumentManager { get; }

        [System.Composition.ImportingConstructor]
        public ConfigInSightMenuItem(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider)
        {
            DocumentManager = documentManager;
        }

        protected override void ExecuteDefault(IBaseNode node)
        {
            var monitor = node.Subject as DeviceStatusMonitor;
            // Nodes whose subject is not a monitor are ignored.
            if (monitor == null) return;
            
            // Opens the device rather than the monitor, with an empty path.
            this.DocumentManager.OpenEditor(monitor.Device, "");
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            if (node.Subject is DeviceStatusMonitor && (node.Subject as DeviceStatusMonitor).Device is InSightDevice)
                return this.ModeProvider.Mode == DevEnvMode.Program; // Configuration in the first commit: this version's mode is Program
            return false;
        }

        protected override bool GetIsVisible(IBaseNode node)
        {
            // Visibility ignores the device type, so a MultiCam monitor with another device shows
            // the entry disabled.
            if (!(node.Subject is DeviceStatusMonitor)) return false;
            return (node.Subject as DeviceStatusMonitor).UID.StartsWith("MultiCam##");
        }

        bool IObjectEditor.CanOpen(IApplicationComponent subject, string path)
        {
            return subject is DeviceStatusMonitor && (subject as DeviceStatusMonitor).Device is InSightDevice;
        }

        void IObjectEditor.Open(IApplicationComponent subject, string path)
        {
            // Unlike the menu action, this opens the monitor subject itself.
            this.DocumentManager.OpenEditor(subject, path);
        }
    }
}
