/*
 * Holds one connection to a directory server. The constructor uses a temporary FenvavelAccess once
 * to read the LDAP and control hosts, the device tree and the privilege tree. ConnectToServer
 * later authenticates a user and creates the FENVAVELClient that marks the controller as
 * connected. The connection state is the pair _user and _ctrlServiceClient, guarded by _syncRoot;
 * Disconnect and Dispose clear it, and Connected reports whether the client is set. The two
 * privilege methods compare job privileges with the held user-defined privileges by
 * case-insensitive UID, and InitializeFenvavelPrivileges needs a prior successful connect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using Cognex.DirectoryServer.ServiceBase.Internal;

using Cognex.InSight.UserAccess;
using Cognex.Telvaren.Exceptions;


namespace Cognex.InSight.UserAccess.Internal
{
    class FenvavelController : ISolmetorUserAccessController, IDisposable
    {
        /// <summary>
        /// Registers, once and before the type is first used, a process-wide ServicePointManager
        /// callback that accepts a server certificate only when the TLS policy check reports no
        /// errors.
        /// </summary>
        static FenvavelController()
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback
                += (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Guards _ctrlServiceClient and _user; connect, disconnect and dispose change them, and
        /// the Connected and permission checks read them under this lock.
        /// </summary>
        private readonly object _syncRoot = new object();
        /// <summary>
        /// Non-null only between a successful ConnectToServer and a later Disconnect or Dispose;
        /// Connected reports exactly whether it is set.
        /// </summary>
        private FENVAVELClient _ctrlServiceClient;
        /// <summary>
        /// The user from the last successful connect, read by the permission checks; the "as" cast
        /// in ConnectToServer leaves it null when the response user is of another type.
        /// </summary>
        private FenvavelConnectedUser _user;

        public Uri LDAPHost { get; private set; }

        public Uri CtrlHost { get; private set; }

        internal FenvavelDeviceGroup Devices { get; private set; }

        public FenvavelPrivilege Privileges { get; private set; }

        /// <summary>
        /// Derived from Privileges in the constructor; both privilege methods below compare job
        /// privileges against this list, and its public setter lets it be replaced.
        /// </summary>
        public List<FenvavelPrivilege> UserDefinedPrivileges { get; set; }

        internal FENVAVELClient FenvavelClient
        {
            get
            {
                lock (_syncRoot)
                {
                    return _ctrlServiceClient;
                }
            }
        }

        /// <summary>
        /// The access object is disposed before the constructor returns, so the controller keeps
        /// only the values copied out of it, and any exception from Initialize propagates to the
        /// caller.
        /// </summary>
        public FenvavelController(Uri url)
        {
            using (var access = new FenvavelAccess(url, true))
            {
                access.Initialize();
                this.LDAPHost = access.LDAPHost;
                this.CtrlHost = access.CtrlHost;
                this.Devices = access.Devices;
                this.Privileges = access.PrivilegeRoot;
                this.UserDefinedPrivileges = this.Privileges.GetUserDefinedPrivileges();
            }
        }

        #region IDisposable Members

        ~FenvavelController()
        {
            Dispose(false);
        }

        /// <summary>Releases unmanaged and - optionally - managed resources.</summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources or <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the client reference is dropped here and _user is left as it is; afterwards
            // Connected reports false.
            lock (_syncRoot)
            {
                _ctrlServiceClient = null;
            }
        }

        /// <summary>
        /// Because this is an explicit implementation, callers must go through IDisposable;
        /// suppressing finalization means the finalizer's Dispose(false) no longer runs.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        /// <summary>
        /// Reads through the locked FenvavelClient getter, but the state can change as soon as the
        /// getter returns.
        /// </summary>
        bool ISolmetorUserAccessController.Connected { get { return (this.FenvavelClient != null); } }

        /// <summary>
        /// Clears user and client under one lock, so no locked reader sees one of them without the
        /// other.
        /// </summary>
        void ISolmetorUserAccessController.Disconnect()
        {
            lock (_syncRoot)
            {
                _user                = null;
                _ctrlServiceClient = null;
            }
        }

        bool ISolmetorUserAccessController.ConnectedUserCanModifyCognexNetworkServer
        {
            get
            {
                lock (_syncRoot)
                {
                    // Reports false when no user is connected instead of passing null to the
                    // permission check.
                    return _user != null && SolmetorPermissionDefinitions.NETWORKSERVER.HasFullServerControl(_user);
                }
            }
        }

        /// <summary>
        /// Keeps the scheme, host and port of CtrlHost and replaces its whole path with Admin; the
        /// result is null when CtrlHost is unset.
        /// </summary>
        string ISolmetorUserAccessController.GetAdminUserInterfaceUrl()
        {
            if (this.CtrlHost != null)
            {
                var builder = new UriBuilder(this.CtrlHost);
                builder.Path = "Admin";
                return builder.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// See <see cref="ISolmetorUserAccessController.ConnectToCognexNetworkServer"/>.
        /// </summary>
        /// <seealso cref="ISolmetorUserAccessController.ConnectToCognexNetworkServer"/>
        SolmetorAuthenticationResult ISolmetorUserAccessController.ConnectToCognexNetworkServer(string username, string password)
        {
            // A login failure carried by SolmetorFenvavelLoginException is returned as its result,
            // while TelvarenAlreadyConnectedException and other errors still propagate.
            try
            {
                return ConnectToServer(username, password);
            }
            catch (SolmetorFenvavelLoginException ex)
            {   
                return ex.AuthenticationResult;
            }
        }

        /// <summary>
        /// Each call creates a new controller that is handed this instance.
        /// </summary>
        ISolmetorFenvavelPrivilegeDirectoryController ISolmetorUserAccessController.GetPrivilegeDirectoryController()
        {
            return new FenvavelPrivilegeController(this);
        }

        ISolmetorFenvavelUserController ISolmetorUserAccessController.GetUserController()
        {
            return new FenvavelUserController(this);
        }

        ISolmetorFenvavelDeviceDirectoryController ISolmetorUserAccessController.GetDeviceDirectoryController()
        {
            return new FenvavelDeviceDirectoryController(this);
        }

        /// <summary>
        /// Returns true when applying the job's privileges would change the server's set. That is
        /// the case if any job UID is missing from the held list (compared case-insensitively in
        /// the current culture), or if a UID present in both has definitions that differ. Extra
        /// server privileges absent from the job do not count. For example, job {A, B} against
        /// server {a, B, C} passes the first check and then compares A with a and B with B.
        /// </summary>
        internal bool InitializeFenvavelPrivilegesRequired(List<SolmetorPrivilege> jobPrivileges)
        {
            var fenvavelPrivileges = this.UserDefinedPrivileges.Select(p => p.GetData()).ToList();
            fenvavelPrivileges = fenvavelPrivileges ?? new List<SolmetorPrivilege>();
            if (jobPrivileges.Any(
                jp => !fenvavelPrivileges.Exists(
                    cp => String.Equals(jp.UID, cp.UID, StringComparison.CurrentCultureIgnoreCase))))
            {
                // UID's don't match exactly, so we definitely need to change the PrivilegeSet.
                return true;
            }

            // Loop over the set with fewer items checking for mismatch.
            var shortSet = fenvavelPrivileges;
            var longSet = jobPrivileges;
            // Iterates the smaller list and looks each item up in the larger one; when the counts
            // are equal, the job list is the one iterated.
            if (fenvavelPrivileges.Count >= jobPrivileges.Count)
            {
                shortSet = jobPrivileges;
                longSet = fenvavelPrivileges;
            }

            for (int i = 0; i < shortSet.Count; i++)
            {
                SolmetorPrivilege sp = shortSet[i];
                // SingleOrDefault throws if the larger list holds two UIDs that differ only in
                // case.
                SolmetorPrivilege lp = longSet.SingleOrDefault(
                    p => String.Equals(p.UID, sp.UID, StringComparison.CurrentCultureIgnoreCase));
                if (lp != null)
                {
                    // Equality is SolmetorPrivilege.Equals, so it may cover more than the UID.
                    if (!sp.Equals(lp))
                    {
                        // UID's exist, but privilege definitions don't match, so we need to 
                        // change the PrivilegeSet.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Requires a connection, then sends every job privilege whose UID is absent from the held
        /// list, each flagged Added. For UIDs present on both sides with different definitions,
        /// overwriteServer decides the outcome. When true, the job versions are sent in a second
        /// AddUpdatePrivilege call. When false, the caller's jobPrivileges entry is replaced in
        /// place by the server's copy.
        /// </summary>
        internal void InitializeFenvavelPrivileges(bool overwriteServer, List<SolmetorPrivilege> jobPrivileges)
        {
            lock (_syncRoot)
            {
                if (!((ISolmetorUserAccessController)this).Connected)
                {
                    throw new TelvarenNotConnectedException();
                }
            }

            // Overwriting requires the connected user to hold full server control; otherwise
            // AccessViolationException is thrown before any privilege is sent.
            if (overwriteServer)
            {
                if (!SolmetorPermissionDefinitions.NETWORKSERVER.HasFullServerControl(_user))
                {
                    // We return error because we own the FENVAVEL connection, and the user credentials used to connect
                    // are as expected not permitted to add a new privilege, otherwise they'd be
                    // permitted to Control the Network Server.

                    throw new AccessViolationException();
                }
            }

            var fenvavelPrivileges = this.UserDefinedPrivileges.Select(p => p.GetData()).ToList();
            var privilegeDir = ((ISolmetorUserAccessController)this).GetPrivilegeDirectoryController();
            fenvavelPrivileges = fenvavelPrivileges ?? new List<SolmetorPrivilege>();
            var cPrivs = jobPrivileges.Where(
                jp => !fenvavelPrivileges.Exists(
                    cp => String.Equals(jp.UID, cp.UID, StringComparison.CurrentCultureIgnoreCase))).ToList();
            // The flag is set on the job's own privilege objects, so the caller's list sees it
            // too.
            cPrivs.ForEach(p => p.Added = true);
            privilegeDir.AddUpdatePrivilege(cPrivs);


            var privsToUpdate = new List<SolmetorPrivilege>();
            for (int i = 0; i < jobPrivileges.Count; i++)
            {
                SolmetorPrivilege jp = jobPrivileges[i];
                SolmetorPrivilege cp = fenvavelPrivileges.SingleOrDefault(
                    p => String.Equals(p.UID, jp.UID, StringComparison.CurrentCultureIgnoreCase));
                if (cp != null)
                {
                    if (!jp.Equals(cp))
                    {
                        if (overwriteServer)
                        {
                            privsToUpdate.Add(jp);
                        }
                        else
                        {
                            // Replacing by index keeps the list's order and length while adopting
                            // the server's definition.
                            jobPrivileges[i] = cp;
                        }
                    }
                }
            }

            if (overwriteServer && privsToUpdate.Count > 0)
            {

                privilegeDir.AddUpdatePrivilege(privsToUpdate);
            }
        }

        /// <summary>
        /// Connects to the Cognex Network Server with the specified credentials, trying the network server
        /// product first and then the FENVAVEL product.
        /// </summary>
        /// 
        /// <exception cref="TelvarenAlreadyConnectedException">
        /// A connection has already been established.
        /// </exception>
        private SolmetorAuthenticationResult ConnectToServer(string username, string password)
        {
            // A connect while already connected throws TelvarenAlreadyConnectedException; the
            // interface wrapper does not turn this into a result.
            lock (_syncRoot)
            {
                if (((ISolmetorUserAccessController)this).Connected)
                {
                    throw new TelvarenAlreadyConnectedException(string.Empty, null);
                }
            }

            bool connected = false;
            SolmetorAuthenticationResult response;
            using (var access = new FenvavelAccess(this.LDAPHost, true))
            {
                // The first attempt uses CNSProductID and counts only if the returned user also
                // has a UserLevel; a success without one falls through to the second attempt.
                response = access.ConnectUser(FenvavelAccess.UserDN(username), password, FenvavelAccess.CNSProductID, true);
                if (response.Success)
                {
                    if (response.User?.UserLevel != null)
                    {
                        // The credentials go into static members of Session, so they are shared
                        // with all other users of that class in the process.
                        lock (_syncRoot)
                        {
                            _user = response.User as FenvavelConnectedUser;
                            _ctrlServiceClient = new FENVAVELClient(this.CtrlHost.ToString());
                            Cognex.DirectoryServer.ServiceBase.Internal.Session.UserName = username;
                            Cognex.DirectoryServer.ServiceBase.Internal.Session.Password = password;
                        }
                        connected = true;
                    }
                }
            }

            if (!connected)
            {
                using (var access = new FenvavelAccess(this.LDAPHost, true))
                {
                    // Fallback to the FENVAVEL product, which needs no UserLevel. Its response is
                    // returned whether it succeeds or fails.
                    response = access.ConnectUser(FenvavelAccess.UserDN(username), password, FenvavelAccess.FENVAVELProductID, true);
                    if (response.Success)
                    {
                        lock (_syncRoot)
                        {
                            _user = response.User as FenvavelConnectedUser;
                            _ctrlServiceClient = new FENVAVELClient(this.CtrlHost.ToString());
                            Cognex.DirectoryServer.ServiceBase.Internal.Session.UserName = username;
                            Cognex.DirectoryServer.ServiceBase.Internal.Session.Password = password;
                        }
                    }
                }
            }

            return response;
        }
    }
}
