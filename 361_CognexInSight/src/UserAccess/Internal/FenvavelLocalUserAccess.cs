/*
 * Authenticates users against the local users held in the fault tolerance cache rather than a
 * directory server. An instance can be constructed only when the cache file exists. Both
 * authentication entry points share one path. It finds the cached user by name, ignoring case,
 * compares the password exactly, and fills a SolmetorAuthenticationResult that carries the cached
 * certificate on success. Members tied to a server return null or an empty list, or do nothing.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using Cognex.InSight.Resources;
using System.Xml.Serialization;


namespace Cognex.InSight.UserAccess.Internal
{
    class FenvavelLocalUserAccess : ISolmetorUserAccess, IDisposable
    {
        #region constructor methods
        /// <summary>
        /// Fails at construction with a cache exception when the cache file is missing, so an
        /// instance cannot be created without it.
        /// </summary>
        public FenvavelLocalUserAccess()
        {
            if (!SolmetorUserAccessFactory.FaultToleranceCache.CacheFileExists)
            {
                throw new SolmetorFenvavelFaultToleranceCacheException(Cognex.InSight.Resources.InSight.FENVAVELLocalUserCacheNotFoundMessage);
            }
        }
        #endregion constructor methods

        #region ISolmetorUserAccess Members

        public Uri Url
        {
            get { return null; }
        }

        public bool Connected
        {
            // Always return true to allow AuthenticateLocalUser to be called.  We want
            // LogOn to call AuthenticateLocalUser to handle both local and network users.
            get { return true; }
        }

        public SolmetorAuthenticationResult AuthenticateUser(string username, string password)
        {
            return AuthenticateLocalUser(username, password);
        }

        /// <summary>
        /// Does nothing; results is left exactly as passed in.
        /// </summary>
        public void GetInSightUser(string deviceID, SolmetorAuthenticationResult results)
        {}

        public SolmetorAuthenticationResult AuthenticateISEUser(string username, string password)
        {
            return AuthenticateLocalUser(username, password);
        }

        public ISolmetorPrivilege PrivilegeDirectory
        {
            get { return null; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public List<ISolmetorPrivilege> GetAllUserDefinedPrivileges()
        {
            return new List<ISolmetorPrivilege>();
        }
        #endregion public methods

        #region IDisposable Members
        public void Dispose()
        {
        }
        #endregion

        #region private methods
        private SolmetorAuthenticationResult AuthenticateLocalUser(string username, string password)
        {
            // Starts as a failed, unconnected result; only a matching user and password change
            // Success and Connected.
            SolmetorAuthenticationResult results = new SolmetorAuthenticationResult
            {
                AccountLocked = false,
                PasswordExpireWarning = -1,     // Parameter is not used by local user access
                PasswordResetRequired = false,	// Parameter is not used by local user access
                ServerFailed = false,
                Connected = false,
                TooManyPasswordAttempts = false,
                Success = false,
                AuthorizationError = false
            };

            List<ISolmetorConnectedUser> allUsers = SolmetorUserAccessFactory.FaultToleranceCache.GetCachedLocalUsers();

            // Find takes the first cached user whose name matches, ignoring case. The as cast
            // gives null when the match is another ISolmetorConnectedUser type, and that case then
            // fails like an unknown name.
            FenvavelLocalUser localUser = allUsers.Find(
                u => string.Compare(u.Username, username, true) == 0) as FenvavelLocalUser;

            // The password comparison is exact and case-sensitive.
            if (localUser != null && localUser.Password == password)
            {
                results.Success = true;
                results.Connected = true;
                results.AuthorizationError = false;
                results.User = localUser;
                results.UserName = localUser.Username;
                results.Certificate = SolmetorUserAccessFactory.FaultToleranceCache.GetCachedCertificate();
                results.CertificateResults = SolmetorAuthenticationResult.CertificateEvalResults.NoError;
            }
            else
            {
                // An unknown name and a wrong password both report LDAP_INVALID_CREDENTIALS, so
                // callers cannot tell them apart.
                results.ErrorCode = LdapError.LDAP_INVALID_CREDENTIALS;
                results.ExceptionMessage = Cognex.InSight.Resources.InSight.FENVAVELLocalUserLoginFailedException;
            }
            return results;
        }
        #endregion private methods
    }
}
