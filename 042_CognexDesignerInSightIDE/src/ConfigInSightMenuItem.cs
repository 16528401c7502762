/*
 * Adds an explorer context-menu entry and an object editor that open a document editor for InSight
 * devices shown as device status monitor nodes. The entry is visible when the monitor's UID starts
 * with "InSightDevice", and enabled only in Program mode when the monitor wraps an InSightDevice.
 * Running it opens the editor on the wrapped device, while the IObjectEditor path opens it on the
 * monitor itself with the given path.
 */
using System.Composition;


using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.InSight.Multicam.Device;

namespace Cognex.Designer.InSight.IDE
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IObjectEditor))]
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ConfigureInSight), CategorySet = "1Config", OrderSet = 1)]
    public class ConfigInSightMenuItem : SingleSelectionMenuItem, IObjectEditor
    {
        /// <summary>
        /// The injected document manager serves both the menu command and the IObjectEditor path.
        /// </summary>
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public ConfigInSightMenuItem(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider)
        {
            _documentManager = documentManager;
        }

        /// <summary>
        /// Nodes whose subject isn't a DeviceStatusMonitor do nothing, and an empty path is passed.
        /// </summary>
        protected override void ExecuteDefault(IBaseNode node)
        {
            if (node.Subject is DeviceStatusMonitor statusMonitor)
            {
                _documentManager.OpenEditor(statusMonitor.Device, "");
            }
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            return node.Subject is DeviceStatusMonitor &&
                (node.Subject as DeviceStatusMonitor).Device is InSightDevice &&
                ModeProvider.Mode == DevEnvMode.Program; // Configuration in the first commit: this version's mode is Program
        }

        /// <summary>
        /// Only the UID text is tested here, so the item can show yet stay disabled, for example
        /// outside Program mode.
        /// </summary>
        protected override bool GetIsVisible(IBaseNode node)
        {
            return node.Subject is DeviceStatusMonitor &&
                   (node.Subject as DeviceStatusMonitor).UID.StartsWith(nameof(InSightDevice));
        }

        #region IObjectEditor
        /// <summary>
        /// This check doesn't look at the mode or the path.
        /// </summary>
        bool IObjectEditor.CanOpen(IApplicationComponent subject, string path)
        {
            return subject is DeviceStatusMonitor && (subject as DeviceStatusMonitor).Device is InSightDevice;
        }

        /// <summary>
        /// The subject is passed as given, not its Device.
        /// </summary>
        void IObjectEditor.Open(IApplicationComponent subject, string path)
        {
            _documentManager.OpenEditor(subject, path);
        }
        #endregion
    }
}
