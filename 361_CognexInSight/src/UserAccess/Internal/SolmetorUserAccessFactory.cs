using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Cognex.InSight.Net;
using Cognex.InSight.Net.Attributes;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Hands out the user access of the directory server (or, in local user mode, of its cached local users)
    /// and keeps the state shared by every sign-in of the application: the current server, the signed-in
    /// Explorer user and the fault-tolerance cache.
    /// </summary>
    [ComVisible(false)]
    public static partial class SolmetorUserAccessFactory
    {
        private static readonly FaultToleranceCacheManager sFaultToleranceCache = new FaultToleranceCacheManager();
        private static ISolmetorConnectedUser sISEConnectedUser = new NullUser();

        /// <summary>Trace switch of the directory server access.</summary>
        public static readonly TraceSwitch FENVAVELTraceSwitch = new TraceSwitch("FENVAVEL", "Cognex Directory Service Switch");

        /// <summary>The LDAP address of the directory server in use, or null when none is.</summary>
        public static Uri CurrentLDAPServerAddress { get; private set; }

        /// <summary>Whether users sign in from the cached local users instead of the server.</summary>
        public static bool LocalUserMode { get; set; }

        /// <summary>Whether the server already holds the product information of this release.</summary>
        public static bool ProductInformationOK { get; set; }

        public static bool FenvavelCustomPrivilegesEnabled { get; set; }

        public static bool FenvavelFullModeSupported { get; set; }

        /// <summary>The user signed in to In-Sight Explorer (a user without rights when nobody is).</summary>
        public static ISolmetorConnectedUser ISEConnectedUser
        {
            get { return sISEConnectedUser; }
            set { sISEConnectedUser = value ?? new NullUser(); }
        }

        /// <summary>Whether a directory server is in use (not only its cached local users).</summary>
        public static bool IsFenvavelConnected
        {
            get { return CurrentLDAPServerAddress != null && !LocalUserMode; }
        }

        public static FaultToleranceCacheManager FaultToleranceCache
        {
            get { return sFaultToleranceCache; }
        }

        /// <summary>
        /// The user access of the server (the current one when null), which becomes the current server;
        /// in local user mode, or when asked for, the access of the cached local users.
        /// </summary>
        public static ISolmetorUserAccess GetAccess(Uri server, bool localUsers)
        {
            if (localUsers || LocalUserMode)
                return new FenvavelLocalUserAccess();
            server = server ?? CurrentLDAPServerAddress;
            if (server == null)
                throw new ArgumentNullException("server");
            CurrentLDAPServerAddress = FenvavelAccess.GetLDAPUri(server);
            return new FenvavelInSightAccess(server);
        }

        /// <summary>Reads the information of the directory server at the address; LDAP errors go to the caller.</summary>
        public static NetworkServerInformation GetAnyLdapServerInfo(Uri server, bool getInSightList)
        {
            if (server == null)
                return new NetworkServerInformation { IsNetworkServerConfigured = false };
            using (var access = new FenvavelAccess(server))
                return access.GetServerInformation(getInSightList);
        }

        /// <summary>The information of the current directory server (not configured when there is none).</summary>
        public static NetworkServerInformation CurrentFenvavelInformation(bool getInSightList)
        {
            return GetAnyLdapServerInfo(CurrentLDAPServerAddress, getInSightList);
        }

        /// <summary>Forgets the current server, so that the next access connects afresh.</summary>
        public static void SwitchingToNewFenvavelAccess()
        {
            CurrentLDAPServerAddress = null;
            ProductInformationOK = false;
        }

        /// <summary>Caches the site certificate that the sign-in read (or, when it read none, the server's own).</summary>
        public static void CacheCertificate(SolmetorAuthenticationResult result)
        {
            sFaultToleranceCache.CacheCertificate(result.ReadCertificate ?? result.Certificate);
        }

        /// <summary>
        /// The path of the sensor in the device directory of its directory server (the server's host, the device groups,
        /// the device); empty when the sensor names no server or that server is not monitored.
        /// </summary>
        public static List<string> GetFenvavelDevicePath(SolmetorHostSensor sensor)
        {
            SolmetorFenvavelAddressAttribute address = sensor == null ? null : sensor.FenvavelServer;
            Uri server = address == null ? null : FenvavelUriConverter.StringToUri(address.Uri);
            NetworkServerInformation info = server == null ? null : FenvavelConnectionsMonitor.GetServerInfo(server);
            if (info == null || info.DeviceDirectory == null)
                return new List<string>();
            return info.DeviceDirectory.GetPath(server, sensor.GetFenvavelPhysicalId());
        }

        /// <summary>Whether the Windows account running the application is a local administrator.</summary>
        public static bool IsLocalAdminAccount()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
