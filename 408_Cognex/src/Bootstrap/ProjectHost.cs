/*
 * Hosts the designer runtime for a single project. The constructor hooks assembly resolution and
 * sets up system information and logging. Load then checks the project password, initializes the
 * bootstrapper with a fixed set of designer assemblies plus the discovered plugins, and takes the
 * project services from the locator. Startup settings live in static fields shared by every
 * instance. Load must follow construction and come before Shutdown, and its failures are logged
 * rather than thrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Utilities;
using Cognex.Designer.Plugin;
using Cognex.Diagnostics.Logging;
using Cognex.Diagnostics.Logging.NLog;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Projects;
using Cognex.ServiceLocator;
using StartupInfo;
using SystemInfo;

namespace Bootstrap
{
    internal class ProjectHost
    {
        private readonly Application _app;
        private static IGeneralProjectSettings _generalProjectSettings;
        private static ILogger _log;
        private static Cognex.Designer.Core.Project.IProjectSource _projectSource;
        private static IStartupInfo _startupInfo;
        private static ISystemInformation _sysInformation;

        public ProjectHost(Application app)
        {
            _app = app;
            // Hooked first so that assemblies requested while the rest of the constructor runs can
            // already be found by OnAssemblyResolve.
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;

            _sysInformation = new SystemInformation { ExecutingAssembly = _app.GetType().Assembly };
            var applicationFolders = new VisionProFolders.ProjectUserFolders(_sysInformation); // the part's application folders (VisionProUserFolders with an importing constructor)

            // The log factory must be installed before BootStrapper.InitializeLogging and before
            // the logger is fetched at the end of the constructor.
            LogManager.Initialize(new LogFactory());

            _startupInfo = new AssemblyStartupInfo();
            BootStrapper.InitializeLogging(applicationFolders, null, _startupInfo);

            _log = LogManager.GetLogger(_app.GetType());
        }

        public void Load(string projectFileName, string password, out string updatedPassword)
        {
            // Set before the try so the out value is assigned even when an exception is caught
            // early.
            updatedPassword = password;
            try
            {
                string dirName;
                string projectPath;

                // An empty or missing file falls back to the ProjectsPath already in startup info,
                // using the folder's own name as the file name: ProjectsPath C:\P\Line1 gives
                // C:\P\Line1\Line1.cpfx. A null name throws here and is caught below.
                if (projectFileName.Length > 0 && File.Exists(projectFileName))
                {
                    projectPath = projectFileName;
                    dirName = Path.GetDirectoryName(projectFileName);
                    _startupInfo.Add("ProjectsPath", dirName);
                    _startupInfo.Add(StartupInfoSettings.Password, password);
                }
                else
                {
                    dirName = _startupInfo.Get("ProjectsPath");
                    string projectDirName = Path.GetFileName(dirName);
                    projectPath = Path.Combine(dirName, projectDirName) + ".cpfx";
                }

                // The password is read back from startup info, so in the fallback branch it is
                // whatever was stored earlier, not the password argument.
                if (!ProjectSource.ProcessPassword(projectPath, _startupInfo.Get(StartupInfoSettings.Password), out updatedPassword))
                {
                    throw new UnauthorizedAccessException("Provided password is not valid.");
                }
                _startupInfo.Add(StartupInfoSettings.Password, updatedPassword);

                Assembly[] loadedPlugins = PluginManager.GetPluginAssemblies(_sysInformation, _startupInfo).ToArray();

                Assembly asm = _app.GetType().Assembly;
                Assembly[] pluginAssemblies =
                {
                    Cognex.Designer.VisionPro.Projects.AssemblyReference.Get,
                    Cognex.Designer.VisionPro.AssemblyReference.Get,
                    Cognex.Designer.Implementation.AssemblyReference.Get,
                    Cognex.Designer.Editor.WPF.AssemblyReference.Get,
                    Cognex.Designer.Serialization.Json.AssemblyReference.Get,
                    Cognex.Designer.Core.AssemblyReference.Get,
                    Cognex.Designer.VisionPro.Common.AssemblyReference.Get,
                    Cognex.Designer.Plugin.AssemblyReference.Get,
                    Cognex.Designer.Communications.AssemblyReference.Get,
                    Cognex.Designer.VisionPro.CommCard.AssemblyReference.Get,
                    Cognex.Designer.Sequences.AssemblyReference.Get,
                    Cognex.Designer.VisionPro.Implementation.AssemblyReference.Get,
                    Cognex.Designer.Scripting.AssemblyReference.Get,
                };

                BootStrapper.Initialize(asm, pluginAssemblies, loadedPlugins,
                    PluginManager.CurrentSettings.PluginsToLoad.ToDictionary(k => k.Name, v => v.DirectoryPath));
                // After Initialize the locator supplies the startup info, so the password and
                // folder are written again into that instance.
                _startupInfo = Locator.Current.GetInstance<IStartupInfo>();
                _startupInfo.Add(StartupInfoSettings.Password, updatedPassword);
                _startupInfo.Add("ProjectsPath", dirName);

                _projectSource = Locator.Current.GetInstance<Cognex.Designer.Core.Project.IProjectSource>();
                _generalProjectSettings = Locator.Current.GetInstance<IGeneralProjectSettings>();
            }
            catch (Exception e)
            {
                // ShowMessage only logs, so a failure is logged twice and the caller gets no
                // exception.
                ShowMessage("Error initializing the project diff host: " + e.Message + ".");
                _log.ErrorException("Error initializing the project diff host.", e);
            }
        }

        /// <summary>
        /// Tries the requested name as a file path, then its simple name plus .dll in one folder
        /// built from an environment variable. Returns null when neither exists, so the runtime
        /// reports the load failure.
        /// </summary>
        private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (File.Exists(args.Name))
            {
                return Assembly.LoadFrom(args.Name);
            }

            string assemblyParameters = args.Name.Split(new[] {','})[0];
            string[] paths =
            {
                Environment.ExpandEnvironmentVariables(@"%SVPLUS_PROGRAMS_BRANCH%\Projects\Current Dev\Projects\SVPlus\TestApp\bin\Debug")
            };

            for (int index = 0; index < paths.Length; index++)
            {
                string fullPath = Path.Combine(paths[index], assemblyParameters + @".dll");
                if (File.Exists(fullPath))
                {
                    return Assembly.LoadFrom(fullPath);
                }
            }

            return null;
        }

        private void ShowMessage(string message)
        {
            _log.Error(message);
        }

        public void Shutdown()
        {
            // Reverses the BootStrapper.Initialize call made in Load.
            BootStrapper.Uninitialize();
        }
    }
}
