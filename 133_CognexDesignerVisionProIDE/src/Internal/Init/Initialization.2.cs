/*
 * Registers the IDE's settings types so they can be resolved and shown in the IDE. The assembly
 * that holds DeploymentSettings is added to the type resolver first. Then each of six settings
 * models is paired with its view model and view, and the web HMI environment setting is fetched
 * once.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Deployer;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Implementation.Web;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.IDE.Internal.Views;

namespace Cognex.Designer.VisionPro.IDE.Internal.Init
{
  public class Initialization : IInitialization
  {
    #region --- Methods ---
    public bool Initialize()
    {
      // The whole assembly that defines DeploymentSettings is registered, not only that one type.
      SystemTypeResolver.Add(typeof(DeploymentSettings).Assembly);
      ViewManager.RegisterView(typeof(DeploymentSettings), typeof(DeploymentSettingsViewModel), typeof(DeploymentSettingsView));
      ViewManager.RegisterView(typeof(TaskSettings), typeof(PerformanceSettingsViewModel), typeof(PerformanceSettingsView));
      ViewManager.RegisterView(typeof(VproGeneralSettings), typeof(VproGeneralSettingsViewModel), typeof(VproGeneralSettingsView));
      ViewManager.RegisterView(typeof(HmiWebServerSettings), typeof(WebHmiServerSettingsViewModel), typeof(WebServerSettingsView));
      ViewManager.RegisterView(typeof(WebHmiEnvironmentSettings), typeof(WebHmiEnvironmentSettingsViewModel), typeof(WebHmiEnvironmentSettingsView));
      ViewManager.RegisterView(typeof(TelemetrySettings), typeof(TelemetrySettingsViewModel), typeof(TelemetrySettingsView));
      // The returned setting is not kept, so this call is here for its effect on the environment
      // settings store, not for its value.
      EnvironmentSettings.GetSetting<WebHmiEnvironmentSettings>(WebHmiEnvironmentSettings.Key);
      // Always returns true; a failure in any call above surfaces as an exception, never as false.
      return true;
    }
    #endregion --- Methods ---
  }
}
