/*
 * Builds a deployable copy of the current project in a target folder: it packages the engine
 * archive under a fresh random password, copies project folders and plugin folders, writes an
 * optional icon, compiles a launcher executable from an embedded C# template and puts a desktop
 * shortcut to it. The constructor loads the template text once into SourceFormat. RunPreDeploy
 * must run before RunDeploy, because it records the project name and version that RunDeploy passes
 * to the compiled launcher; FullDeploy makes both calls in that order. The password made in
 * RunDeploy is shared by the package step and the launcher source, so both carry the same value.
 */
using System;
using System.IO;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Linq;
using System.Security.Cryptography;

using Cognex.Designer.VisionPro.Interfaces;

using Cognex.Designer.Resources;

using Cognex.Diagnostics.Logging;

using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.Projects;
using Cognex.Designer.Plugin;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Utils.IO.SharpZip;

using Microsoft.CSharp;

using ICSharpCode.SharpZipLib.Zip;


namespace Cognex.Designer.Deployer
{
    public sealed class DeploymentRunner
    {
        /// <summary>
        /// One logger shared by all instances; every step reports its failures and progress here.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(DeploymentRunner));

        private readonly IGeneralProjectSettings m_generalProjectSettings;
        private readonly ExperimentalSettings m_experimentalSettings;

        private readonly IProjectSource m_originalProjectSource;

        private readonly ISystemInformation m_systemInformation;

        internal readonly string SourceFormat;

        /// <summary>
        /// Set only by RunPreDeploy; until then it is null and the launcher would be built with no
        /// project name.
        /// </summary>
        private string m_projectName;
        private Version m_projectVersion;

