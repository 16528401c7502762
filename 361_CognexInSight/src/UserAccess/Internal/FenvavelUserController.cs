/*
 * Maps users between the directory client's User and CognexPermission records and the UserProxy
 * and PermissionProxy types. Each operation goes through the client that the given controller
 * currently holds.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.InSight.UserAccess.Internal
{
    internal class FenvavelUserController : ISolmetorFenvavelUserController, System.IDisposable
    {
        public FenvavelUserController(FenvavelController controller)
        {
            _controller = controller;
        }

        /// <summary>
        /// Read on every access, so each call uses whatever client the controller holds at that
        /// moment.
        /// </summary>
        private FENVAVELClient Client
        {
            get
            {
                return _controller.FenvavelClient;
            }
        }

        public List<UserProxy> GetUsers()
        {
            var users = new List<UserProxy>();
            var cdsusers = Client.Users.GetUsers();
            foreach (var user in cdsusers)
            {
                // Null login, name and password values come back as empty strings. Remote
                // authentication is reported as enabled when the stored RemoteAuthUser is
                // non-empty.
                var permissions = user.Permissions.ConvertAll(
                    p => new PermissionProxy()
                    {
                        CognexUID = p.CognexUID,
                        EntityRef = p.EntityRef,
                        UserLevelRef = p.UserLevelRef
                    });
                users.Add(new UserProxy()
                {
                    Login = user.Login ?? string.Empty,
                    GivenName = user.GivenName ?? string.Empty,
                    Surname = user.Surname ?? string.Empty,
                    Password = user.Password ?? string.Empty,
                    UID = user.CognexUID,
                    RequirePasswordReset = user.RequirePasswordReset,
                    RemoteAuthEnabled = string.IsNullOrEmpty(user.RemoteAuthUser) ? false : true,
                    Permissions = permissions
                });
            }
            return users;
        }

        public void AddUpdateUsers(List<UserProxy> users)
        {
            // An empty list sends nothing; otherwise all users go to the client in a single call.
            if (users.Count > 0)
            {
                // empty strings are actually null strings in FENVAVEL
                var list = from user in users select new User()
                {
                    CognexUID = user.UID,
                    GivenName = user.GivenName ?? string.Empty,
                    Surname = user.Surname ?? string.Empty,
                    Login = user.Login ?? string.Empty,
                    Password = user.Password ?? string.Empty,
                    Permissions = user.Permissions != null ? user.Permissions.ConvertAll(p => new CognexPermission()
                    {
                        EntityRef = p.EntityRef,
                        CognexUID = p.CognexUID,
                        UserLevelRef = p.UserLevelRef
                    }) : null
                };
                Client.Users.AddUpdateUsers(list.ToList());
            }
        }

        public void ChangePassword(string username, string oldPassword, string newPassword)
        {
            UserCredentials credentials = new UserCredentials(username, oldPassword);
            Client.Users.SetUserPassword(credentials, newPassword);
        }

        public void DeleteUsers(List<UserProxy> users)
        {
            if (users.Count > 0)
            {
                // Makes one delete call per user by UID. If a call throws, the users deleted
                // before it stay deleted.
                users.ForEach(u => Client.Users.DeleteUser(u.UID));
            }
        }

        #region Implementation of IDisposable
        /// <summary>
        /// Holds no resources of its own, and the controller is not disposed here.
        /// </summary>
        public void Dispose()
        {
            //nothing to do yet
        }

        private readonly FenvavelController _controller;
        #endregion
    }
}
