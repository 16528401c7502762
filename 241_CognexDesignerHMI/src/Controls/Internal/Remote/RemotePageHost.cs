using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal.Runtime.Remote;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
    /// <summary>
    /// Handler for managing HMI pages in a remote environment.
    /// </summary>
    internal class RemotePageHost : TestHostControl
    {
        private readonly IGeneralProjectSettings _projectSettings;
        private readonly IStartupInfo _startupInfo;

        private IHostApplication _application;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="startupInfo">The startup information</param>
        /// <param name="application">The host application</param>
        /// <param name="projectSettings">The project settings</param>
        public RemotePageHost(IStartupInfo startupInfo, IHostApplication application, IGeneralProjectSettings projectSettings) : base(startupInfo)
        {
            _startupInfo = startupInfo;
            _application = application;
            _projectSettings = projectSettings;
        }

        /// <summary>
        /// Init the HMI
        /// </summary>
        public override void Init()
        {
            // Pages are hidden, positioned and defaults shown before the server can reach this
            // host.
            base.Init();

            RegisterChannel();
         }

        /// <summary>
        /// Register a communication channel.
        /// </summary>
        private void RegisterChannel()
        {
            // Check to see if we're dealing with local or remote.
            var projectName = _startupInfo.Exists(StartupInfoNames.RemoteProject) && !string.IsNullOrEmpty(_startupInfo.Get(StartupInfoNames.RemoteProject)) ? _startupInfo.Get(StartupInfoNames.RemoteProject) : _projectSettings.Settings.ProjectName;
            // The channel must exist before the HMI service is registered on it.
            XProcConfig.RegisterChannel(true, projectName);

            // Register our communication channel
            XProcConfig.RegisterService(new XProcHmiServer(this), ProcessNames.HMI);
        }
    }
}
