/*
 * A shared context-menu entry for device status monitors. It is visible only when the monitored
 * device implements IConfigurablePrecisionIODevice. When run, it hands that device to an
 * optionally imported IDiscreteIOSettingsControlProvider if one exists. Otherwise it asks the
 * document manager to open an editor for the device with an empty path.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    [ExportContextMenuEntry(typeof(Resources), "_PrecisionIOConfiguration", null, OrderSet = 1d, CategorySet = "2PrecisionIO")]
    [Shared]
    public class PrecisionIOMenuItem : SingleSubjectMenuItem
    {
        private readonly IDocumentManager documentManager;
        /// <summary>
        /// This stays null when no provider is exported, because the import allows a default.
        /// </summary>
        private readonly IDiscreteIOSettingsControlProvider discreteIOSettingsControlProvider;

        [ImportingConstructor]
        public PrecisionIOMenuItem(IDocumentManager documentManager, IDevEnvModeProvider modeProvider, [Import(AllowDefault = true)] IDiscreteIOSettingsControlProvider discreteIOSettingsControlProvider = null) : base(modeProvider)
        {
            this.discreteIOSettingsControlProvider = discreteIOSettingsControlProvider;
            this.documentManager = documentManager;
        }

        /// <summary>
        /// The subject is cast with "as", so a subject of another type gives null here.
        /// </summary>
        protected override void InternalExecuteDefault(object subject)
        {
            var dmSubject = subject as DeviceStatusMonitor;
            var device = dmSubject.Device as IConfigurablePrecisionIODevice;

            if (discreteIOSettingsControlProvider != null)
            {
                this.discreteIOSettingsControlProvider.ShowDiscreteIOSettingsControl(device);
            }
            else
            {
                // no custom provider declared, manage editor window on our own
                documentManager.OpenEditor(device, "");
            }
        }

        /// <summary>
        /// Returns true only for a DeviceStatusMonitor whose Device implements
        /// IConfigurablePrecisionIODevice. Any other subject, including null, returns false.
        /// </summary>
        protected override bool InternalGetIsVisible(object subject)
        {
            if (subject is DeviceStatusMonitor dmSubject)
            {
                if (dmSubject.Device is IConfigurablePrecisionIODevice)
                    return true;
            }

            return false;
        }
    }
}
