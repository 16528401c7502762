using System.ComponentModel;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Core
{
  /// <summary>
  /// Implementation of the experimental settings service.
  /// </summary>
  [Layer(ApplicationLayer.CoreService)]
  public class ExperimentalSettingsService : ApplicationService, IProjectSettingHost
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ExperimentalSettingsService"/> class.
    /// </summary>
    /// <param name="experimentalSettings">The experimental settings.</param>
    public ExperimentalSettingsService(ExperimentalSettings experimentalSettings)
    {
      // The injected instance is the shared export, so changes made through GetSetting are seen by
      // every holder of ExperimentalSettings.
      ExperimentalSettings = experimentalSettings;
    }

    private ExperimentalSettings ExperimentalSettings { get; set; }

    /// <inheritdoc/>
    public IProjectSetting GetSetting()
    {
      // Returns the live instance rather than a copy; edits made by the settings host apply at
      // once.
      return ExperimentalSettings;
    }

    /// <inheritdoc/>
    protected override string GetServiceName()
    {
      // The service name is fixed to the type name, so renaming the class changes it.
      return nameof(ExperimentalSettingsService);
    }

    /// <inheritdoc/>
    protected override void OnStart()
    {
    }

    /// <inheritdoc/>
    protected override void OnStop()
    {
    }
  }
}
