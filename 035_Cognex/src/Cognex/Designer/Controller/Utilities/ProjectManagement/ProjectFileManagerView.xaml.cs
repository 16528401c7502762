/*
 * Opens a project-management document that, on start, builds one file-system view model per
 * selected target, each with its own remote connection, stored credential and client connection
 * version, and binds the view to itself. On stop, it disconnects every connection those view
 * models hold, so the start and stop overrides must run as a pair.
 */
using System.Collections.ObjectModel;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.Projects.ViewModels;
using Cognex.Explorer.Common;
using Cognex.Explorer.Integration;
using Cognex.Designer.Controller.Utilities.Properties;
using Cognex.Designer.Remote.Editor.Projects.Helpers;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.InSight.Devices;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.CogNamer.Client;
using System.Net;

namespace Cognex.Designer.Controller.Utilities.ProjectManagement
{
    /// <summary>
    /// Interaction logic for ProjectFileManagerView.xaml
    /// </summary>
    public class ProjectFileManagerView : DocumentBase
    {
        /// <summary>
        /// Filled in OnStarted with one entry per selected target, in selection order; OnStopped
        /// walks the same list to disconnect.
        /// </summary>
        public ObservableCollection<FileSystemViewModel> Controllers { get; } = new ObservableCollection<FileSystemViewModel>();

        protected override void OnStarted()
        {
            base.OnStarted();
            Title = Resources.ManageProjects;

            foreach (var target in SelectedTargets)
            {
                // The cast throws if the target's node attribute is not a CogNamerDevice, which
                // stops the loop for the remaining targets.
                var info = ((CogNamerDevice)target.Attributes[Cognex.Designer.InSight.Devices.Constants.NodeProperty]).AsControllerInfo();
                string version = null;
                // If the argument exists but is not a string, the "as" cast leaves the version
                // null instead of falling back to the host version.
                if (ExecutingArguments.TryGetValue(ControlArguments.ClientConnectionVersion, out object obj))
                    version = obj as string;
                else
                    //support older components that didn't pass this argument (they need the current host's version)
                    //since this is only used for the path at the moment, it shouldn't matter which version we end up with for versioning control
                    version = RemoteHost.GetVersion();

                var connectionInformation = new ConnectionInformation();
                connectionInformation.ClientConnectionVersion = version;
                RemoteConnectionService cs = new RemoteConnectionService(new RemoteController(info), connectionInformation);
                // The credential is read again from storage for each controller, so every view
                // model gets its own NetworkCredential.
                var vm = new FileSystemViewModel(info, cs, ProjectFolders.GetFolders(), InitCredential(), false);

                Controllers.Add(vm);
            }

            // Set after the loop, so bindings first see the fully populated collection.
            DataContext = this;
        }

        protected override void OnStopped()
        {
            base.OnStopped();
            foreach (var remote in Controllers)
            {
                remote.Connection.Disconnect();
            }
        }

        private NetworkCredential InitCredential()
        {
            // Empty defaults mean a credential is still built when nothing is stored.
            string username = string.Empty;
            string password = string.Empty;

            if (AppStorage.Exists(nameof(username)))
            {
                username = AppStorage.Get(nameof(username));
            }

            if (AppStorage.Exists(nameof(password)))
            {
                password = AppStorage.Get(nameof(password));
            }

            return new NetworkCredential(username, password);
        }

        /// <summary>
        /// Adapts a ControllerInfo to the connection service's interfaces; Name is null when Info
        /// is null.
        /// </summary>
        private class RemoteController : IActiveController, IRemoteHost
        {
            public RemoteController(ControllerInfo info)
            {
                Info = info;
            }

            public IControllerFileSystem FileSystem { get; }
            public ControllerInfo Info { get; }
            public string Name => Info?.Name;
        }

        /// <summary>
        /// Holds only the client version passed to the connection service.
        /// </summary>
        private class ConnectionInformation : IRemoteConnectionInformation
        {
            public string ClientConnectionVersion { get; set; }
        }
    }
}
