/*
 * Exposes a TCP server as a scriptable device set up by a port and a data type. The port alone
 * forms the device's unique identifier. The data type chooses the arguments of the "Results"
 * script point and which pair of functions is registered: TcpWrite and Publish taking text, or
 * TcpWriteBytes and PublishBytes taking a DataView. Functions are first registered once base
 * registration completes. Reconnect removes and re-creates them, and when the data type changes it
 * re-attaches the Results script with the new argument list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Cognex.CogNamer.Client;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
// using Cognex.Designer.Core.Tuples; (no part holds that namespace and nothing of it is used here)
using Cognex.Designer.Devices;
using Cognex.Designer.InSight.Devices.TCPIP;
using Cognex.Designer.InSight.Devices.Properties;
using Cognex.Designer.InSight.IO;
using Cognex.Designer.InSight.IO.Deserialization;

using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting;
using ZoneFunctions;

namespace Cognex.Designer.InSight.Devices.TCPIP
{
    [TypeName("TcpServerDevice")]
    [Category(typeof(Properties.Resources), "TCP")]
    [DisplayName(typeof(Properties.Resources), "BasicServer")]
    [Parameter(typeof(Properties.Resources), 0, "Port", "Port", typeof(int), 7890, "int", 0, 65535)]
#pragma warning disable 612
    [Parameter(typeof(Properties.Resources), 1, "DataType", "DataType", typeof(TcpDeviceDataType), TcpDeviceDataType.String, "enum")]
#pragma warning restore 612
    public class TcpServerDevice : ScriptableDevice
    {
        /// <summary>
        /// Registers and removes the two function components under their script-visible names.
        /// </summary>
        private readonly IRegister register;
        /// <summary>
        /// Removes function handles when the functions are torn down during reconnect.
        /// </summary>
        private readonly IFunctionManager functionManager;
        private int port;
        /// <summary>
        /// Holds the currently registered send function so UnregisterFunctions can remove it;
        /// replaced on every RegisterFunctions call.
        /// </summary>
        private IFunction tcpWrite;
        private IFunction publisher;
#pragma warning disable 612
        private TcpDeviceDataType dataType;
#pragma warning restore 612

        public TcpServerDevice(IRegister register, IFunctionManager functionManager)
        {
            this.register = register;
            this.functionManager = functionManager;
        }

        [Saved]
        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
                // The port is the whole of GetUID's result, so every port change alters the
                // identifier and must be announced.
                NotifyUniqueIdentifierChanged();
            }
        }

        [Saved]
#pragma warning disable 612
        public TcpDeviceDataType DataType
#pragma warning restore 612
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
            }
        }

        public override bool CanReconnect()
        {
            return true;
        }

        public override void Reconnect(Dictionary<string, object> newParameters)
        {
#pragma warning disable 612
            // Evaluated before base.Reconnect so it compares against the data type held before the
            // call; the indexer throws if "DataType" is absent, and the cast throws if the value
            // is not that enum.
            bool dataTypeChanged = DataType != (TcpDeviceDataType)newParameters["DataType"];
#pragma warning restore 612
            base.Reconnect(newParameters);
            // Removing first keeps the old functions from staying registered next to the new ones,
            // whose argument shapes follow the current DataType.
            UnregisterFunctions();
            RegisterFunctions();

            if (dataTypeChanged)
            {
                // A null script means nothing is attached to Results, so there are no arguments to
                // update.
                IScriptObject processDataScript = Scripts.GetScript("Results");
                if (processDataScript != null)
                {
                    IScriptDefinition definition = Scripts.GetDefinition("Results");
                    // Index 0 is the Results point, because GetScriptPoints returns it ahead of
                    // the two client points.
                    definition.Arguments = GetScriptPoints()[0].Arguments;

                    // Detaching and re-attaching makes the existing script pick up the changed
                    // argument list in its definition.
                    Scripts.DetachScript("Results");
                    Scripts.AttachScript("Results", processDataScript, definition);
                }
            }
        }

        [Published]
        public void Reconfigure(TcpServerReconnectParams config)
        {
        }

        [Published]
        public TcpServerReconnectParams GetCurrentConfiguration()
        {
            return null;
        }

        protected override string GetUID()
        {
            // Port 7890 gives the identifier "7890".
            return String.Format("{0}", Port);
        }

        protected override bool InternalCheck()
        {
            return true;
        }

        protected override bool InternalIsConnected()
        {
            return true;
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            var results = new ScriptablePoint("Results", "SendData", Properties.Resources.ScriptCalledWheneverDataIsReceivedByTheTCPServer, false);
#pragma warning restore 612
            // ByteArray gives the Results script a DataView argument; any other data type, String
            // included, gives a text string; clientInfo is passed either way.
            if (DataType == TcpDeviceDataType.ByteArray)
            {
                results.Arguments = new[] { new ArgumentDescriptor("dataView", typeof(DataView)), new ArgumentDescriptor("clientInfo", typeof(ClientInfo)) };
            }
            else
            {
                results.Arguments = new[] { new ArgumentDescriptor("text", typeof(string)), new ArgumentDescriptor("clientInfo", typeof(ClientInfo)) };
            }

            // Both client-management points take only clientInfo and return nothing.
            var connected = new ScriptablePoint("ClientConnected", "ClientManagement", Properties.Resources.ScriptCalledWheneverAClientHasConnectedToThis, new ArgumentDescriptor[] { new ArgumentDescriptor("clientInfo", typeof(ClientInfo)) }, typeof(void));
            var disconnected = new ScriptablePoint("ClientDisconnected", "ClientManagement", Properties.Resources.ScriptCalledWheneverAClientHasDisconnectedFromThis, new ArgumentDescriptor[] { new ArgumentDescriptor("clientInfo", typeof(ClientInfo)) }, typeof(void));
            return new[] { results, connected, disconnected };
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // Runs after base registration has finished, so the functions exist only once the
            // device itself is registered.
            RegisterFunctions();
        }

        private void RegisterFunctions()
        {
            // The registered names differ by data type, so scripts call the Bytes variants only in
            // ByteArray mode.
            if (DataType == TcpDeviceDataType.ByteArray)
            {
                tcpWrite = new ZoneFunction(this, new[] { new ArgumentDescriptor("portToSendOn", typeof(int)), new ArgumentDescriptor("dataView", typeof(DataView)) }, null);
                register.RegisterComponent((IApplicationComponent)tcpWrite, "TcpWriteBytes", this);

                publisher = new ZoneFunction(this, new[] { new ArgumentDescriptor("dataView", typeof(DataView)) }, null);
                register.RegisterComponent((IApplicationComponent)publisher, "PublishBytes", this);
            }
            else
            {
                tcpWrite = new ZoneFunction(this, new[] { new ArgumentDescriptor("portToSendOn", typeof(int)), new ArgumentDescriptor("text", typeof(string)) }, null);
                register.RegisterComponent((IApplicationComponent)tcpWrite, "TcpWrite", this);

                publisher = new ZoneFunction(this, new[] { new ArgumentDescriptor("text", typeof(string)) }, null);
                register.RegisterComponent((IApplicationComponent)publisher, "Publish", this);
            }

            // Added to the host's function list after the components are registered under their
            // names.
            Host.Functions.AddNewFunction(tcpWrite);
            Host.Functions.AddNewFunction(publisher);
        }

        private void UnregisterFunctions()
        {
            // Null on a Reconnect that comes before any registration; the fields keep their old
            // values after removal, and RegisterFunctions overwrites them right after.
            if (tcpWrite != null)
            {
                functionManager.RemoveFunction(((IApplicationComponent)tcpWrite).Handle);
                register.RemoveComponent((IApplicationComponent)tcpWrite);
            }

            if (publisher != null)
            {
                functionManager.RemoveFunction(((IApplicationComponent)publisher).Handle);
                register.RemoveComponent((IApplicationComponent)publisher);
            }
        }
    }
}
