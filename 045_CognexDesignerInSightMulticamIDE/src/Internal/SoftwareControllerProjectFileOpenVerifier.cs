/*
 * Decides whether a project file may be opened, and is exported through MEF as an
 * IProjectFileOpenVerifier. When advanced view or development mode is available, VerifyVersion
 * defers to the default verifier and VerifyView checks nothing. Otherwise VerifyVersion rejects a
 * project whose API version is above the system's or below 6.0, and VerifyView rejects a project
 * that is not in advanced view. VerifyProject runs regardless of those features: for advanced-view
 * projects it finds the spreadsheet content in the IDE content tree and requires the device named
 * by its GenericVisionTool entry under the first registered device service.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Internal
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Composition;

  using Cognex.Diagnostics.Logging;
  using Cognex.Designer.Remote;
  using Cognex.Designer.Remote.Internal;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Implementation;
  using Cognex.Designer.Implementation.Project;
  using Cognex.Designer.InSight.IDE;
  using Cognex.Designer.Devices.Internal;

  [Export(typeof(IProjectFileOpenVerifier))]
  internal class SoftwareControllerProjectFileOpenVerifier : IProjectFileOpenVerifier
  {
    private readonly IRegister _register;
    private readonly IMultiCameraStartupInfo _multiCameraStartupInfo;
    /// <summary>
    /// Used only when advanced view or development mode is available.
    /// </summary>
    private readonly DefaultProjectFileOpenVerifier _defaultVerifier = new DefaultProjectFileOpenVerifier();
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(SoftwareControllerProjectFileOpenVerifier));
    /// <summary>
    /// Compared by Major and Minor only, so 6.0.3 counts as equal to 6.0.
    /// </summary>
    private readonly Version _minimumProjectVersion = new Version(6, 0);

    [ImportingConstructor]
    public SoftwareControllerProjectFileOpenVerifier(IRegister register, IMultiCameraStartupInfo multiCameraStartupInfo)
    {
      _register = register;
      _multiCameraStartupInfo = multiCameraStartupInfo;
    }

    public void VerifyVersion(Core.ISystemInformation systemInfo, ProjectFileMetaData projectMetaData, string projectFileName)
    {
      if (Cognex.SoftwareController.Common.SecurityFeature.IsAdvancedViewAvailable
        || Cognex.SoftwareController.Common.SecurityFeature.IsDevelopmentModeAvailable)
      {
        _defaultVerifier.VerifyVersion(systemInfo, projectMetaData, projectFileName);
      }
      else if (LessThan(projectMetaData.APIVersion, systemInfo.ApiVersion))
      {
        _logger.Trace(string.Format(Properties.Resources.NotSupportedJobVersion, projectMetaData.APIVersion, systemInfo.ApiVersion));
        // The trace gets both versions, while the exception message is formatted with only the
        // file name without extension.
        throw new ProjectFileException(string.Format(Properties.Resources.NotSupportedJobVersion, Path.GetFileNameWithoutExtension(projectFileName)));
      }
      else if (LessThan(_minimumProjectVersion, projectMetaData.APIVersion))
      {
        _logger.Trace(string.Format(Properties.Resources.NotSupportedJobVersion, projectMetaData.APIVersion, systemInfo.ApiVersion));
        throw new ProjectFileException(string.Format(Properties.Resources.NotSupportedJobVersion, Path.GetFileNameWithoutExtension(projectFileName)));
      }
    }

    public void VerifyView(string settingsLayoutMode, string projectFileName)
    {
      if (!Cognex.SoftwareController.Common.SecurityFeature.IsAdvancedViewAvailable
        && !Cognex.SoftwareController.Common.SecurityFeature.IsDevelopmentModeAvailable)
      {
        // The job has to be in advanced view otherwise the
        // sensor can't be started.
        if (settingsLayoutMode != Cognex.Designer.Implementation.Project.ProjectExtensions.AdvancedViewMode)
        {
          throw new ProjectFileException(string.Format(Cognex.Designer.InSight.Multicam.IDE.Properties.Resources.NotSupportedJobType, Path.GetFileNameWithoutExtension(projectFileName)));
        }
      }
    }

    public void VerifyProject(Cognex.Designer.Core.Project.IProject project)
    {
      var generalSettings = project.GetMetaData<Core.GeneralSettings>("GeneralSettings");
      // A direct cast, so a non-ProjectContent "IDE" entry throws InvalidCastException.
      var projectContent = (Core.ProjectContent)project.GetContent("IDE");
      // Projects not in advanced view pass without any spreadsheet or device check.
      if (generalSettings.LayoutMode != Cognex.Designer.Implementation.Project.ProjectExtensions.AdvancedViewMode)
      {
        return;
      }

      var spreadSheetContent = FindContent(projectContent, "SpreadSheetContent");
      if (spreadSheetContent == null)
      {
        throw new ProjectFileException(Cognex.Designer.InSight.Multicam.IDE.Properties.Resources.DoesNotContainSpreadsheet);
      }

      object genericVisionTool;
      // A missing entry or a non-string value both yield null and end in the exception below.
      var genericVisionToolname = spreadSheetContent.Content.TryGetValue("GenericVisionTool", out genericVisionTool) ? genericVisionTool as string : null;

      if (genericVisionToolname == null)
      {
        throw new ProjectFileException(Cognex.Designer.InSight.Multicam.IDE.Properties.Resources.NoDeviceAssignedToSpreadsheet);
      }

      // First() throws if no IDeviceService is registered, and SingleOrDefault throws if two
      // devices share the name.
      if (_register.GetAll().OfType<IDeviceService>().First()
        .ChildComponents.OfType<Cognex.Designer.InSight.Multicam.Device.InSightDevice>()
        .SingleOrDefault(device => device.Handle.Name == genericVisionToolname) != null)
      {
        return;
      }

      // Starfish and emulator setups get their own missing-camera message.
      if (_multiCameraStartupInfo.IsStarfish || _multiCameraStartupInfo.IsEmulator)
      {
        throw new ProjectFileException(string.Format(Cognex.Designer.InSight.Multicam.IDE.Properties.Resources.MissingJobCameraStarfish, genericVisionToolname));
      }

      throw new ProjectFileException(string.Format(Cognex.Designer.InSight.Multicam.IDE.Properties.Resources.MissingJobCamera, genericVisionToolname));
    }

    /// <summary>
    /// Depth-first, pre-order search: a node is tested before its sub-contents, the first exact
    /// ContentPath match wins, and null means no node matched.
    /// </summary>
    private Core.ProjectContent FindContent(Core.ProjectContent content, string contentPath)
    {
      if (content.ContentPath == contentPath)
      {
        return content;
      }

      foreach (var subContent in content.SubContents)
      {
        var foundContent = FindContent(subContent, contentPath);
        if (foundContent != null)
        {
          return foundContent;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns true when the first version is higher than the second, comparing Major, then Minor
    /// only when the majors are equal. For example, (7.0, 6.9) gives true, (6.1, 6.1) gives false
    /// and (5.9, 6.0) gives false.
    /// </summary>
    private bool LessThan(Version fpaVersion, Version sensorVersion)
    {
      if (fpaVersion.Major == sensorVersion.Major)
      {
        return fpaVersion.Minor > sensorVersion.Minor;
      }
      else if (fpaVersion.Major > sensorVersion.Major)
      {
        return true;
      }
      return false;
    }
  }
}
