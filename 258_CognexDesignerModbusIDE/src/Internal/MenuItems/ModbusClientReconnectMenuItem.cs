/*
 * Context-menu entry that lets the user change a Modbus client's connection. It is shown only for
 * a DeviceStatusMonitor whose Device is a ModbusClient, and it is always enabled once shown.
 * Executing it opens a ModbusTcpReconnectWindow for the client. On OK it applies the entered
 * server address, port and additional setting through UpdateConnectionProperties.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.MenuItems
{
    using System.Composition;

    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Modbus.IDE.Internal.Documents;
    using Cognex.Designer.Modbus.Internal.Devices;

    [ExportContextMenuEntry(HeaderSet = "_Reconnect", OrderSet = 1, CategorySet = "0New")]
    [Shared]
    public class ModbusClientReconnectMenuItem : SingleSubjectMenuItem
    {
        #region Public Constructors and Destructors

        [ImportingConstructor]
        public ModbusClientReconnectMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }
        #endregion

        #region Public Methods and Operators
        protected override void InternalExecuteDefault(object subject)
        {
            // The direct cast relies on InternalGetIsVisible having shown the entry only for a
            // DeviceStatusMonitor wrapping a ModbusClient.
            ModbusClient newModel = ((DeviceStatusMonitor)subject).Device as ModbusClient;

            var window = new ModbusTcpReconnectWindow(newModel);
            var res = window.ShowDialog();
            // ShowDialog yields false or null when the window is cancelled or closed; only an
            // explicit true changes the client's connection.
            if (res == true)
            {
                newModel.UpdateConnectionProperties(window.Settings.ServerAddress, window.Settings.Port, window.Settings.AdditionalSetting);
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Both tests must pass: a subject that is not a DeviceStatusMonitor, or a monitor
            // wrapping any device other than a ModbusClient, hides the entry.
            var deviceStatusMonitor = subject as DeviceStatusMonitor;
            if (deviceStatusMonitor == null)
            {
                return false;
            }

            if ((deviceStatusMonitor.Device as ModbusClient) == null)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
