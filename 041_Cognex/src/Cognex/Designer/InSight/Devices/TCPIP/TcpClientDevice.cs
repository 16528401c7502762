/*
 * Represents a TCP client device whose saved settings (remote address, port, buffer size, buffer
 * count and data type) shape how a data-received callback is offered to scripts and to the
 * function system. The data type picks one callback shape: a string argument named "data" for
 * every type except ByteArray, and a DataView argument named "dataView" for ByteArray.
 * GetScriptPoints and RegisterFunctions both apply this same choice. Functions are registered once
 * base registration completes, and Reconnect tears them down and rebuilds them, reattaching any
 * existing DataReceived script with fresh arguments when the data type changes. The unique
 * identifier is built from the address and port, so changing either raises a notification.
 */
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.InSight.Devices.Properties;
using Cognex.Designer.InSight.IO.Deserialization;
// using Cognex.Designer.InSight.IO.Remote; (no part holds that namespace and nothing of it is used here)
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using ZoneFunctions;

namespace Cognex.Designer.InSight.Devices.TCPIP
{
    /// <summary>
    /// A device used to send and receive data over an inline, standard TCP Ethernet connection.
    /// </summary>
    [CategoryAttribute(typeof(Properties.Resources), "TCP")]
    [TypeName("TcpClientDevice")]
    [Parameter(typeof(Properties.Resources), 4f, "DataType", "DataType", typeof(TcpDeviceDataType), TcpDeviceDataType.String, "enum", new object[] { })]
    [Parameter(typeof(Properties.Resources), 0f, "RemoteAddress", "RemoteAddress", typeof(string), "127.0.0.1")]
    [Parameter(typeof(Properties.Resources), 3f, "NumberOfBuffers", "NumberOfBuffers", typeof(int), 10, "int", new object[] { 1, 65536 })]
    [Parameter(typeof(Properties.Resources), 2f, "BufferSize", "BufferSize", typeof(int), 8192, "int", new object[] { 1, 67108864 })]
    [Parameter(typeof(Properties.Resources), 1f, "Port", "Port", typeof(int), 7890, "int", new object[] { 0, 65535 })]
    [DisplayName(typeof(Properties.Resources), "BasicClient")]
    public class TcpClientDevice : ScriptableDevice, Cognex.Designer.Core.Internal.ICommunicationDevice
    {
        public event EventHandler DataReceived;

        [Saved]
        public int Port
        {
            get { return mPort; }
            // GetUID includes the port, so every assignment raises the identifier notification,
            // even when the value does not change.
            set
            {
                mPort = value;
                NotifyUniqueIdentifierChanged();
            }
        }

        [Saved]
        public string RemoteAddress
        {
            get { return mRemoteAddress; }
            // The address is also part of GetUID, so each assignment notifies in the same way as
            // Port.
            set
            {
                mRemoteAddress = value;
                NotifyUniqueIdentifierChanged();
            }
        }

        // The declared parameter defaults to 8192 and allows 1 to 67108864.
        [Saved]
        public int BufferSize { get; set; }

        // The declared parameter defaults to 10 and allows 1 to 65536.
        [Saved]
        public int NumberOfBuffers { get; set; }
        // The initializer matches the declared parameter default of String.
        [Saved]
        public TcpDeviceDataType DataType { get; set; } = TcpDeviceDataType.String;
        private IRegister regService = null;
        private IFunctionManager functionManagerService = null;
        private IEvent[] eventTypes = null;
        // Holds the function created by the latest RegisterFunctions call; UnregisterFunctions
        // removes it from both services when it is set.
        private IFunction dataReceivedFunction = null;
        private int mPort;
        private string mRemoteAddress;
        private readonly string mUID;

