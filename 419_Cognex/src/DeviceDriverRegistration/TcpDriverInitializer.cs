/*
 * Registers two TCP/IP device types, TcpServerDevice and TcpClientDevice, as driver associations
 * when Initialize is called; the constructor first runs the static environment setup and then
 * passes the instance to InitializeInstance.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.TCPIP;

namespace DeviceDriverRegistration
{
    internal partial class TcpDriverInitializer : IInitialization
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Initialize()
        {
            // Both registrations reuse the same first and third table strings and differ only in
            // the second string and the device type.
            DriverAssociations.AddDriverAssociation(Resources.StringTable.XnPZhNfPE(3060), Resources.StringTable.XnPZhNfPE(3106), Resources.StringTable.XnPZhNfPE(3136), typeof(TcpServerDevice), true);
            DriverAssociations.AddDriverAssociation(Resources.StringTable.XnPZhNfPE(3060), Resources.StringTable.XnPZhNfPE(3154), Resources.StringTable.XnPZhNfPE(3136), typeof(TcpClientDevice), true);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TcpDriverInitializer()
        {
            // Environment setup runs before instance setup on every construction.
            InitializeEnvironment();
            InitializeInstance(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeEnvironment()
        {
            Startup.Bootstrapper.YuLCrt0zMnkXD();
        }
    }
}
