/*
 * Connects the deployment dialog to the project settings and the deployment run. RefreshFromModel
 * fills ProjectName and ProjectVersion from the general project settings, and UpdateModel writes
 * them back and then calls Deploy. Deploy applies unsaved document changes, calls the deployment
 * service behind a background wait indicator, then logs any failure and shows an error or success
 * message. Validation runs the base checks first and then checks both properties as a file name
 * and a file version.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Infrastructure.Deployment;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;

using ICog.Designer.VisionPro.IDE.Internal.Infrastructure.ServiceLocationRegistration;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  /// <summary>
  /// Responsible for handling the Deployment dialog.
  /// </summary>
  public class DeploymentViewModel : DeploymentSettingsViewModel
  {
    #region private members

    [ServiceDependency]
    private readonly IDeploymentService _deploymentService;

    [ServiceDependency]
    private readonly IDocumentManager _documentManager;

    [ServiceDependency]
    private readonly ILogger _logger;

    [ServiceDependency]
    private readonly IGeneralProjectSettings _generalSettings;

    [ServiceDependency]
    private readonly Cognex.Designer.Core.Project.IProjectSource _projectSource;

    [ServiceDependency]
    private readonly IBackgroundWaiter _backgroundWaiter;

    /// <summary>
    /// Backing fields for the two bound properties; their setters raise a change notification on
    /// every assignment, even when the value is unchanged.
    /// </summary>
    private string _projectName;
    private string _projectVersion;

    #endregion

    #region public properties

    /// <summary>
    /// Gets or sets the name of the project.
    /// </summary>
    /// <value>
    /// The name of the project.
    /// </value>
    public string ProjectName
    {
      get { return _projectName; }
      set
      {
        _projectName = value;
        OnPropertyChanged(nameof(ProjectName));
      }
    }

    /// <summary>
    /// Gets or sets the project version.
    /// </summary>
    /// <value>
    /// The project version.
    /// </value>
    public string ProjectVersion
    {
      get { return this._projectVersion; }
      set
      {
        this._projectVersion = value;
        this.OnPropertyChanged(nameof(ProjectVersion));
      }
    }

    #endregion

    #region Overrides of DeploymentSettingsViewModel

    public override void RefreshFromModel()
    {
      base.RefreshFromModel();

      // if project name is empty refresh projectname based on path
      if (string.IsNullOrEmpty(_generalSettings.Settings.ProjectName) && !string.IsNullOrEmpty(_projectSource.ProjectPath.LocalPath))
      {
        // DirectoryInfo.Name is the last path segment, so a path ending in \Line1 gives "Line1";
        // the default is stored in the settings as well as shown.
        var directoryInfo = new DirectoryInfo(_projectSource.ProjectPath.LocalPath);
        _generalSettings.Settings.ProjectName = directoryInfo.Name;
      }

      this.ProjectName = _generalSettings.Settings.ProjectName;
      this.ProjectVersion = _generalSettings.Settings.Version.ToString();
    }

    public override Cognex.Designer.Deployer.DeploymentSettings UpdateModel(bool updateOrCreate = true)
    {
      // The base result is not used; Model is returned after deployment.
      base.UpdateModel(updateOrCreate);

      // save model in solution file
      _generalSettings.Settings.ProjectName = ProjectName;
      // Version.Parse throws on text such as "1.x" or "5", because it needs two to four numeric
      // parts, so ProjectVersion must already parse here.
      _generalSettings.Settings.Version = System.Version.Parse(ProjectVersion);

      // start deploy
      Deploy();

      return Model;
    }

    protected override IEnumerable<string> GetPropertiesToValidate()
    {
      return new[] { nameof(ProjectName), nameof(ProjectVersion) };
    }

    protected override bool ValidateProperty(string propertyName, out string errorMessage)
    {
      // A base failure returns the base message unchanged and skips the checks below.
      if (!base.ValidateProperty(propertyName, out errorMessage))
        return false;

      // Cleared so that property names not handled here pass with an empty message.
      errorMessage = string.Empty;

      if (propertyName == nameof(ProjectName))
        return ValidationHelper.ValidateFilename(ProjectName, out errorMessage);

      if (propertyName == nameof(ProjectVersion))
        return ValidationHelper.ValidateFileVersion(ProjectVersion, ref errorMessage, true);

      return true;
    }

    #endregion

    #region private methods

    private void Deploy()
    {
      // Apply pending changes
      if (!this._documentManager.ApplyUnsavedChanges())
      {
        return;
      }

      // The exception is kept so the error box appears only after the using block has disposed the
      // wait indicator.
      System.Exception error = null;

      // start deploy.
      using (_backgroundWaiter.Wait(Resources.Deploying))
      {
        try
        {
          // A Model that does not implement IDeploymentSettings throws InvalidCastException here,
          // which is caught and reported like a service failure.
          this._deploymentService.Deploy((IDeploymentSettings)this.Model);
        }
        catch (System.Exception ex)
        {
          this._logger.WarnException("Deploy service failed!", ex);
          error = ex;
        }
      }

      if (error != null)
      {
        MessageBoxHelper.ShowError(Resources.DeploymentHasFailedPleaseCheckDetailedLogFilesFor, Resources.DeploymentFailed);

        return;
      }

      // The success text receives the project name as {0} and the deployment folder as {1}.
      MessageBoxHelper.ShowInformation(string.Format(Resources._0HasBeenSuccessfullyDeployedTo1, ProjectName, this.DeploymentFolder), Resources.DeploymentSuccessful);
    }

    #endregion
  }
}
