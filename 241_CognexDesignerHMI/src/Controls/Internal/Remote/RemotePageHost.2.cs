using Cognex.Designer.Core;
using System.Windows;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
    /// <summary>
    /// This version of the TestHostControl registers the HMI server.
    /// </summary>
    internal class RemotePageHost : TestHostControl
    {
        private readonly IGeneralProjectSettings _projectSettings;
        private readonly IStartupInfo _startup;
        private IHostApplication _hostApp;

        public RemotePageHost(IStartupInfo startupInfo, IHostApplication application, IGeneralProjectSettings projectSettings)
            : base(startupInfo)
        {
            _startup = startupInfo;
            _hostApp = application;
            _projectSettings = projectSettings;
        }

        /// <summary>
        /// Initialize the canvas and all pages
        /// </summary>
        public override void Init()
        {
            // Pages are hidden, positioned and the default page activated before the server
            // becomes reachable.
            base.Init();

            // Register HMI server at Xproc channel
            StartHmiServer();
        }

        /// <summary>
        /// Start HMI Server at XProc channel
        /// </summary>
        private void StartHmiServer()
        {
            // The channel is named after the CustomProject startup value when it is present and
            // non-empty. Otherwise the project name from settings is used.
            if (_startup.Exists(FileLocation.CustomProject) && !string.IsNullOrEmpty(_startup.Get(FileLocation.CustomProject)))
                XProcConfig.RegisterChannel(true, _startup.Get(FileLocation.CustomProject));
            else
                XProcConfig.RegisterChannel(true, _projectSettings.Settings.ProjectName);

            // Exposes this host under the fixed HMIServerName on the channel just registered.
            XProcConfig.RegisterService<XProcHmiServer>(new XProcHmiServer(this), XProcHmiServer.HMIServerName);
        }
    }
}