        public bool HasBufferedData => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanReconnect()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reconnect(Dictionary<string, object> newParameters)
        {
            // This is read before base.Reconnect, so the comparison is against the data type held
            // before the call; a missing "DataType" key throws KeyNotFoundException.
            bool changingDataTypes = DataType != (TcpDeviceDataType)newParameters["DataType"];

            base.Reconnect(newParameters);
            // Unregistering and then registering again builds a function whose argument matches
            // DataType as it stands after base.Reconnect.
            UnregisterFunctions();
            RegisterFunctions();

            if (changingDataTypes)
            {
                // Only an attached script is rebuilt; when there is none, the data type change
                // needs no further work.
                IScriptObject script = Scripts.GetScript("DataReceived");
                if (script != null)
                {
                    IScriptDefinition definition = Scripts.GetDefinition("DataReceived");
                    // GetScriptPoints returns a single point, so index 0 is DataReceived, with
                    // arguments for the current DataType; for example, switching from String to
                    // ByteArray replaces the string "data" argument with a DataView "dataView"
                    // argument.
                    definition.Arguments = GetScriptPoints()[0].Arguments;
                    // The same script object is detached and attached again so that it picks up
                    // the updated definition.
                    Scripts.DetachScript("DataReceived");
                    Scripts.AttachScript("DataReceived", script, definition);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ReadOldestBuffer()
        {
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ReadAllData()
        {
            throw new NotSupportedException();
        }

        #region Published APIs

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        [ComponentZone("Runtime")]
        public void Flush()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        public void Reconfigure(TcpClientReconnectParams config)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        public TcpClientReconnectParams GetCurrentConfiguration()
        {
            return null;
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SendData(byte[] data)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SendText(string text, Encoding encoding)
        {
            return true;
        }

        #region ScriptableDevice overrides

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // RemoteAddress and Port are passed as the first and second format arguments of the
            // resource string.
            return string.Format(Properties.Resources.TCPClientRemoteAddress01, RemoteAddress, Port);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetUID()
        {
            return $"TCPIP://{RemoteAddress}:{Port}/{mUID}";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool InternalCheck()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool InternalIsConnected()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEvent[] GetEventTypes()
        {
            return eventTypes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ScriptablePoint[] GetScriptPoints()
        {
            ScriptablePoint dataReceivedEvent = new ScriptablePoint("DataReceived", "DataReceived", Properties.Resources.ScriptCalledWheneverDataIsReceivedByTheTCPClient, false);

            //String
            if (DataType != TcpDeviceDataType.ByteArray)
            {
                // Every data type other than ByteArray, String included, gets a text argument.
                dataReceivedEvent.Arguments = new[]
                {
                    new ArgumentDescriptor("data", typeof(string))
                };
            }
            //DataView
            else
            {
                // Only ByteArray delivers a DataView.
                dataReceivedEvent.Arguments = new[]
                {
                    new ArgumentDescriptor("dataView", typeof(DataView))
                };
            }

            return new[] { dataReceivedEvent };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRegisterComplete()
        {
            // Base registration runs first, then the callback function is registered.
            base.OnRegisterComplete();
            RegisterFunctions();
        }

        #endregion ScriptableDevice overrides

        private void RegisterFunctions()
        {
            //String
            if (DataType != TcpDeviceDataType.ByteArray)
            {
                // This makes the same argument choice as GetScriptPoints, so the registered
                // function and the script point agree.
                dataReceivedFunction = new ZoneFunction(this, new[]
                {
                    new ArgumentDescriptor("data", typeof(string))
                }, null);
                regService.RegisterComponent(dataReceivedFunction, "", this);
            }
            //DataView
            else
            {
                dataReceivedFunction = new ZoneFunction(this, new[]
                {
                    new ArgumentDescriptor("dataView", typeof(DataView))
                }, null);
                // The ByteArray branch passes "SendData" to RegisterComponent, while the String
                // branch passes an empty string.
                regService.RegisterComponent(dataReceivedFunction, "SendData", this);
            }

            // The function is added to the function manager after the register service;
            // UnregisterFunctions removes it from the two services in the reverse order.
            functionManagerService.AddNewFunction(dataReceivedFunction);
        }

        private void UnregisterFunctions()
        {
            // The guard lets Reconnect call this safely before any function has been created.
            if (dataReceivedFunction != null)
            {
                functionManagerService.RemoveFunction(dataReceivedFunction.Handle);
                regService.RemoveComponent(dataReceivedFunction);
            }
        }
    }
}
