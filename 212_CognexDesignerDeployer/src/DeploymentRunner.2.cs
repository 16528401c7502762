/*
 * Builds a deployment of the current project. RunPreDeploy caches the project name and version.
 * RunDeploy then prepares the deployment folder, writes a password-protected Project.zip,
 * optionally copies the project folders and file, copies plugins and places an icon file. It then
 * compiles a launcher executable from an embedded source template and puts a shortcut to it on the
 * desktop. RunPreDeploy must run before RunDeploy, because the cached name and version name the
 * launcher, and FullDeploy runs both in that order. One random password goes to both the package
 * and the launcher source.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Plugin;
using Cognex.Designer.Resources;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.VisionPro.Projects;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Deployer {

  public sealed partial class DeploymentRunner {
    private static readonly ILogger s_Logger = LogManager.GetLogger(typeof(DeploymentRunner));

    private readonly IGeneralProjectSettings _generalProjectSettings;
    private readonly ExperimentalSettings _experimentalSettings;
    private readonly IProjectSource _projectSource;
    private readonly ISystemInformation _systemInformation;
    /// <summary>
    /// Set by RunPreDeploy and read when RunDeploy compiles the launcher; null until RunPreDeploy
    /// has run.
    /// </summary>
    private string _projectName;
    private Version _projectVersion;

    /// <summary>
    /// Loads the launcher source template from an embedded resource into SourceFormat; a missing
    /// resource or read error is logged and leaves SourceFormat null instead of throwing.
    /// </summary>
    public DeploymentRunner(ISystemInformation systemInformation, IProjectSource projectSource, IGeneralProjectSettings generalProjectSettings, ExperimentalSettings experimentalSettings) {
      _generalProjectSettings = generalProjectSettings;
      _systemInformation = systemInformation;
      _projectSource = projectSource;
      _experimentalSettings = experimentalSettings;
      try {
        using (var sr = new StreamReader(GetType().Assembly.GetManifestResourceStream("Cognex.Designer.Deployer.Resources.Launcher.txt"))) {
          SourceFormat = sr.ReadToEnd();
        }
      } catch (Exception ex) {
        s_Logger.ErrorException("Unable to read launcher source format", ex);
        SourceFormat = null;
      }
    }

    /// <summary>
    /// Steps run in a fixed order: package, optional project copy, plugins, icon, compile,
    /// shortcut; compile errors throw, while a shortcut failure only sets errorMessage.
    /// </summary>
    public void RunDeploy(IDeploymentSettings settings, out string errorMessage, Boolean isIdeDeployer = true) {
      errorMessage = string.Empty;
      // When overwriting is allowed and the folder already exists, it is deleted and recreated
      // empty; otherwise existing contents stay and each copy step decides per item.
      if (settings.OverwriteFolders && Directory.Exists(settings.DeploymentFolder)) {
        s_Logger.Trace("Exiting deploy because folder already exists and we are not allowed to overwrite folders");
        FileHelper.DeleteFolderSync(settings.DeploymentFolder, out var _);
        Directory.CreateDirectory(settings.DeploymentFolder);
      }
      // Sixteen random lowercase letters; the same value protects Project.zip and is embedded in
      // the launcher source as $Password$.
      var password = CreateRandomString(16);
      if (isIdeDeployer)
        CreatePackage(password, settings.DeploymentFolder);
      else
        CreateRuntimePackage(password, settings.DeploymentFolder);
      // With shared IDE resources the project folders and project file are not copied into the
      // deployment.
      if (!settings.IsShareIdeResources) {
        CopyProjectFolders(settings.DeploymentFolder, settings.OverwriteFolders);
        CopyProjectFile(settings.DeploymentFolder, settings.OverwriteFolders);
      }
      CopyPluginDependencies(settings.DeploymentFolder);
      ImportIcon(settings.DeploymentIcon, settings.DeploymentFolder);
      var launcher = CompileLauncherExe(_projectName, _projectVersion, password, settings);
      var desktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
      // The shortcut goes to the current user's desktop and is named after the launcher file; its
      // error message replaces the empty one set at the start.
      FinalizeExecutable(desktopFolder, launcher, out errorMessage, "");
      s_Logger.Info("Full deployment completed");
    }

    public void RunPreDeploy(IDeploymentSettings settings) {
      _projectName = _generalProjectSettings.Settings.ProjectName;
      _projectVersion = _generalProjectSettings.Settings.Version;

      s_Logger.Info(string.Format("Running pre-deployment of {0} {1} to {2}", _projectName, _projectVersion, settings.DeploymentFolder));
    }

    /// <summary>
    /// Compiles the launcher to &lt;projectName&gt;.exe in the deployment folder and returns that
    /// path; it throws only when a non-warning error is reported, so warnings alone are ignored.
    /// </summary>
    internal string CompileLauncherExe(string projectName, Version projectVersion, string password, IDeploymentSettings settings) {
      // Prefers obj\Launcher.cs in the deployment folder, which ImportIcon writes, and falls back
      // to Launcher.cs beside this assembly; DoCompile uses it as the icon only if the file
      // exists.
      var iconFilePath = Path.Combine(settings.DeploymentFolder, "obj", "Launcher.cs");
      if (!File.Exists(iconFilePath)) {
        iconFilePath = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "Launcher.cs");
      }

      var compResults = DoCompile(projectName, settings.DeploymentFolder, projectVersion, settings.ScaleOption,
        settings.ShouldUseAlternateMonitor, settings.RuntimeScreenLeftAdjust, settings.RuntimeScreenTopAdjust,
        settings.RuntimeScreenMonitorIndex, password, settings.IsWindowedMode, settings.IsShareIdeResources, _systemInformation.ApiVersion.ToString(), _systemInformation.Name, iconFilePath);

      if (compResults.Errors.Count > 0) {
        // The array has one slot more than the error count; that slot stays null and the null
        // check drops it. Each message reads as line, colon, text, e.g. 12:; expected.
        var vErrors = new CompilerError[compResults.Errors.Count + 1];
        compResults.Errors.CopyTo(vErrors, 0);
        var errMessages = vErrors.Where(ce => ce != null && !ce.IsWarning).Select(ce => ce.Line + ":" + ce.ErrorText).ToList();
        if (errMessages.Any()) {
          var joinedErrMessage = string.Join(Environment.NewLine, errMessages);
          throw new Exception("Could not compile launcher", new Exception(joinedErrMessage));
        }
      }

      return compResults.PathToAssembly;
    }

    internal void FullDeploy(IDeploymentSettings settings, out string errorMessage, Boolean isIdeDeployer = true) {
      RunPreDeploy(settings);
      RunDeploy(settings, out errorMessage, isIdeDeployer);
    }

    /// <summary>
    /// With an icon name, writes the matching icon resource's raw bytes to obj\Launcher.cs; an
    /// unknown name returns and leaves any earlier file, and a write failure is only logged. With
    /// no name, the file is deleted so CompileLauncherExe falls back to the default.
    /// </summary>
    private void ImportIcon(string iconName, string deployFolder) {
      var iconPath = Path.Combine(deployFolder, "obj", "Launcher.cs");
      var iconFileInfo = new FileInfo(iconPath);
      if (!string.IsNullOrEmpty(iconName)) {
        var icon =
          Cognex.Designer.Resources.ResourceService.GetService().ChildComponents.OfType<IconResourceComponent>().FirstOrDefault(
            r => r.Name == iconName);
        if (icon == null) {
          return;
        }
        try {
          File.WriteAllBytes(iconPath, icon.DataObject.RawData);
        } catch (Exception ex) {
          s_Logger.WarnException("Failed to export icon file", ex);
        }
      } else {
        if (iconFileInfo.Exists) {
          iconFileInfo.Delete();
        }
      }
    }

    /// <summary>
    /// Removes any earlier Plugins folder, then copies each plugin to be loaded into
    /// Plugins\&lt;company&gt;\&lt;name&gt;\&lt;version&gt;\&lt;architecture&gt;; any failure is
    /// wrapped in one exception.
    /// </summary>
    private void CopyPluginDependencies(string deployFolder) {
      try {
        var pluginFolder = Path.Combine(deployFolder, "Plugins");
        if (System.IO.Directory.Exists(pluginFolder))
          FileHelper.TryForceDelete(pluginFolder, out var forceDeleteFolderError, 1);

        foreach (var pluginConfig in PluginManager.CurrentSettings.PluginsToLoad) {
          var targetDir = Path.Combine(pluginFolder, pluginConfig.CompanyName, pluginConfig.Name, pluginConfig.Version.ToString(), pluginConfig.Architecture.ToString());
          FileHelper.CopyDirectory(pluginConfig.DirectoryPath, targetDir, true, null);
          CopyServiceConfigurationFileFromSourceToTarget(pluginConfig.DirectoryPath, targetDir);
        }
      } catch (Exception ex) {
        throw new Exception("Failed to copy plugins for deployment", ex);
      }
    }

    /// <summary>
    /// Overwrites the copied Services.config with CommonFolder\Configurations\&lt;source folder
    /// name&gt;.config, only when both files exist; e.g. a source folder ending in MyPlugin uses
    /// MyPlugin.config.
    /// </summary>
    private void CopyServiceConfigurationFileFromSourceToTarget(string sourceDirectory, String targetDirectory) {
      var pluginFolderName = new DirectoryInfo(sourceDirectory).Name;
      var destinationFilePath = Path.Combine(targetDirectory, "Services.config");
      var commonConfigFilePath = Path.Combine(PluginManager.CommonFolder, "Configurations", string.Concat(pluginFolderName, ".config"));

      if (File.Exists(commonConfigFilePath) && File.Exists(destinationFilePath)) {
        // Resetting attributes to Normal lets a read-only target be replaced by the copy.
        File.SetAttributes(destinationFilePath, FileAttributes.Normal);
        File.Copy(commonConfigFilePath, destinationFilePath, true);
      }
    }

    /// <summary>
    /// Copies Project.rdproj from the project root when present; with overwriteFolders false, an
    /// existing target makes FileInfo.CopyTo throw.
    /// </summary>
    private void CopyProjectFile(String deploymentFolder, Boolean overwriteFolders) {
      var projectFile = new FileInfo(Path.Combine(_projectSource.ProjectPath.LocalPath, "Project.rdproj"));
      var targetFile = new FileInfo(Path.Combine(deploymentFolder, "Project.rdproj"));
      if (projectFile.Exists) {
        projectFile.CopyTo(targetFile.FullName, overwriteFolders);
      }
    }

    /// <summary>
    /// Copies each top-level project subfolder into the deployment folder; an existing target is
    /// skipped unless overwriting is allowed.
    /// </summary>
    private void CopyProjectFolders(String deploymentFolder, Boolean overwriteFolders) {
      var projectFolder = new DirectoryInfo(_projectSource.ProjectPath.LocalPath);
      foreach (var subFolder in projectFolder.GetDirectories()) {
        // The full folder name is kept, so a folder named "a.b" is copied to "a.b".
        var subFolderName = subFolder.Name;
        var overrideFolderPath = Path.Combine(deploymentFolder, subFolderName);
        if (Directory.Exists(overrideFolderPath) && !overwriteFolders) {
          continue;
        }
        // A folder named Projects, in any letter case, is copied with no predicate; other folders
        // get one that matches names starting with a dot.
        if (IsSubfolderOfProjcts(projectFolder, subFolder)) {
          FileHelper.CopyDirectory(subFolder.FullName, overrideFolderPath, true, null);
        } else {
          FileHelper.CopyDirectory(subFolder.FullName, overrideFolderPath, true, s => s.StartsWith("."));
        }
      }
    }

    /// <summary>
    /// Ensures the deployment folder exists, then has the project source write the
    /// password-protected Project.zip with the general, experimental and current plugin settings;
    /// only an IVisionProProjectSource is accepted.
    /// </summary>
    private void CreatePackage(String password, String deploymentFolder) {
      var packageFile = new FileInfo(Path.Combine(deploymentFolder, "Project.zip"));
      FileHelper.SafeCreateFolder(packageFile.DirectoryName, out var createFolderError);
      if (!string.IsNullOrEmpty(createFolderError)) {
        throw new Exception(createFolderError);
      }

      var v = _projectSource as IVisionProProjectSource;
      if (v == null) {
        throw new Exception(
          "Deployer will only run against solutions that are specific to Cognex.Designer.VisionPro");
      }
      v.CreatePackage(packageFile.FullName, password, _generalProjectSettings.Settings, _experimentalSettings, PluginManager.CurrentSettings);
    }

    /// <summary>
    /// Creates a .lnk in shortcutFolder through the late-bound WScript.Shell COM object; an empty
    /// shortcutName takes the target's name without extension, so Line1.exe gives Line1.lnk. Errors
    /// are logged and returned as a formatted message.
    /// </summary>
    private void FinalizeExecutable(string shortcutFolder, string targetFilePath, out string errorMessage, string shortcutName = "") {
      try {
        errorMessage = string.Empty;
        var targetFile = new FileInfo(targetFilePath);
        if (string.IsNullOrEmpty(shortcutName)) {
          shortcutName = Path.GetFileNameWithoutExtension(targetFile.Name);
        }
        var path = Path.Combine(shortcutFolder, shortcutName + ".lnk");
        dynamic dynObj = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));

        dynamic shortcut = dynObj.CreateShortcut(path);
        shortcut.TargetPath = "\"" + targetFile.FullName + "\"";
        shortcut.Save();
      } catch (Exception ex) {
        s_Logger.ErrorException("Problem creating shortcut", ex);
        errorMessage = string.Format(Cognex.Designer.Deployer.Properties.Resources.UnableToCreateShortcut0, shortcutName);
      }
    }

    /// <summary>
    /// Fills the SourceFormat template by plain text replacement and compiles it to a Windows GUI
    /// executable with LauncherMain2 as entry class, referencing only System and
    /// System.Windows.Forms.
    /// </summary>
    private CompilerResults DoCompile(string name, String targetFolder, Version productVer, RuntimeScreenScale scaleOption,
      Boolean shouldUseAlternateMonitor, Double leftAdjust, Double topAdjust, Int32 monitorIndex,
      String password, Boolean isWindowedMode, Boolean isShareIdeResources, String apiVersion, String productName, String iconFilePath = null) {
      // This changes the working directory for the whole process, not just for this call.
      Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
      var assemblyDir = new FileInfo(this.GetType().Assembly.Location).DirectoryName;
      var customOptions = string.Empty;
      // The icon option is added only for an existing file; a null or missing path builds the
      // launcher without /win32icon.
      if (iconFilePath != null && File.Exists(iconFilePath)) {
        customOptions = " /win32icon:\"" + iconFilePath + "\"";
      }

      var pams = new CompilerParameters {
        OutputAssembly = FileHelper.ToNormalizedPath(Path.Combine(targetFolder, name + ".exe")),
        GenerateExecutable = true
      };
      pams.GenerateInMemory = false;
      pams.MainClass = "LauncherMain2";
      pams.CompilerOptions = "/target:winexe" + customOptions;
      pams.ReferencedAssemblies.Add("System.dll");
      pams.ReferencedAssemblies.Add("System.Windows.Forms.dll");

      StringBuilder sb = new StringBuilder(SourceFormat);
      sb.Replace("$Year$", DateTime.Now.Year.ToString());
      sb.Replace("$WorkingDir$", assemblyDir);
      sb.Replace("$DesignerName$", productName);
      sb.Replace("$CompanyName$", "Example Company");
      sb.Replace("$ScaleOption$", scaleOption.ToString());
      sb.Replace("$IsAlternateMonitorScaleMode$", shouldUseAlternateMonitor.ToString());
      sb.Replace("$MonitorIndex$", monitorIndex.ToString());
      sb.Replace("$LeftAdjust$", leftAdjust.ToString());
      sb.Replace("$TopAdjust$", topAdjust.ToString());
      sb.Replace("$DeploymentVersion$", productVer.ToString());
      sb.Replace("$DesignerVersion$", apiVersion);
      sb.Replace("$AssemblyName$", name);
      // The project path is quoted, then escaped, so C:\P becomes \"C:\\P\" inside the generated
      // source and stays a valid string literal.
      sb.Replace("{AppName}", EscapeQuotes(string.Concat("\"", _projectSource.ProjectPath.LocalPath, "\"")));
      sb.Replace("$Password$", EscapeQuotes(password));
      sb.Replace("$IsWindowedModeScaleMode$", isWindowedMode.ToString());
      sb.Replace("$IsShareIdeResources$", isShareIdeResources.ToString());

      using (var provider = new Microsoft.CSharp.CSharpCodeProvider()) {
        var src = sb.ToString();
        var ret = provider.CompileAssemblyFromSource(pams, src);
        return ret;
      }
    }

    /// <summary>
    /// Launcher source template with $Name$ placeholders and {AppName}; null when the embedded
    /// resource could not be read.
    /// </summary>
    internal readonly string SourceFormat;

    /// <summary>
    /// Replace backslash (\) and quote (") characters to make string compileable.
    /// </summary>
    private static string EscapeQuotes(string s) {
      // Prefixes each backslash and double quote with a backslash and copies every other character
      // unchanged, e.g. a"b\c becomes a\"b\\c.
      var sb = new StringBuilder();

      char[] special = { '\\', '\"' };
      for (var i = 0; i < s.Length; ++i) {
        if (special.Any(c => s[i] == c)) {
          sb.Append('\\');
        }
        sb.Append(s[i]);

      }
      return sb.ToString();
    }

    /// <summary>
    /// Maps each cryptographic random byte modulo 26 onto 'a' to 'z', so byte 27 gives 'b'; a
    /// Length of zero or less returns an empty string.
    /// </summary>
    private string CreateRandomString(int Length) {
      var result = string.Empty;
      var bytes = new byte[Math.Max(Length, 0)];
      using (var rng = RandomNumberGenerator.Create()) {
        rng.GetBytes(bytes);
      }
      var i = 0;
      while (i < Length) {
        result += ((char)('a' + bytes[i] % 26)).ToString();
        i += 1;
      }
      return result;
    }

    private bool IsSubfolderOfProjcts(DirectoryInfo projectRootDir, DirectoryInfo subFolder) {
      // Takes the path part after the root, splits it on the separator and checks for a Projects
      // segment ignoring case; for root\projects the rest is \projects, so it returns true.
      return subFolder.FullName.Substring(projectRootDir.FullName.Length).Split(new char[1] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries).Any(p => p.Equals("Projects", StringComparison.OrdinalIgnoreCase));
    }
  }
}
