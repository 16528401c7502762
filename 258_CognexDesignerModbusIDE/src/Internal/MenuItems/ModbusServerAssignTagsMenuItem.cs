using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Modbus.Internal.Devices;
using System.Composition;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE;
using Cognex.ServiceLocator;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.Modbus.IDE.Internal.MenuItems
{
    /// <summary>
    /// Context menu entry for assigning tags to a Modbus server.
    /// </summary>
    [ExportContextMenuEntry(HeaderSet = "_Assign Tags", OrderSet = 1.0, CategorySet = "Assign Tags")]
    public class ModbusServerAssignTagsMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusServerAssignTagsMenuItem"/> class.
        /// </summary>
        /// <param name="modeProvider">The <see cref="IDevEnvModeProvider"/> instance for this <see cref="ModbusServerAssignTagsMenuItem"/>.</param>
        [ImportingConstructor]
        public ModbusServerAssignTagsMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for any subject that is not a
        /// DeviceStatusMonitor. InternalGetIsVisible shows the entry only for monitors whose device
        /// is a ModbusServer.
        /// </summary>
        protected override void InternalExecuteDefault(object subject)
        {
            var device = ((DeviceStatusMonitor)subject).Device as ModbusServer;
            Locator.Current.GetInstance<IDocumentManager>().OpenEditor(device, "");
        }

        /// <summary>
        /// Always enabled, so visibility alone decides whether the entry applies.
        /// </summary>
        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // The pattern match rejects null and non-monitor subjects before the device type is
            // checked.
            if (!(subject is DeviceStatusMonitor monitor))
            {
                return false;
            }
            return monitor.Device is ModbusServer;
        }
    }
}
