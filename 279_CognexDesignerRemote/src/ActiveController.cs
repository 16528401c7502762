/*
 * Publishes one controller, described by a startup entry, to the composition container as both the
 * active controller and the remote host. The constructor turns that entry into a ControllerInfo
 * and keeps the credential storage and factory provider. FileSystem builds a new
 * ControllerFileSystem on each access from the info, the loaded credentials and the provider, and
 * Name forwards to Info.Name.
 */
namespace Cognex.Designer.Remote
{
    using Cognex.Designer.Remote.FileSystem;
    using Cognex.Designer.Core;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    [Export(typeof(IActiveController))]
    [Export(typeof(IRemoteHost))]
    [Shared]
    internal class ActiveController : IActiveController, IRemoteHost
    {
        private readonly Cognex.Designer.Core.Project.IUserCredentialStorage _userCredentialStorage;

        private readonly ProjectDirectoryFactoryProvider _factoryProvider;

        private readonly ControllerInfo _info;

        [ImportingConstructor]
        public ActiveController(IStartupInfo startupInfo, Core.Project.IUserCredentialStorage userCredentialStorage, ProjectDirectoryFactoryProvider factoryProvider)
        {
            if (startupInfo.Exists(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0)))
            {
                _info = new ControllerInfo((string) startupInfo.Get(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0)));
                _userCredentialStorage = userCredentialStorage;
                _factoryProvider = factoryProvider;
            }
        }

        public ControllerInfo Info
        {
            get
            {
                return _info;
            }
        }

        public IControllerFileSystem FileSystem
        {
            get
            {
                // Credentials are loaded again on every access, and a new file system object is
                // returned each time.
                return new ControllerFileSystem(Info, _userCredentialStorage.Load(), _factoryProvider);
            }
        }

        public string Name
        {
            get
            {
                return Info.Name;
            }
        }
    }
}
