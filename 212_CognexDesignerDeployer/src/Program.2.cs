/*
 * Deploys a Designer project from the command line, reporting the outcome through console colors
 * and the process exit code. Main reads the arguments, returns early for help, starts logging and
 * then requires a project file argument. SetupForCommandLineDeployment checks the password,
 * bootstraps the service locator with the core assemblies and plugins, and fills the static fields
 * that ValidateVisionProDeploymentCommandLine later passes to DeploymentRunner, so the two must
 * run in that order. Exit code 4 means a missing project argument, 1 a failed setup and 2 a failed
 * or blocked deployment.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Deployer.Internal.Exports;
using Cognex.Designer.Plugin;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.VisionPro.Projects;
using Cognex.Diagnostics.Logging;
using Cognex.Diagnostics.Logging.NLog;
using Cognex.ServiceLocator;
using Ionic.Zip;
using LogFactory = Cognex.Diagnostics.Logging.NLog.LogFactory;

namespace Cognex.Designer.Deployer
{
    /// <summary>
    /// The main program class
    /// </summary>
    public class Program
    {
        #region members

        /// <summary>
        /// the original console color before we change it
        /// </summary>
        private static ConsoleColor initialConsoleColor;

        /// <summary>
        /// The experimental settings
        /// </summary>
        private static ExperimentalSettings experimentalSettings;

        /// <summary>
        /// the property manager
        /// </summary>
        private static IGeneralProjectSettings generalProjectSettings;

        /// <summary>
        /// the logger
        /// </summary>
        private static ILogger logger;

        /// <summary>
        /// the project source
        /// </summary>
        private static IProjectSource projectSource;

        /// <summary>
        /// the startup settings
        /// </summary>
        private static IStartupInfo startupInfo;

        /// <summary>
        /// the system information
        /// </summary>
        private static ISystemInformation systemInformation;
        #endregion

        #region methods
        /// <summary>
        /// Main entry point for the program
        /// </summary>
        private static void Main()
        {
            // constructor bootstrapper requires the assembly resolve handler to be set before calling it
            // due to a xaml serializer issue
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolveHandler;

            // Parsed before anything else because both the help check and logging initialization
            // read it.
            startupInfo = new CommandLineArgsStartupInfo();

            // Saved so every colored message can restore the user's own console color afterwards.
            initialConsoleColor = Console.ForegroundColor;

            // Help is handled before logging starts and returns without setting an exit code, so
            // the process ends with the default of 0.
            if (startupInfo.Exists(CommandLineStrings.Show_Help)
                || startupInfo.Exists(CommandLineStrings.Show_Help_Short)
                || startupInfo.Exists(CommandLineStrings.Show_Help_Alternate))
            {
                ShowHelp();
                return;
            }

            // Logging must be ready here because the catch block in SetupForCommandLineDeployment
            // writes through the logger.
            systemInformation = new DeployerSystemInformation { ExecutingAssembly = typeof(Program).Assembly };
            var applicationFolders = new DeployerFolders(systemInformation);
            LogManager.Initialize(new LogFactory());
            BootStrapper.InitializeLogging(applicationFolders, null, startupInfo);
            logger = LogManager.GetLogger(typeof(Program));

            // Checked before any project loading so a missing argument fails fast with exit code
            // 4.
            if (!startupInfo.Exists(CommandLineStrings.Project_File))
            {
                DisplayErrorMessage("Command line deployment requires the 'projectfile' or 'projectpackage' argument");
                Environment.ExitCode = 4;
                return;
            }

            // Does not return on failure; it ends the process itself with Environment.Exit(1).
            SetupForCommandLineDeployment(startupInfo);

            // A false result means DeploymentRunner threw; the case of an existing folder without
            // overwrite never reaches here because it exits the process directly.
            if (!ValidateVisionProDeploymentCommandLine(startupInfo))
            {
                DisplayErrorMessage("Command line deployment failed.");
                Environment.ExitCode = 2;
                return;
            }

            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine("Command line deployment completed.");
            Console.ForegroundColor = initialConsoleColor;

            Environment.ExitCode = 0;
        }

        /// <summary>
        /// Assembly resolve handler. This is needed for cross app domain serialization.
        /// </summary>
        /// <param name="sender">handler sender.</param>
        /// <param name="args">Event arguments.</param>
        /// <returns>
        /// Assembly reference
        /// </returns>
        private static Assembly AssemblyResolveHandler(object sender, ResolveEventArgs args)
        {
            // Handles requests whose name is already a path to an existing file.
            if (File.Exists(args.Name))
            {
                return Assembly.LoadFrom(args.Name);
            }

            // Only this one location is probed; if the variable is undefined,
            // ExpandEnvironmentVariables leaves the text unchanged and the probe looks under a
            // literally named relative folder.
            var executionLocations = new[]
            {
                "%VPRO_BIN_DIR%"
            };

            for (int i = 0; i < executionLocations.Length; i++)
            {
                var path = Environment.ExpandEnvironmentVariables(executionLocations[i]);

                // Keeps the simple name before the first comma, so "Foo.Bar, Version=...,
                // Culture=neutral" is probed as Foo.Bar.dll in the expanded folder.
                string partialAssemblyInfo = args.Name.Split(',')[0];
                string potentialAssemblyName = Path.Combine(path, partialAssemblyInfo + ".dll");

                if (File.Exists(potentialAssemblyName))
                {
                    return Assembly.LoadFrom(potentialAssemblyName);
                }
            }

            // Returning null tells the runtime this handler could not supply the assembly.
            return null;
        }

        /// <summary>
        /// Shows the program help.
        /// </summary>
        private static void ShowHelp()
        {
            // Writes one fixed line; Main then returns without loading or deploying anything.
            Console.WriteLine("Showing arguments from code");
        }

        /// <summary>
        /// Sets up any additional items we want to set up for commandline deployment
        /// </summary>
        /// <param name="startup">Startup information.</param>
        private static void SetupForCommandLineDeployment(IStartupInfo startup)
        {
            Console.WriteLine("Loading the project and plugins...");

            try
            {
                var projectFile = startup.Get(CommandLineStrings.Project_File);
                string password;
                // The password file path is the project path joined with its own last segment plus
                // the project extension, e.g. C:\Proj\Line1 becomes C:\Proj\Line1\Line1 followed
                // by the extension. The password is read from the static startupInfo, which is the
                // same object Main passed in as startup.
                if (!ProjectSource.ProcessPassword(Path.Combine(projectFile, Path.GetFileName(projectFile)) + ProjectSource.ProjectFileExtension,
                    startupInfo.Get(CommandLineStrings.Project_Password), out password))
                {
                    // Caught by the handler below, so a wrong password ends the process with exit
                    // code 1.
                    throw new BadPasswordException("Invalid password"); 
                }

                // Stores the processed password back under the password key before bootstrapping
                // reads the startup information.
                startup.Add(CommandLineStrings.Project_Password, password);

                var plugins = PluginManager.GetPluginAssemblies(systemInformation, startup);
                // ToDictionary throws if two plugins share a name; that exception also lands in
                // the catch and exits with code 1.
                BootStrapper.Initialize(
                    typeof(Program).Assembly,
                    new[]
                    {
                        Cognex.Designer.VisionPro.Projects.AssemblyReference.Get,
                        Cognex.Designer.VisionPro.AssemblyReference.Get,
                        Cognex.Designer.Implementation.AssemblyReference.Get,
                        Cognex.Designer.Editor.WPF.AssemblyReference.Get,
                        Cognex.Designer.Serialization.Json.AssemblyReference.Get
                    },
                    plugins.ToArray(),
                    PluginManager.CurrentSettings.PluginsToLoad.ToDictionary(k => k.Name, v => v.DirectoryPath));

                // The static field is replaced by the locator's instance, and the password is
                // added again so that instance carries it whether or not it is the same object.
                startupInfo = Locator.Current.GetInstance<IStartupInfo>();
                startupInfo.Add(CommandLineStrings.Project_Password, password);

                // these allow us to get at the project information through our locator.
                projectSource = Locator.Current.GetInstance<IProjectSource>();
                // These three located services are kept in statics only for the DeploymentRunner
                // constructed later.
                generalProjectSettings = Locator.Current.GetInstance<IGeneralProjectSettings>();

                experimentalSettings = Locator.Current.GetInstance<ExperimentalSettings>();
            }
            catch (Exception err)
            {
                // Environment.Exit ends the process here, so Main never continues after a setup
                // failure.
                DisplayErrorMessage(@"Failed to initialize the deployment program with error: " + err.Message + @". Please contact customer support.");
                logger.ErrorException("Unable to load startup information", err);
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Displays an error message
        /// </summary>
        /// <param name="error">The error.</param>
        private static void DisplayErrorMessage(string error)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.Error.WriteLine(error);
            Console.ForegroundColor = initialConsoleColor;
        }

        /// <summary>
        /// Displays a message that we're done deployment command line
        /// </summary>
        /// <param name="message">The message.</param>
        private static void DisplayDoneMessage(string message)
        {
            // Written to standard error in yellow, the same stream as errors but visually distinct
            // from them.
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.Error.WriteLine(message);
            Console.ForegroundColor = initialConsoleColor;
        }

        /// <summary>
        /// Reads the vision pro deployment settings from the command line and deploys the project
        /// </summary>
        /// <param name="startup">Startup information.</param>
        /// <returns>returns false if failed</returns>
        private static bool ValidateVisionProDeploymentCommandLine(IStartupInfo startup)
        {
            // These three options are flags: their presence alone turns the setting on, and any
            // value given with them is ignored.
            bool overwriteFoldersSet = startup.Exists(CommandLineStrings.Overwrite_Existing_Folders);
            bool localIsWindowedMode = startup.Exists(CommandLineStrings.WINDOW_RUN);
            bool localShareIdeResources = startup.Exists(CommandLineStrings.Share_Ide_Resources);

            RuntimeScreenScale newScale;
            // A missing or unparsable value falls back to the enum's zero value; numeric text is
            // also accepted by Enum.TryParse.
            if (Enum.TryParse(startup.Get(CommandLineStrings.Runtime_Scaling), out newScale) == false)
            {
                newScale = new RuntimeScreenScale(); // defaults to zero which is item 1
            }

            bool alternateMonitor;
            // Only a value that parses as true enables the alternate monitor; absent, false or
            // malformed text all give false.
            bool setMonitorIndex = bool.TryParse(startup.Get(CommandLineStrings.Alternate_Monitor), out alternateMonitor) && alternateMonitor;
            int monitorIndex;
            // A missing or malformed index becomes 0.
            int tmpmonitorIndex = int.TryParse(startup.Get(CommandLineStrings.Monitor_Index), out monitorIndex)
                ? monitorIndex
                : 0;
            double tmpLeft;
            // Parsed with the current culture, so the decimal separator follows the machine's
            // settings; failures fall back to 0 below, as does the top offset.
            bool hasLeft = double.TryParse(startup.Get(CommandLineStrings.Set_Left), out tmpLeft);
            double tmpTop;
            bool hasTop = double.TryParse(startup.Get(CommandLineStrings.Set_Top), out tmpTop);

            // The DeploymentSettings constructor calls ResetDeploymentFolder, which asks the
            // locator for the project name, so this only works after SetupForCommandLineDeployment
            // has bootstrapped it. The default folder is debug\bin\<project name>, relative to the
            // current directory.
            var deploySettings = new DeploymentSettings
            {
                OverwriteFolders = overwriteFoldersSet,
                IsShareIdeResources = localShareIdeResources,
                IsWindowedMode = localIsWindowedMode,
                ScaleOption = newScale,
                ShouldUseAlternateMonitor = setMonitorIndex,
                RuntimeScreenMonitorIndex = tmpmonitorIndex,
                RuntimeScreenLeftAdjust = hasLeft ? tmpLeft : 0d,
                RuntimeScreenTopAdjust = hasTop ? tmpTop : 0d
            };

            // An explicit folder argument replaces that default path.
            if (startup.Exists(CommandLineStrings.Deployment_Folder))
            {
                deploySettings.DeploymentFolder = startup.Get(CommandLineStrings.Deployment_Folder);
            }

            Console.WriteLine("Deploying to folder: " + deploySettings.DeploymentFolder);

            // An existing folder is only allowed through when the overwrite flag was given;
            // otherwise the process exits with code 2 before deploying.
            if (Directory.Exists(deploySettings.DeploymentFolder))
            {
                if (deploySettings.OverwriteFolders == false)
                {
                    DisplayErrorMessage("Deployment folder already exists. " +
                        "Delete it or add the /overwritefolders to your command line.");
                    Environment.Exit(2);
                }
            }

            Exception deployError = null;
            try
            {
                string reason;
                // The out reason carries an optional message from the runner that is shown after a
                // successful run.
                new DeploymentRunner(systemInformation, 
                        projectSource, 
                        generalProjectSettings,
                        experimentalSettings).FullDeploy(deploySettings, out reason, false);

                // done
                if (!string.IsNullOrEmpty(reason))
                {
                    // A non-empty reason is shown but does not make the run fail.
                    DisplayDoneMessage(reason);
                }
            }
            catch (Exception err)
            {
                // Any deployment exception is logged as a warning and turned into a false result,
                // which Main reports with exit code 2.
                logger.WarnException("Exception deploying: ", err);
                deployError = err;
            }

            return deployError == null;
        }
        #endregion
    }
}
