using System;
using Cognex.CameraConfig.COMInterop;

/*
 Definition of most useful interfaces to find adapter and change options
 http://msdn.microsoft.com/en-us/library/windows/desktop/aa822639(v=vs.85).aspx
*/

/*
 An interface to manage a binding path between a pair of upper and lower components in the system.
 http://msdn.microsoft.com/en-us/library/windows/desktop/aa368943(v=vs.85).aspx
*/

/*
 An INetCfgBindingPath interface provides access to properties and methods for a network binding path. 
 http://msdn.microsoft.com/en-us/library/windows/desktop/aa368882(v=vs.85).aspx
*/

/*
 The INetCfgComponentBindings interface lets an application enumerate and manage binding paths for a component.
 http://msdn.microsoft.com/en-us/library/windows/desktop/aa368991(v=vs.85).aspx
*/

/*
 The INetCfgComponent interface provides methods that let an application manage a component.
 http://msdn.microsoft.com/en-us/library/windows/desktop/aa369101(v=vs.85).aspx
*/

namespace Cognex.CameraConfig.NetCfg
{
    /// Connoction GUID : Obtained with actual GUID of HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Network\
    /// Interface GUID  : http://msdn.microsoft.com/en-us/library/windows/desktop/aa822629(v=vs.85).aspx
    /// INetCfg         : http://msdn.microsoft.com/en-us/library/windows/desktop/aa822521(v=vs.85).aspx
    /// INetCfgClass    : http://msdn.microsoft.com/en-us/library/windows/desktop/aa369144(v=vs.85).aspx


    #region INetCfg Class GUIDs

    public abstract class INetCfg_Guid
    {
        /// <summary>
        /// Holder of static GUIDs only. The fields are mutable statics because they are passed by
        /// ref to interop calls.
        /// </summary>
        protected INetCfg_Guid()
        {
        }

        // http://msdn.microsoft.com/en-us/library/windows/desktop/aa379406(v=vs.85).aspx
        public static Guid CLSID_CNetCfg = new Guid("5B035261-40F9-11D1-AAEC-00805FC1270E");
        public static Guid IID_INetCfg = new Guid("C0E8AE93-306E-11D1-AACF-00805FC1270E");
        public static Guid IID_INetCfgClass = new Guid("C0E8AE97-306E-11D1-AACF-00805FC1270E");


        /// <summary>
        /// Network device setup class GUIDs. GigEHelper updates only the client, service and
        /// protocol classes.
        /// </summary>
        public static Guid IID_DevClassNet = new Guid("4D36E972-E325-11CE-BFC1-08002BE10318");
        public static Guid IID_DevClassNetClient = new Guid("4D36E973-E325-11CE-BFC1-08002BE10318");
        public static Guid IID_DevClassNetService = new Guid("4D36E974-E325-11CE-BFC1-08002BE10318");
        public static Guid IID_DevClassNetTrans = new Guid("4D36E975-E325-11CE-BFC1-08002BE10318");
    }

    #endregion INetCfg Class GUIDs
}
