using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Utils;
using System.Composition;
namespace Cognex.Designer.Remote.Modes.Internal
{
    /// <summary>
    /// ProjectSettingsService to manage the VS.IA ProjectSettings
    /// </summary>
    [TypeName("ProjectSettingsService")]
    [Layer(ApplicationLayer.Remote, double.NegativeInfinity)]
    public class ProjectSettingsService : ProjectComponentContainerService, IProjectSettingHost
    {
        /// <summary>
        /// Project Settings for Patmax Redi controller compatibility
        /// </summary>
        [Saved]
        public ControllerRuntimeSettings Settings { get; set; }

        /// <summary>
        /// ISetting interface from the class ProjectSettingsService
        /// </summary>
        /// <returns>Settings object</returns>
        public IProjectSetting GetSetting()
        {
            // Hands back the same instance the service saves, not a copy, so changes made through
            // it are saved with the project.
            return Settings;
        }

        /// <summary>
        /// GetServiceName from the class ProjectSettingsService returns the name of the service
        /// </summary>
        /// <returns>Service Name</returns>
        protected override string GetServiceName()
        {
            return Cognex.Designer.Resources.Resources_Remote.ProjectSettingsName;
        }

        /// <summary>
        /// Method OnStart to initalize the ProjectSettingsService 
        /// </summary>
        protected override void OnStart()
        {
            // The base start runs before the null check so its startup work comes first.
            base.OnStart();
            // Settings may already hold values loaded with the project, so only a missing instance
            // is replaced; existing settings are never overwritten at startup.
            if (Settings == null)
            {
                // Creating defaults here means GetSetting returns a non-null object once the
                // service has started.
                Settings = new ControllerRuntimeSettings();
            }
        }

        /// <summary>
        /// Method OnStop is not used 
        /// </summary>
        protected override void OnStop()
        {
        }
    }
}
