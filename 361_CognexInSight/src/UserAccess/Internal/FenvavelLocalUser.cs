using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.InSight.UserAccess;
using Cognex.InSight.Resources;

namespace Cognex.InSight.UserAccess.Internal
{
    [DataContract(Name = "FenvavelLocalUser", Namespace = "Cognex.InSight.UserAccess.Internal")]
    class FenvavelLocalUser : ISolmetorConnectedUser
    {
        #region constructor methods
        private FenvavelLocalUser(FenvavelAccess controller, SearchResultEntry entry)
        {
            LoginTimeout += () => { };
            _infoChangedEvt += () => { };

            _username = controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.UserLogin]);
            _password = controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.LocalUserPassword]);
            _uid = controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.CognexUID]);

            _lastUserEvent = DateTime.Now;
            _maxNoActivityTime = controller.DefaultTimeout;

            FenvavelConnectedUserController cntrl = new FenvavelConnectedUserController();
            List<FenvavelPermission> permissions = cntrl.GetLocalPermissions(controller, _username);

            if (permissions.Count != 0)
            {
                _userLevel = cntrl.GetUserLevelByID(controller, permissions[0].UserLevelRef);

                if (_userLevel != null && _userLevel.LoginTimeout.Ticks > 0)
                {
                    _maxNoActivityTime = _userLevel.LoginTimeout;
                }

                _logoutTimer = new Timer(
                    o => LoginTimeout(),
                    null, _maxNoActivityTime, TimeSpan.FromMilliseconds(-1));
            }

            WriteTraceInfo();
        }
        #endregion constructor methods

        #region properties
        public string Password
        {
            get { return _password; }
        }
        #endregion properties

        #region public methods
        public void InitLocalUser()
        {
            LoginTimeout += () => { };
            _infoChangedEvt += () => { };
            _lastUserEvent = DateTime.Now;

            _logoutTimer = new Timer(
                o => LoginTimeout(),
                null, _maxNoActivityTime, TimeSpan.FromMilliseconds(-1));
        }
        #endregion public methods
        #region ISolmetorConnectedUser Members

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string FirstName
        {
            get { return _username; }
            set { ; }
        }

        public string LastName
        {
            get { return string.Empty; }
            set { ; }
        }

        public bool FenvavelUser
        {
            get { return true; }
        }

        public String UserLevel
        {
            get { return _userLevel != null ? _userLevel.Name : null; }
        }

        public bool HasAnyModifyPermissions
        {
            get
            {
                return _userLevel != null && _userLevel.PrivilegesModify.Count > 0;
            }
        }

        public bool HasModifyPermission(string permission)
        {
            string perm = SolmetorPermissionDefinitions.CleanVirtualPermission(permission);
            return _userLevel != null && _userLevel.HasModifyPermission(perm);
        }

        public void UserActivity()
        {
            _lastUserEvent = DateTime.Now;
            _logoutTimer.Change(_maxNoActivityTime, TimeSpan.FromMilliseconds(-1));
        }

        public TimeSpan GetTimeToLogOut()
        {
            TimeSpan remaining =
                (_lastUserEvent + _maxNoActivityTime) - DateTime.Now;

            return (remaining.Ticks > 0) ? remaining : TimeSpan.Zero;
        }

        public Action LoginTimeout
        {
            get; set;
        }

        public Action UserInfoChanged
        {
            get { return _infoChangedEvt; }
        }

        public bool ConnectedToServer
        {
            get { return false; }
        }

        public bool HasAnyVisiblePermissions
        {
            get
            {
                return (_userLevel != null && _userLevel.PrivilegesView.Count > 0);
            }
        }

        public bool HasVisiblePermission(string permission)
        {
            return _userLevel != null && _userLevel.HasVisiblePermission(SolmetorPermissionDefinitions.CleanVirtualPermission(permission));
        }
        #endregion

        #region internal static methods
        internal static bool HasLdapLocalUsers(FenvavelAccess controller)
        {
            string search = string.Format("{0}={1}", FenvavelAccess.ObjectClass, FenvavelAccess.LocalUserObjectClass);
            string dn = string.Format("{0},{1}", FenvavelAccess.LocalUsersOU, FenvavelAccess.TopLevel);

            string[] attributes = new string[] { "cn" };

            ISearchRequest request = new DirectoryServicesLdapSearchRequest(
                dn,
                search,
                System.DirectoryServices.Protocols.SearchScope.OneLevel,
                attributes);

            //  Result limited to be 1
            request.SizeLimit = 1;
            FenvavelAccess.SearchResults results = null;

            results = controller.SendSearchRequest(request);
            return (results != null) && (results.Entries.Count > 0);
        }

        internal static List<FenvavelLocalUser> GetLdapLocalUsers(FenvavelAccess controller)
        {
            List<FenvavelLocalUser> retVal = new List<FenvavelLocalUser>();

            string search = string.Format("{0}={1}", FenvavelAccess.ObjectClass, FenvavelAccess.LocalUserObjectClass);

            string dn = string.Format("{0},{1}", FenvavelAccess.LocalUsersOU, FenvavelAccess.TopLevel);

            string[] attributes = new string[] { "*" };

            ISearchRequest request = new DirectoryServicesLdapSearchRequest(
                dn,
                search,
                System.DirectoryServices.Protocols.SearchScope.OneLevel,
                attributes);

            FenvavelAccess.SearchResults results = controller.SendSearchRequest(request);

            if (results == null)
            {
                return retVal;
            }

            foreach (SearchResultEntry entry in results.Entries)
            {
                FenvavelLocalUser localUser = new FenvavelLocalUser(controller, entry);
                retVal.Add(localUser);
            }

            return retVal;
        }
        #endregion internal static methods

        #region protected methods
        protected void WriteTraceInfo()
        {
#if TRACE
            try
            {
                if (_switch.TraceInfo)
                {
                    Trace.WriteLine("LocalConnectedUser (" + this.UserLevel + ") created with permissions:", _switch.DisplayName);
                    Trace.Indent();

                    foreach (string permission in SolmetorPermissionDefinitions.ArrayOfEveryPermission)
                    {
                        if (HasModifyPermission(permission))
                        {
                            Trace.WriteLine(permission, _switch.DisplayName);
                        }
                    }

                    Trace.Unindent();
                }
            }
            catch
            {
            }
#endif
        }
        #endregion protected methods

        #region
        protected static TraceSwitch _switch = new TraceSwitch("FenvavelPermission", "Cognex Directory Service Permission Switch");
        #endregion

        #region variables


        private Action _infoChangedEvt;
        [DataMember]
        private string _uid = string.Empty;
        [DataMember]
        private string _username = string.Empty;
        [DataMember]
        private readonly string _password = string.Empty;
        [DataMember]
        private readonly FenvavelUserLevel _userLevel = null;
        [DataMember]
        private readonly TimeSpan _maxNoActivityTime;
        private DateTime _lastUserEvent;
        private Timer _logoutTimer;
        #endregion variables
    }
}
