/*
 * Registers the VisionPro IDE's settings types with the designer at startup. It adds the assembly
 * that holds DeploymentSettings to the system type resolver, then pairs each settings model type
 * with a view model and a view through ViewManager. Finally it requests the web HMI environment
 * setting once, and it reports success with true on every call.
 */
using Cognex.Designer.VisionPro.Implementation.Web;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Deployer;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;

namespace Cognex.Designer.VisionPro.IDE.Internal.Init
{
    public class Initialization : IInitialization
    {
        /// <summary>
        /// Service initializaion.
        /// </summary>
        public bool Initialize()
        {
            // Lets the type resolver find types defined in the assembly that contains
            // DeploymentSettings.
            SystemTypeResolver.Add(typeof(DeploymentSettings).Assembly);

            // Views
            ViewManager.RegisterView(typeof(DeploymentSettings), typeof(DeploymentSettingsViewModel), typeof(Views.DeploymentSettingsView));
            // Each call binds one settings type to its view model and view; TaskSettings is shown
            // through the performance settings view.
            ViewManager.RegisterView(typeof(TaskSettings), typeof(PerformanceSettingsViewModel), typeof(Views.PerformanceSettingsView));
            ViewManager.RegisterView(typeof(VproGeneralSettings), typeof(VproGeneralSettingsViewModel), typeof(Views.VproGeneralSettingsView));
            ViewManager.RegisterView(typeof(HmiWebServerSettings), typeof(WebHmiServerSettingsViewModel), typeof(Views.WebServerSettingsView));
            ViewManager.RegisterView(typeof(WebHmiEnvironmentSettings), typeof(WebHmiEnvironmentSettingsViewModel), typeof(Views.WebHmiEnvironmentSettingsView));
            ViewManager.RegisterView(typeof(TelemetrySettings), typeof(TelemetrySettingsViewModel), typeof(Views.TelemetrySettingsView));

            // The returned setting is discarded, so this line matters only for whatever GetSetting
            // does when it is called.
            EnvironmentSettings.GetSetting<WebHmiEnvironmentSettings>(WebHmiEnvironmentSettings.Key);

			return true;
        }
    }
}
