/*
 * Keeps a user name and password in the application storage service, which it takes from the
 * shell's app host, and is exported as a single shared credential store. Load reads both entries
 * and falls back to fixed values when an entry is absent, while Save writes both entries from the
 * given credential.
 */
namespace Cognex.Designer.InSight.App
{
    using System.Composition;
    using System.Net;
    using Explorer.Common.AppServices;
    using Cognex.Designer.Core.Project;

    [Export(typeof(IUserCredentialStorage))]
    [Shared]
    internal class ApplicationUserCredentials : IUserCredentialStorage
    {
        private readonly IApplicationStorage storage;
        public const string UserNameKey = "Username";
        public const string PasswordKey = "Password";
        public const string DefaultUserName = "admin";
        public const string DefaultPassword = "";

        [ImportingConstructor]
        public ApplicationUserCredentials()
        {
            // The storage service is fetched from Shell.AppHost in the constructor rather than
            // imported, so this part can only be built once that host can supply
            // IApplicationStorage.
            storage = Cognex.Designer.InSight.Shell.Shell.AppHost.GetService<IApplicationStorage>();
        }

        public NetworkCredential Load()
        {
            // Each key is checked with Exists before Get, so a key that was never saved yields the
            // fallback value instead of a lookup of a missing entry.
            var userName = storage.Exists(UserNameKey) ? storage.Get(UserNameKey) : DefaultUserName;
            var password = storage.Exists(PasswordKey) ? storage.Get(PasswordKey) : "";
            return new NetworkCredential(userName, password);
        }

        public void Save(NetworkCredential userCredentials)
        {
            // A null userCredentials throws on this line, before either entry is written.
            storage.Set(UserNameKey, userCredentials.UserName);
            storage.Set(PasswordKey, userCredentials.Password);
        }
    }
}
