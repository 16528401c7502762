/*
 * Holds the project's controller runtime settings and returns them through GetSetting as this
 * host's project setting. OnStart runs the base startup first, then creates default settings if
 * the property is still null.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Remote.Modes.Internal
{
    [Layer(ApplicationLayer.RuntimeApplication)]
    [TypeName("ProjectSettingsService")]
    public class ProjectSettingsService : ProjectComponentContainerService, IProjectSettingHost
    {
        /// <summary>
        /// The settings for ControllerRuntime
        /// </summary>
        [Saved]
        public ControllerRuntimeSettings Settings { get; set; }

        /// <inheritdoc />
        public IProjectSetting GetSetting()
        {
            // This can be null if called before OnStart and no settings were assigned.
            return this.Settings;
        }

        /// <inheritdoc />
        protected override string GetServiceName()
        {
            return
                "RuntimeApplicationProjectSettingsService";
        }

        /// <inheritdoc />
        protected override void OnStart()
        {
            base.OnStart();

            // Settings already assigned are kept as they are.
            if (this.Settings == null)
            {
                this.Settings = new ControllerRuntimeSettings();
            }
        }

        /// <inheritdoc />
        protected override void OnStop()
        {
        }
    }
}
