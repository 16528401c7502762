/*
 * Presents a classic user, who has one fixed access level instead of directory-held privileges,
 * through the connected-user interface. HasModifyPermission maps the level to one of three fixed
 * permission lists, and None denies everything. VerifyPermissions lets the user's own flags decide
 * the file, job-save and online permissions before any list is checked. The name setters and the
 * activity and timeout members do nothing, the session never times out, and it reports no server
 * connection.
 */
using System;
using System.Diagnostics;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Represents basic SOLMETOR Classic users with no special user-tracking capability
    /// </summary>
    internal class SolmetorClassicConnectedUser : ISolmetorConnectedUser
    {
        /// <summary>
        /// Constructs the Classic connected user
        /// </summary>
        /// <param name="user">The SOLMETOR Classic user</param>
        public SolmetorClassicConnectedUser(SolmetorUser user)
        {
            // FirstName and Username both come from the user's name here.
            mUserName = user.Name;
            mUser = user;
            WriteTraceInfo();
        }

        /// <summary>
        /// Constructs the Classic connected user
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="access">Access level</param>
        /// <param name="ftpReadEnabled">FTP read permission</param>
        /// <param name="ftpWriteEnabled">FTP write permission</param>
        /// <param name="customViewDefaultEnabled">Use the custom view in 2-View mode (rather than training view) as the default view for the user</param>
        public SolmetorClassicConnectedUser(
            string username,
            string password,
            SolmetorInSightSecurityAccess access,
            bool ftpReadEnabled,
            bool ftpWriteEnabled,
            bool customViewDefaultEnabled)
        {
            mUserName = username;
            // The wrapped user is named "internal" with an empty password, so FirstName returns
            // "internal" while Username returns the name that was passed in.
            mUser = new SolmetorUser("internal", string.Empty, access, ftpReadEnabled, ftpWriteEnabled, customViewDefaultEnabled);
            // Tracing runs last because it calls HasModifyPermission, which reads mUser.
            WriteTraceInfo();
        }

        public string Username
        {
            get
            {
                return mUserName;
            }
            set
            {
                //do nothing
            }
        }
        public string FirstName
        {
            get
            {
                return mUser.Name;
            }
            set
            {
                //do nothing
            }
        }
        public string LastName
        {
            get
            {
                return string.Empty;
            }
            set
            {
                //do nothing
            }
        }
        public string UserLevel
        {
            get
            {
                return null;
            }
        }
        public bool FenvavelUser
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// True for every level other than None, including Locked, which grants only a few
        /// permissions.
        /// </summary>
        public bool HasAnyModifyPermissions
        {
            get
            {
                return mUser.Access != SolmetorInSightSecurityAccess.None;
            }
        }
        /// <summary>
        /// HasVisiblePermission always returns true, so the level check alone decides the result.
        /// For example, a Protected user asking for IS.TRIGGER finds it in the protected list and
        /// gets true, while IS.CFG is missing from that list and gives false.
        /// </summary>
        public bool HasModifyPermission(string permission)
        {
            var verified = false;
            switch (mUser.Access)
            {
                case SolmetorInSightSecurityAccess.None:
                    verified = false;
                    break;
                case SolmetorInSightSecurityAccess.Full:
                    verified = VerifyPermissions(permission, mFullModifyPermissions);
                    break;
                case SolmetorInSightSecurityAccess.Protected:
                    verified = VerifyPermissions(permission, mProtectedModifyPermissions);
                    break;
                case SolmetorInSightSecurityAccess.Locked:
                    verified = VerifyPermissions(permission, mLockedModifyPermissions);
                    break;
                default:
                    verified = false;
                    break;
            }
            return verified && HasVisiblePermission(permission);
        }
        public void UserActivity()
        {
        }
        public TimeSpan GetTimeToLogOut()
        {
            return TimeSpan.MaxValue; // no timeout
        }
        public Action LoginTimeout
        {
            get
            {
                return null;
            }
            // Assigned handlers are discarded, so no logout callback ever fires.
            set
            {
            }
        }
        public Action UserInfoChanged
        {
            get
            {
                return null;
            }
        }
        public bool ConnectedToServer
        {
            get
            {
                return false;
            }
        }
        public bool HasAnyVisiblePermissions
        {
            get
            {
                return mUser.Access != SolmetorInSightSecurityAccess.None;
            }
        }
        public bool HasVisiblePermission(string permission)
        {
            return true;
        }

        #region private methods
        /// <summary>
        /// The user's flags decide the named permissions before the list is read, so the level's
        /// list is ignored for them. A Protected user with OnlineJobSaveEnabled gets IS.SAVEALL
        /// even though it is not in the protected list. A Full user without FtpReadEnabled is
        /// refused IS.OPENJOB even though it is in the full list.
        /// </summary>
        private bool VerifyPermissions(string permission, string[] userPermissions)
        {
            switch (permission)
            {
                case "IS.PUTONLINE":
                    return mUser.OnlineOfflineEnabled;
                case "IS.OPENFILE":
                    return mUser.FtpReadEnabled;
                case "IS.WRITEFILE":
                    return mUser.FtpWriteEnabled;
                case "IS.OPENJOB":
                    // Locked users are refused job opening and every save even when their FTP
                    // flags are set.
                    if (mUser.Access == SolmetorInSightSecurityAccess.Locked)
                        return false;

                    return mUser.FtpReadEnabled;

                case "IS.SAVE":
                case "IS.SAVEJOBAS":
                    if (mUser.Access == SolmetorInSightSecurityAccess.Locked)
                        return false;

                    return mUser.FtpWriteEnabled;
                case "IS.SAVEIMAGE":
                    if (mUser.Access == SolmetorInSightSecurityAccess.Locked)
                        return false;

                    return mUser.FtpWriteEnabled;
                case "IS.SAVEALL":
                    return mUser.OnlineJobSaveEnabled;
            }

            foreach (string s in userPermissions)
            {
                if (VerifyPermission(permission, s))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Exact, case-sensitive match only, so holding a parent ID such as IS does not grant
        /// IS.CFG.
        /// </summary>
        private static bool VerifyPermission(string permission, string userPermission)
        {
            if (permission == userPermission)
                return true;

            return false;
        }

        /// <summary>
        /// Logs every permission the user can modify when the switch is at Info level or above. Any
        /// exception is swallowed, so tracing cannot make construction fail.
        /// </summary>
        private void WriteTraceInfo()
        {
            try
            {
                if (mSwitch.TraceInfo)
                {
                    Trace.WriteLine("Classic user created with permissions:", mSwitch.DisplayName);
                    Trace.Indent();
                    foreach (string s in SolmetorPermissionDefinitions.ArrayOfEveryPermission)
                    {
                        if (HasModifyPermission(s))
                            Trace.WriteLine(s, mSwitch.DisplayName);
                    }
                    Trace.Unindent();
                }
            }
            catch
            {
            }
        }

        private readonly SolmetorUser mUser;
        private readonly string mUserName;

        /// <summary>
        /// IDs granted at Full access, subject to the flag checks in VerifyPermissions, which run
        /// first.
        /// </summary>
        private static readonly string[] mFullModifyPermissions = new[]{ "IS", "IS.CFG",
                                                   "IS.CLASSICCFG", "IS.PROTECTEDCFG",
                                                   "IS.IMAGE", "IS.MNT",
                                                   "IS.TRIGGER", "IS.JOB",
                                                   "IS.OPENJOB", "IS.SAVEALL",
                                                   "IS.SAVE", "IS.SAVEJOBAS",
                                                   "IS.EDITJOB", "IS.CFGJOB",
                                                   "IS.CSTMALL",
                                                   "IS.2AUTH",
                                                   "IS.FILE", "IS.OPENFILE",
                                                   "IS.WRITEFILE",
                                                   "IS.JOBEDITOR",
                                                   "IS.OPS",
                                                   "ISE", "ISE.TESTRUN",
                                                   "ISE.OPS", "ISE.JOBEDITOR",
                                                   "ISE.CFG", "ISE.MNT",
                                                   "ISE.BKUP", "ISE.PROTECTEDOPS",
                                                   "ISE.PROTECTEDCFG", "ISE.CFGLAYOUT",
                                                   "ISE.EXIT" };

        private static readonly string[] mProtectedModifyPermissions = new[]{ "IS.CLASSICCFG", "IS.PROTECTEDCFG",
                                                        "IS.IMAGE",
                                                        "IS.OPENJOB", "IS.CFGJOB",
                                                        "IS.TRIGGER",
                                                        "ISE.OPS", "ISE.BKUP",
                                                        "ISE.TESTRUN", "ISE.JOBEDITOR",
                                                        "ISE.PROTECTEDOPS", "ISE.PROTECTEDCFG",
                                                        "ISE.CFGLAYOUT", "ISE.EXIT"};

        private static readonly string[] mLockedModifyPermissions = new[]{ "IS.CLASSICCFG",
                                                     "ISE.OPS",
                                                     "ISE.CFGLAYOUT", "ISE.EXIT" };

        /// <summary>
        /// Its level is read from the application's trace switch configuration under the name
        /// FenvavelPermission.
        /// </summary>
        private static readonly TraceSwitch mSwitch = new TraceSwitch("FenvavelPermission", "Cognex Directory Service Permission Switch");
        #endregion
    }
}
