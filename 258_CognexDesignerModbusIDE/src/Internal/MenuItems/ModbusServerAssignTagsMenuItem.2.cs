/*
 * Context-menu entry that opens the tag-assignment editor for a Modbus server. It is shown only
 * when the subject is a DeviceStatusMonitor wrapping a ModbusServer, and it is always enabled.
 * Executing it fetches the IDocumentManager from the service locator and asks it to open an editor
 * for the server with an empty path.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.MenuItems
{
    using System.Composition;

    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Modbus.Internal.Devices;

    using Cognex.ServiceLocator;

    [ExportContextMenuEntry(HeaderSet = "_Assign Tags", OrderSet = 1, CategorySet = "Assign Tags")]
    public class ModbusServerAssignTagsMenuItem : SingleSubjectMenuItem
    {
        #region Public Constructors and Destructors

        [ImportingConstructor]
        public ModbusServerAssignTagsMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        #endregion

        #region Public Methods and Operators
        protected override void InternalExecuteDefault(object subject)
        {
            // The direct cast relies on the visibility check having admitted only monitors of a
            // ModbusServer.
            ModbusServer newModel = ((DeviceStatusMonitor)subject).Device as ModbusServer;

            var locator = Locator.Current;
            var documentManager = locator.GetInstance<IDocumentManager>();
            // ModbusServerDocumentProvider.CanOpen accepts only a null or empty path, so the empty
            // string here is what lets that provider take the request when the server is a
            // ModbusServerBase.
            documentManager.OpenEditor(newModel, "");
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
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
