using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.InSight.Devices.Properties
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Cognex.Designer.InSight.Devices.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        public static string BasicClient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("BasicClient", resourceCulture);
            }
        }

        public static string BasicServer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("BasicServer", resourceCulture);
            }
        }

        public static string BufferSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("BufferSize", resourceCulture);
            }
        }

        public static string Communications
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Communications", resourceCulture);
            }
        }

        public static string DataType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataType", resourceCulture);
            }
        }

        public static string FTP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("FTP", resourceCulture);
            }
        }

        public static string FTPClient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("FTPClient", resourceCulture);
            }
        }

        public static string NumberOfBuffers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("NumberOfBuffers", resourceCulture);
            }
        }

        public static string Password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ResourceManager.GetString("Password", resourceCulture);
        }

        public static string Port
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }

        public static string PortNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("PortNumber", resourceCulture);
            }
        }

        public static string RemoteAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("RemoteAddress", resourceCulture);
            }
        }

        public static string ScriptCalledWheneverAClientHasConnectedToThis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ScriptCalledWheneverAClientHasConnectedToThis", resourceCulture);
            }
        }

        public static string ScriptCalledWheneverAClientHasDisconnectedFromThis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ScriptCalledWheneverAClientHasDisconnectedFromThis", resourceCulture);
            }
        }

        public static string ScriptCalledWheneverDataIsReceivedByTheTCPClient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ScriptCalledWheneverDataIsReceivedByTheTCPClient", resourceCulture);
            }
        }

        public static string ScriptCalledWheneverDataIsReceivedByTheTCPServer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ScriptCalledWheneverDataIsReceivedByTheTCPServer", resourceCulture);
            }
        }

        public static string SFTPClient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("SFTPClient", resourceCulture);
            }
        }

        public static string TCP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("TCP", resourceCulture);
            }
        }

        public static string TCP_IP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("TCP_IP", resourceCulture);
            }
        }

        public static string TCPClientRemoteAddress01
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("TCPClientRemoteAddress01", resourceCulture);
            }
        }

        public static string UserName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
    }
}
