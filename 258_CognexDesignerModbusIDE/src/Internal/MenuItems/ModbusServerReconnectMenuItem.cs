/*
 * Context-menu entry that lets the user change a Modbus server's connection, mirroring the client
 * entry. It appears only for a DeviceStatusMonitor whose Device is a ModbusServer and is always
 * enabled. Executing it shows a ModbusTcpReconnectWindow modally. Only when that window returns
 * true does it push the window's server address, port and additional setting into the server
 * through UpdateConnectionProperties.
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
    public class ModbusServerReconnectMenuItem : SingleSubjectMenuItem
    {
        #region Public Constructors and Destructors

        [ImportingConstructor]
        public ModbusServerReconnectMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }
        #endregion

        #region Public Methods and Operators
        protected override void InternalExecuteDefault(object subject)
        {
            // Cast without a type test; the entry is only visible for monitors of a ModbusServer,
            // so execution expects that subject.
            ModbusServer newModel = ((DeviceStatusMonitor)subject).Device as ModbusServer;

            var window = new ModbusTcpReconnectWindow(newModel);
            // A false or null dialog result, from cancelling or closing, leaves the server's
            // connection properties untouched.
            var res = window.ShowDialog();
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
            // Hidden unless the subject is a DeviceStatusMonitor and its Device is a ModbusServer.
            var deviceStatusMonitor = subject as DeviceStatusMonitor;
            if (deviceStatusMonitor == null)
            {
                return false;
            }

            if ((deviceStatusMonitor.Device as ModbusServer) == null)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