        public DeploymentRunner(ISystemInformation systemInformation, IProjectSource projectSource, IGeneralProjectSettings generalProjectSettings, ExperimentalSettings experimentalSettings)
        {
            m_systemInformation = systemInformation;
            m_originalProjectSource = projectSource;
            m_generalProjectSettings = generalProjectSettings;
            m_experimentalSettings = experimentalSettings;
            try
            {
                // The template is an embedded resource; if it is missing,
                // GetManifestResourceStream returns null, the StreamReader constructor throws, and
                // the catch below logs it and leaves SourceFormat null.
                using (StreamReader reader = new StreamReader(this.GetType().Assembly.GetManifestResourceStream("Cognex.Designer.Deployer.Templates.LauncherTemplate.cs")))
                {
                    SourceFormat = reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException("Failed to load resources.", e);
                SourceFormat = null;
            }
        }

        /// <summary>
        /// Runs the deployment steps in a fixed order and returns the shortcut error, if any,
        /// through errorMessage; other failures surface as exceptions from the helpers.
        /// </summary>
        public void RunDeploy(IDeploymentSettings settings, out string errorMessage, bool isIdeDeployer = true)
        {
            string launcherExe;
            errorMessage = string.Empty;

            // Only when overwriting is requested is an existing deployment folder wiped and
            // recreated empty; the exception from the delete is received but not checked.
            if (settings.OverwriteFolders && Directory.Exists(settings.DeploymentFolder))
            {
                Logger.Trace("Not overwriting folders");
                Exception exception;
                FileHelper.DeleteFolderSync(settings.DeploymentFolder, out exception);
                Directory.CreateDirectory(settings.DeploymentFolder);
            }

            // A new 16-letter password is made for each deployment; the same string encrypts the
            // engine zip and is embedded in the launcher source.
            string password = GeneratePassword(16);

            // The IDE path builds the package through the project source; the other path rebuilds
            // it from the project's .vpp archive.
            if (isIdeDeployer)
            {
                CopyApplicationFiles(password, settings.DeploymentFolder);
            }
            else
            {
                DeleteUnshareDirectories(password, settings.DeploymentFolder);
            }

            // With shared IDE resources the project subfolders and ResourceSettings.xsd are not
            // copied.
            if (!settings.IsShareIdeResources)
            {
                CopyProjectDirectories(settings.DeploymentFolder, settings.OverwriteFolders);
                CopyFromDirectory(settings.DeploymentFolder, settings.OverwriteFolders);
            }

            // This deletes and rebuilds the System folder, so it must come before CreateIcon,
            // which writes into System\Templates.
            CopyFromPluginDirectory(settings.DeploymentFolder);

            CreateIcon(settings.DeploymentIcon, settings.DeploymentFolder);

            // Uses the name and version captured by RunPreDeploy; CompileLauncherExe then looks
            // for the icon CreateIcon just wrote.
            launcherExe = CompileLauncherExe(m_projectName, m_projectVersion, password, settings);

            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            // This overwrites the errorMessage set earlier, so the caller sees only the shortcut
            // result.
            CreateShortcut(desktop, launcherExe, out errorMessage);

            Logger.Info("Complete");
        }

        public void RunPreDeploy(IDeploymentSettings settings)
        {
            m_projectName = m_generalProjectSettings.Settings.ProjectName;
            m_projectVersion = m_generalProjectSettings.Settings.Version;

            Logger.Info(string.Format("Deploying {0} {1} to folder \"{2}\"", m_projectName, m_projectVersion, settings.DeploymentFolder));
        }

        /// <summary>
        /// Compiles the launcher and returns the path of the built executable; any non-warning
        /// compiler error aborts with an exception whose inner message lists each error.
        /// </summary>
        internal string CompileLauncherExe(string projectName, Version projectVersion, string password, IDeploymentSettings settings)
        {
            string iconPath = Path.Combine(settings.DeploymentFolder, "System\\Templates", "Default.ico");

            // Falls back to the Default.ico next to this assembly when no project icon was written
            // to the deployment folder.
            if (!File.Exists(iconPath))
            {
                var folder = Path.GetDirectoryName(GetType().Assembly.Location);
                iconPath = Path.Combine(folder, "Default.ico");
            }

            CompilerResults results = BuildLauncher(projectName, settings.DeploymentFolder, projectVersion, settings.ScaleOption,
                settings.ShouldUseAlternateMonitor, settings.RuntimeScreenLeftAdjust, settings.RuntimeScreenTopAdjust,
                settings.RuntimeScreenMonitorIndex, password, settings.IsWindowedMode, settings.IsShareIdeResources,
                m_systemInformation.ApiVersion.ToString(), ((IApplicationNameProvider)m_systemInformation).Name, iconPath);

            var errors = new List<string>();
            if (results.Errors.Count > 0)
            {
                // The array has one slot more than there are errors; that slot stays null and the
                // null check below drops it.
                var compilerErrors = new CompilerError[results.Errors.Count + 1];
                results.Errors.CopyTo(compilerErrors, 0);
                // Warnings are dropped, so a build that only warns still succeeds; each error
                // reads like "12: ; expected".
                errors = compilerErrors
                    .Where(error => error != null && !error.IsWarning)
                    .Select(error => error.Line.ToString() + ": " + error.ErrorText)
                    .ToList();
            }

            if (errors.Any())
            {
                throw new Exception("Unable to compile the launcher", new Exception(string.Join(Environment.NewLine, errors)));
            }

            return results.PathToAssembly;
        }

        internal void FullDeploy(IDeploymentSettings settings, out string errorMessage, bool isIdeDeployer = true)
        {
            RunPreDeploy(settings);
            RunDeploy(settings, out errorMessage, isIdeDeployer);
        }
        #region Private Methods

        /// <summary>
        /// Writes the chosen icon resource as System\Templates\Default.ico; with no icon name, any
        /// previously written icon is deleted so the launcher falls back to the default one.
        /// </summary>
        private void CreateIcon(string iconName, string path)
        {
            var iconPath2 = Path.Combine(path, "System\\Templates", "Default.ico");

            var temp = new FileInfo(iconPath2);

            if (String.IsNullOrEmpty(iconName))
            {
                if (temp.Exists)
                {
                    temp.Delete();
                }
                return;
            }

            // Looks up the first icon resource whose name matches exactly; if none matches,
            // nothing is written and nothing is deleted.
            IconResourceComponent icon = ((ProjectComponentContainer)ResourceService.GetService()).ChildComponents.OfType<IconResourceComponent>().FirstOrDefault(r => r.Name == iconName);

            if (icon == null)
                return;

            try
            {
                // A write failure, for example when System\Templates does not exist, is only
                // logged as a warning and deployment continues.
                File.WriteAllBytes(iconPath2, icon.DataObject.RawData);
            }
            catch (Exception ex)
            {
                Logger.WarnException("Unable to write icon file", ex);
            }
        }

        /// <summary>
        /// Any additional Plugin related resources should be included as part of the deployment package
        /// </summary>
        /// <param name="targetFolder">target folder in which to copy plugin folder resources</param>
        private void CopyFromPluginDirectory(string targetFolder)
        {
            try
            {
                var systemFolder = Path.Combine(targetFolder, "System");

                // Removing the whole System folder first means plugin files from an earlier
                // deployment do not linger.
                if (Directory.Exists(systemFolder))
                {
                    string deleteError;
                    FileHelper.TryForceDelete(systemFolder, out deleteError, 1);
                }

                foreach (var pluginConfig in PluginManager.CurrentSettings.PluginsToLoad)
                {
                    // Each plugin lands under System\Company\Name\Version\Architecture, so two
                    // versions or architectures of one plugin do not overwrite each other.
                    var pluginFolder = Path.Combine(systemFolder, pluginConfig.CompanyName, pluginConfig.Name, pluginConfig.Version.ToString(), pluginConfig.Architecture.ToString());

                    FileHelper.CopyDirectory(pluginConfig.DirectoryPath, pluginFolder);

                    UpdateMarkupBasedVslauncherType(pluginConfig.DirectoryPath, pluginFolder);
                }
            }
            catch (Exception ex)
            {
                // Any failure in this step is wrapped so the caller sees one message for the
                // plugin copy.
                throw new Exception("Unable to copy plugin files", ex);
            }
        }

        /// <summary>
        /// Copies ResourceSettings.xsd from the project folder root to the deployment root when it
        /// exists; if the target exists and overwriteFolders is false, FileInfo.CopyTo throws an
        /// IOException.
        /// </summary>
        private void CopyFromDirectory(string path, bool overwriteFolders)
        {
            FileInfo f1 = new FileInfo(Path.Combine(m_originalProjectSource.ProjectPath.LocalPath, @"ResourceSettings.xsd"));
            FileInfo f2 = new FileInfo(Path.Combine(path, Path.GetFileName(@"ResourceSettings.xsd")));

            if (!f1.Exists)
            {
                return;
            }

            f1.CopyTo(f2.FullName, overwriteFolders);
        }

        /// <summary>
        /// Copies each top-level subfolder of the project into the deployment folder, skipping
        /// folders that already exist there unless overwriting is allowed.
        /// </summary>
        private void CopyProjectDirectories(string targetFolder, bool overwriteFolders)
        {
            var projectFolder = new DirectoryInfo(m_originalProjectSource.ProjectPath.LocalPath);

            foreach (var directory in projectFolder.GetDirectories())
            {
                // The full directory name is kept, so a folder "data.v2" is copied to "data.v2".
                var destination = Path.Combine(targetFolder, directory.Name);

                if (Directory.Exists(destination) && !overwriteFolders)
                    continue;

                // Folders named "bin" are copied as they are; all others are copied with an extra
                // flag and a predicate matching file names that start with ".".
                if (IsRealPath(projectFolder, directory))
                {
                    FileHelper.CopyDirectory(directory.FullName, destination);
                }
                else
                {
                    FileHelper.CopyDirectory(directory.FullName, destination, true, fileName => fileName.StartsWith("."));
                }
            }
        }

        /// <summary>
        /// Builds the engine zip from the project's .vpp archive: it extracts the archive to a temp
        /// folder, removes the nested reinstall.Designer.Engine.1.5.bin entry, and re-zips the rest
        /// with the new password and the original zip comment.
        /// </summary>
        private void DeleteUnshareDirectories(string password, string path)
        {
            string errorMessage;

            var designerEngineFile = new FileInfo(Path.Combine(path, "reinstall.Designer.Engine.1.5.bin.zip"));

            string comment = string.Empty;

            FileHelper.SafeCreateFolder(designerEngineFile.DirectoryName, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
                throw new Exception(errorMessage);

            // The last segment of the project URI names the archive, so a project at
            // C:\Projects\Line1\ opens C:\Projects\Line1\Line1.vpp.
            var projectName = m_originalProjectSource.ProjectPath.Segments.Last();
            var localPath = Path.Combine(m_originalProjectSource.ProjectPath.LocalPath, projectName + ".vpp");

            var tempFolder = FileHelper.CreateTempFolder();

            string zipPassword;
            // The stored project password is turned into the actual zip password before the
            // archive is opened.
            ProjectSource.ProcessPassword(localPath, m_generalProjectSettings.Settings.ProjectPassword, out zipPassword);
            ZipFile internalGrandParentFolder = ZipHelper.GetZip(localPath, zipPassword);
            try
            {
                // extract the zip
                internalGrandParentFolder.ExtractToFolder(tempFolder.FullName);
                comment = internalGrandParentFolder.ZipFileComment;
            }
            finally
            {
                // The archive is disposed even when extraction fails, so its file handle is
                // released before the exception leaves this method.
                if (internalGrandParentFolder != null)
                    ((IDisposable)internalGrandParentFolder).Dispose();
            }

            string deleteError;
            FileHelper.TryForceDelete(Path.Combine(tempFolder.FullName, "reinstall.Designer.Engine.1.5.bin"), out deleteError, 1);

            // The zip comment read from the source archive is copied onto the new package.
            ZipHelper.CreateZipFileFromFolder(tempFolder.FullName, designerEngineFile.FullName, comment, password);

            // A leftover temp folder is only traced, not treated as a failure.
            if (!FileHelper.TryForceDelete(tempFolder.FullName, out errorMessage, 1))
            {
                Logger.Trace("Unable to delete temporary folder: " + errorMessage);
            }
        }

        /// <summary>
        /// Has the project source write the encrypted engine package directly into the deployment
        /// folder, passing the general, experimental and plugin settings.
        /// </summary>
        private void CopyApplicationFiles(string password, string path)
        {
            FileInfo f2 = new FileInfo(Path.Combine(path, "reinstall.Designer.Engine.1.5.bin.zip"));
            string errorMessage;

            FileHelper.SafeCreateFolder(f2.DirectoryName, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
                throw new Exception(errorMessage);

            // Only VisionPro project sources can create packages; any other source type stops the
            // deployment here.
            var vsp = m_originalProjectSource as IVisionProProjectSource;
            if (vsp == null)
            {
                throw new Exception("Wrong project source type.Expecting Cognex.Designer.VisionPro.Interfaces.IVisionProProjectSource");
            }
            vsp.CreatePackage(f2.FullName, password, m_generalProjectSettings.Settings, m_experimentalSettings, PluginManager.CurrentSettings);
        }

        /// <summary>
        /// Creates a shortcut to the launcher
        /// </summary>
        /// <param name="targetFolder">Folder in which the shortcut is created</param>
        /// <param name="primaryFolder">Path of the launcher the shortcut points to</param>
        /// <param name="errorMessage">Error message, if any during shortcut creation</param>
        /// <param name="shortcutName">The shortcut name; the launcher name when empty</param>
        private void CreateShortcut(string targetFolder, string primaryFolder, out string errorMessage, string shortcutName = "")
        {
            try
            {
                errorMessage = string.Empty;
                // Create shortcut     

                string strExeFilePath;
                var primaryFolderName = new FileInfo(primaryFolder);
                if (string.IsNullOrEmpty(shortcutName))
                {
                    shortcutName = Path.GetFileNameWithoutExtension(primaryFolderName.Name);
                }

                // With the default empty name, a launcher at C:\Deploy\Line1.exe gives the
                // shortcut Line1.url in the target folder.
                strExeFilePath = Path.Combine(targetFolder, shortcutName + ".url");

                // The Windows Script Host shell is created by ProgID and driven through late-bound
                // InvokeMember calls, so no COM interop reference is needed.
                Type t = Type.GetTypeFromProgID("WScript.Shell");
                object shell = Activator.CreateInstance(t);
                object shortcut = t.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { strExeFilePath });
                // The target is wrapped in quotes so a path with spaces stays one value.
                t.InvokeMember("TargetPath", BindingFlags.SetProperty, null, shortcut, new object[] { "\"" + primaryFolderName.FullName + "\"" });
                t.InvokeMember("Save", BindingFlags.InvokeMethod, null, shortcut, null);
            }
            catch (Exception e)
            {
                Logger.ErrorException("Creation Shortcuts Failed", e);
                // Failures are logged and turned into a localized message naming the shortcut,
                // never rethrown.
                errorMessage = string.Format(Properties.Resources.UnableToCreateShortcut0, shortcutName);
            }
        }

        private CompilerResults BuildLauncher(string projectName, string deploymentFolder, Version projectVersion, RuntimeScreenScale scaleOption,
            bool useAlternateMonitor, double leftAdjust, double topAdjust, int monitorIndex, string password, bool isWindowedMode,
            bool isShareIdeResources, string apiVersion, string applicationName, string iconPath)
        {
            // This changes the working directory for the whole process, not just this build, and
            // it stays changed afterwards.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            var folder = new FileInfo(GetType().Assembly.Location).DirectoryName;

            // The /win32icon option is added only when the icon file exists; otherwise the exe is
            // built without one.
            var iconLibrary = string.Empty;
            if (iconPath != null && File.Exists(iconPath))
            {
                iconLibrary = "/win32icon:\"" + iconPath + "\"";
            }

            CompilerParameters parameters = new CompilerParameters();
            // The launcher is named after the project and written to the root of the deployment
            // folder.
            parameters.OutputAssembly = FileHelper.ToNormalizedPath(Path.Combine(deploymentFolder, projectName + ".exe"));
            parameters.GenerateExecutable = true;
            parameters.GenerateInMemory = false;
            // The template must declare this class, or compilation fails and CompileLauncherExe
            // throws.
            parameters.MainClass = "BrowserLite.Module.Browser";
            parameters.CompilerOptions = "/t:winexe " + iconLibrary;
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");

            // replace the tokens
            StringBuilder sb = new StringBuilder(SourceFormat);
            // Each token is plain text replacement, so every occurrence in the template gets the
            // same value and tokens absent from the template are simply ignored.
            sb.Replace("#YEAR#", DateTime.Now.Year.ToString());
            sb.Replace("#SAMEFOLDER#", folder);
            sb.Replace("#APPLICATIONNAME#", applicationName);
            sb.Replace("#ADIFY#", "False");
            sb.Replace("#SCALEOPTION#", scaleOption.ToString());
            sb.Replace("#USEALTERNATEMONITOR#", useAlternateMonitor.ToString());
            sb.Replace("#MONITORINDEX#", monitorIndex.ToString());
            // Note that the left adjustment fills the #BROWSERBOUNDS# token.
            sb.Replace("#BROWSERBOUNDS#", leftAdjust.ToString());
            sb.Replace("#BROWSERTOP#", topAdjust.ToString());
            sb.Replace("#VERSION#", projectVersion.ToString());
            sb.Replace("#RESOURCEBASE#", apiVersion);
            sb.Replace("#BROWSERNAMEONLY#", projectName);
            // The project path and the password are escaped so they can sit inside quoted C#
            // string literals in the template.
            sb.Replace("#BROWSERPATH#", EscapeString("\"" + m_originalProjectSource.ProjectPath.LocalPath + "\""));
            sb.Replace("#PASSWORD#", EscapeString(password));
            sb.Replace("#ISWINDOWEDMODE#", isWindowedMode.ToString());
            sb.Replace("#ISSHAREIDERESOURCES#", isShareIdeResources.ToString());

            using (var provider = new CSharpCodeProvider())
            {
                // Build it!
                var sourceString = sb.ToString();
                return provider.CompileAssemblyFromSource(parameters, sourceString);
            }
        }

        /// <summary>
        /// Puts a backslash before each backslash or double quote; for example C:\a"b becomes
        /// C:\\a\"b.
        /// </summary>
        private static string EscapeString(string value)
        {
            var builder = new StringBuilder();
            var escapedChars = new[] { '\\', '"' };

            for (int i = 0; i < value.Length; i++)
            {
                var character = value[i];
                if (escapedChars.Any(c => c == character))
                {
                    builder.Append('\\');
                }
                builder.Append(character);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Builds a string of lowercase letters from single random bytes until it reaches the
        /// requested length.
        /// </summary>
        private string GeneratePassword(int length)
        {
            var password = new StringBuilder();
            var buffer = new byte[1];

            using (var generator = RandomNumberGenerator.Create())
            {
                while (password.Length < length)
                {
                    generator.GetBytes(buffer);
                    // 234 is 9 × 26, so bytes 0–233 map evenly onto the 26 letters and bytes
                    // 234–255 are discarded; byte 30 gives 30 % 26 = 4, the letter 'e'.
                    if (buffer[0] < 234)
                    {
                        password.Append((char)('a' + buffer[0] % 26));
                    }
                }
            }

            return password.ToString();
        }

        /// <summary>
        /// Takes the part of the path below root and checks whether any segment is "bin", ignoring
        /// case; for root C:\P and folder C:\P\Bin the remainder is "Bin", so the result is true.
        /// </summary>
        private bool IsRealPath(DirectoryInfo root, DirectoryInfo directory)
        {
            return directory.FullName.Substring(root.FullName.Length)
                .Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries)
                .Any(part => part.Equals("bin", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Replaces a plugin's copied Markup.xml with a machine-specific markup file from the
        /// common SystemConfig folder, named after the plugin's installed folder, e.g.
        /// MyPlugin.Machine.Markup.xml.
        /// </summary>
        private void UpdateMarkupBasedVslauncherType(string installedPath, string path)
        {
            var pluginName = new DirectoryInfo(installedPath).Name;

            var destination = Path.Combine(path, "Markup.xml");

            var source = Path.Combine(PluginManager.CommonFolder, "SystemConfig", pluginName + ".Machine.Markup.xml");

            // Nothing changes unless both the machine markup file and the copied Markup.xml exist.
            if (!File.Exists(source) || !File.Exists(destination)) return;

            // Resetting the attributes clears a read-only flag that would otherwise make the
            // overwrite fail.
            File.SetAttributes(destination, FileAttributes.Normal);

            File.Copy(source, destination, true);
        }

        #endregion
    }
}
