namespace Cognex.Designer.Core
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Properties;

    /// <summary>
    /// This service gives the ability to change the behavior of the framework Async Operations
    /// to parallel or in sequence.
    /// </summary>
    [Layer(ApplicationLayer.CoreService)]
    public class ExperimentalSettingsService : ApplicationService, IProjectSettingHost
    {
        /// <summary>
        /// The same ExperimentalSettings instance that was injected. GetSetting returns it as is,
        /// so edits through the returned setting change this service's settings.
        /// </summary>
        private ExperimentalSettings experimentalSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExperimentalSettingsService"/> class
        /// </summary>
        public ExperimentalSettingsService(ExperimentalSettings experimentalSettings)
        {
            this.experimentalSettings = experimentalSettings;
        }

        /// <summary>
        /// Returns Experimental Settings object.
        /// </summary>
        /// <returns>ProjectSetting.</returns>
        public IProjectSetting GetSetting()
        {
            // Returns the stored reference rather than a copy.
            return this.experimentalSettings;
        }

        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <returns>The name of the service.</returns>
        protected override string GetServiceName()
        {
            // Localized display name of the service.
            return Resources.ExperimentalSettingsService;
        }

        /// <summary>
        /// Starts the service.
        /// </summary>
        protected override void OnStart()
        {
            // nothing to do here.
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        protected override void OnStop()
        {
            // nothing to do here.
        }
    }
}
