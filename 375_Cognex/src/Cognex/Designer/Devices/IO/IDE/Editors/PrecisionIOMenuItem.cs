/*
 * Adds a context-menu entry for device status monitors whose device is an
 * IConfigurablePrecisionIODevice. Running the entry opens that device in the document manager with
 * an empty key. PrecisionIODocumentProvider accepts only a blank key, so it handles that request.
 */
using System.Composition;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    using Resources = Cognex.Designer.Devices.IO.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// The entry's label comes from the Resources alias above. OrderSet and CategorySet place it
    /// within the context menu.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._PrecisionIOConfiguration), null, OrderSet = 1, CategorySet = "2PrecisionIO")]
    [Shared]
    public class PrecisionIOMenuItem : SingleSubjectMenuItem
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public PrecisionIOMenuItem(IDocumentManager documentManager, IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            _documentManager = documentManager;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            // Uses the same subject and device checks as InternalGetIsVisible, which shows the
            // entry only when both hold.
            var device = (subject as DeviceStatusMonitor).Device as IConfigurablePrecisionIODevice;
            // The empty key is what PrecisionIODocumentProvider.CanOpen requires, since it accepts
            // only null, empty or whitespace keys.
            _documentManager.OpenEditor(device, string.Empty);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is DeviceStatusMonitor deviceStatusMonitor && deviceStatusMonitor.Device is IConfigurablePrecisionIODevice;
        }
    }
}
