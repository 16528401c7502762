/*
 * Keeps the project's controller runtime settings in a saved property and returns them through the
 * settings host interface, creating default settings at start when none were loaded.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Remote.Modes.Internal
{
    [Layer(ApplicationLayer.Implementation, double.NegativeInfinity)]
    [TypeName("ProjectSettingsService")]
    public class ProjectSettingsService : ProjectComponentContainerService, IProjectSettingHost
    {
        [Saved]
        public ControllerRuntimeSettings Settings { get; set; }

        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        protected override string GetServiceName()
        {
            return "Project Settings";
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Settings is null when nothing was saved, so GetSetting returns a non-null value only
            // after start.
            if (Settings == null)
                Settings = new ControllerRuntimeSettings();
        }

        /// <summary>
        /// Stopping keeps Settings and skips the base implementation.
        /// </summary>
        protected override void OnStop() { }
    }
}
