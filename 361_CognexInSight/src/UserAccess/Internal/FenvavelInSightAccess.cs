/*
 * Authenticates users against a directory server whose endpoints are derived from one device URL,
 * and exposes the result through ISolmetorUserAccess. AuthenticateUser creates a FenvavelAccess
 * connection lazily and keeps it. GetInSightUser reuses that kept connection for a device lookup
 * and then disposes it, so AuthenticateUser must run first. The ISE login and the privilege
 * listing open their own short-lived connections and leave the kept one alone. Successful logins
 * are handed to the factory's fault-tolerance cache.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.UserAccess.Internal
{
    internal class FenvavelInSightAccess : ISolmetorUserAccess, IDisposable
    {
        /// <summary>
        /// Kept between AuthenticateUser and GetInSightUser; it is null before the first login and
        /// again after GetInSightUser or Dispose.
        /// </summary>
        private FenvavelAccess _InSightAccess;

        public Uri LDAPHost { get; private set; }

        public Uri CtrlHost { get; private set; }

        public FenvavelInSightAccess(Uri url)
        {
            LDAPHost = FenvavelAccess.GetLDAPUri(url);
            CtrlHost = FenvavelAccess.GetFenvavelUri(url);
        }

        ~FenvavelInSightAccess()
        {
            // Passes false, so the finalizer leaves the managed connection alone; only explicit
            // disposal releases it.
            Dispose(false);
        }

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _InSightAccess != null)
            {
                _InSightAccess.Dispose();
                _InSightAccess = null;
            }
        }
        #endregion


        #region ISolmetorUserAccess Members

        Uri ISolmetorUserAccess.Url
        {
            get { return LDAPHost; }
        }

        bool ISolmetorUserAccess.Connected
        {
            // False until AuthenticateUser has created a connection, and false again once
            // GetInSightUser has released it.
            get { return _InSightAccess != null && _InSightAccess.Connected; }
        }

        SolmetorAuthenticationResult ISolmetorUserAccess.AuthenticateUser(string username, string password)
        {
            if (_InSightAccess == null)
            {
                // Created only once; later calls reuse the same connection and call ConnectUser on
                // it again.
                _InSightAccess = new FenvavelAccess(LDAPHost, true);
            }
            var result = _InSightAccess.ConnectUser(FenvavelAccess.UserDN(username), password, null, true, null);
            if (result.Success)
            {
                SolmetorUserAccessFactory.FaultToleranceCache.CacheData(_InSightAccess);
            }
            return result;

        }

        void ISolmetorUserAccess.GetInSightUser(string deviceID, SolmetorAuthenticationResult results)
        {
            if (_InSightAccess == null)
            {
                // Reached when no AuthenticateUser call came before this one, or when the
                // connection was already released.
                throw new ArgumentNullException();
            }

            _InSightAccess.ConnectUser(null, null, deviceID, false, results);
            _InSightAccess.Dispose();
            _InSightAccess = null;
        }

        SolmetorAuthenticationResult ISolmetorUserAccess.AuthenticateISEUser(string username, string password)
        {
            using (var fenvavel = new FenvavelAccess(LDAPHost, true))
            {
                var result = fenvavel.ConnectUser(FenvavelAccess.UserDN(username), password, FenvavelAccess.ISEProductID, true, null);
                if (result.Success)
                {
                    SolmetorUserAccessFactory.FaultToleranceCache.CacheData(fenvavel);
                }
                return result;
            }
        }

        List<ISolmetorPrivilege> ISolmetorUserAccess.GetAllUserDefinedPrivileges()
        {
            using (var fenvavel = new FenvavelAccess(LDAPHost, true))
            {
                fenvavel.Initialize();
                return fenvavel.PrivilegeRoot.GetUserDefinedPrivileges().ConvertAll(p => (ISolmetorPrivilege)p);
            }
        }

        #endregion
    }
}
