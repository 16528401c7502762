/*
 * Static facade for user automation: every member looks up the "user-management" component from
 * the host register on each call and forwards to the matching UserManagementService member, so
 * nothing is cached here and each call uses whichever component is registered at that moment. The
 * configuration is changed by replacing the whole UserConfiguration object. If the registered
 * component is not a UserManagementService, the cast throws InvalidCastException.
 */
namespace Cognex.Designer.Authentication.Internal.Automation
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    internal static class Authentication
    {
        public static UserAuthenticator CurrentAuthenticator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => RegisterService().Authentication;
        }

        /// <summary>
        /// Puts the username and password ahead of the extra field values, so AddUser("u", "p", 5,
        /// true) passes { "u", "p", 5, true }. Passing null as the field array makes Concat throw
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddUser(string username, string password, params object[] fieldValues) =>
            RegisterService().AddUser(new object[] { username, password }.Concat(fieldValues).ToArray());

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsUser(string username) => RegisterService().UserExists(username);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Login(string username, string password) =>
            RegisterService().Login(username, password);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Logout() => RegisterService().Logout();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveUser(string username) => RegisterService().DeleteUser(username);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetConfiguration(
            string authenticationType,
            UserField[] fields,
            Dictionary<string, object> settings = null) =>
            RegisterService().Configuration = new UserConfiguration
                {
                    AuthenticationType = authenticationType,
                    Fields = fields,
                    Settings = settings,
                };

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static UserManagementService RegisterService() =>
            (UserManagementService)Core.Internal.Host.Register.GetComponent("user-management");
    }
}
