/*
 * Command-line tool that deploys a project. Main registers an assembly resolver, answers help
 * requests, starts logging and requires a project path, and only then calls Initialize. Initialize
 * checks the project password, boots the service container and stores the container's services in
 * static fields. ParseArgumentsAndDeploy reads those fields and builds a DeploymentSettings, whose
 * constructor also uses the container, so it must run after Initialize. The process reports its
 * result through exit codes: 1 when initialization fails, 2 when the folder exists or deployment
 * fails, 4 when no project path is given, and 0 on success.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Deployer.Internal.Exports;
using Cognex.Designer.Plugin;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.VisionPro.Projects;
using Cognex.Diagnostics.Logging;
using Cognex.Diagnostics.Logging.NLog;

namespace Cognex.Designer.Deployer;

public class Program
{
    static ConsoleColor foregroundColor;
    static ExperimentalSettings experimentalSettings;
    static IGeneralProjectSettings generalSettings;
    static ILogger log;
    static IProjectSource projectSource;
    static IStartupInfo startupInfo;
    static ISystemInformation systemInfo;

    static void Initialize(IStartupInfo startupInfo)
    {
        Console.WriteLine("Loading project...");

        try
        {
            string projectPath = startupInfo.Get(ArgumentNames.ProjectPath);

            string password;

            if (!ProjectSource.ProcessPassword(Path.Combine(projectPath, Path.GetFileName(projectPath)) + EncryptionUtils.EditingExtensionAuthentication, Program.startupInfo.Get(ArgumentNames.ProjectPassword), out password))
            {
                throw new UnauthorizedAccessException(Properties.Resources.ProjectPasswordUnavailable);
            }
            else
            {
                startupInfo.Add(ArgumentNames.ProjectPassword, password);
            }

            Assembly[] pluginAssemblies = PluginManager.GetPluginAssemblies(systemInfo, startupInfo).ToArray();

            BootStrapper.Initialize(typeof(Program).Assembly, new Assembly[] { VisionPro.Projects.AssemblyReference.Get, VisionPro.AssemblyReference.Get, Implementation.AssemblyReference.Get, Editor.WPF.AssemblyReference.Get, Serialization.Json.AssemblyReference.Get, Utils.AssemblyReference.Get }, pluginAssemblies, PluginManager.CurrentSettings.PluginsToLoad.ToDictionary(v => v.Name, v => v.DirectoryPath));

            Program.startupInfo = ServiceLocator.Locator.Current.GetInstance<IStartupInfo>();

            Program.startupInfo.Add(ArgumentNames.ProjectPassword, password);

            projectSource = ServiceLocator.Locator.Current.GetInstance<IProjectSource>();

            generalSettings = ServiceLocator.Locator.Current.GetInstance<IGeneralProjectSettings>();

            experimentalSettings = ServiceLocator.Locator.Current.GetInstance<ExperimentalSettings>();
        }
        catch(Exception e)
        {
            WriteError("Initialization failed: " + e.Message + " See the log for details.");
            // log was created in Main before Initialize is called, so it is available here.
            log.ErrorException(Properties.Resources.ErrorHappened, e);
            // Exit stops the process at once, so Main never reaches deployment after a failure.
            System.Environment.Exit(1);
        }
    }

    static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
    {
        if (File.Exists(args.Name))
        {
            return Assembly.LoadFrom(args.Name);
        }

        string name = args.Name.Split(',')[0];

        string[] programDirectories =
        [
            Environment.ExpandEnvironmentVariables("%ProgramW6432%" + @"\Cognex\VisionPro\Deployer")
        ];

        foreach (string directory in programDirectories)
        {
            string file = Path.Combine(directory, name + ".dll");

            if(File.Exists(file))
            {
                return Assembly.LoadFrom(file);
            }            
        }

        return null;
    }

    static void Usage()
    {
        Console.WriteLine(Properties.Resources.Usage);
    }

    static bool ParseArgumentsAndDeploy(IStartupInfo startupInfo)
    {
        DeploymentSettings settings;

        bool overwriteFolders = startupInfo.Exists(ArgumentNames.OverwriteFolders);
        bool isWindowedMode = startupInfo.Exists(ArgumentNames.WindowedMode);
        bool isShareIdeResources = startupInfo.Exists(ArgumentNames.ShareIdeResources);
        // A missing or unparseable value falls back to a default: the enum default for scale, 0
        // for monitor index and both adjusts, and false for the alternate monitor unless the text
        // parses as true.
        RuntimeScreenScale scaleOption = Enum.TryParse(startupInfo.Get(ArgumentNames.RuntimeScreenScale), out RuntimeScreenScale r) ? r : default;
        bool shouldUseAlternateMonitor = bool.TryParse(startupInfo.Get(ArgumentNames.RuntimeScreenUseAlternateMonitor), out bool useAlternateMonitor) && useAlternateMonitor;
        int monitorIndex = int.TryParse(startupInfo.Get(ArgumentNames.RuntimeScreenMonitorIndex), out int i) ? i : 0;
        bool leftAdjustParsed = double.TryParse(startupInfo.Get(ArgumentNames.RuntimeScreenLeftAdjust), out double leftAdjust);
        bool topAdjustParsed = double.TryParse(startupInfo.Get(ArgumentNames.RuntimeScreenTopAdjust), out double topAdjust);

        settings = new DeploymentSettings
        {
            OverwriteFolders = overwriteFolders,
            IsShareIdeResources = isShareIdeResources,
            IsWindowedMode = isWindowedMode,
            ScaleOption = scaleOption,
            ShouldUseAlternateMonitor = shouldUseAlternateMonitor,
            RuntimeScreenMonitorIndex = monitorIndex,
            RuntimeScreenLeftAdjust = leftAdjustParsed ? leftAdjust : 0,
            RuntimeScreenTopAdjust = topAdjustParsed ? topAdjust : 0,
        };

        // Without this argument, the folder chosen by the constructor is kept.
        if (startupInfo.Exists(ArgumentNames.DeploymentFolder))
        {
            settings.DeploymentFolder = startupInfo.Get(ArgumentNames.DeploymentFolder);
        }

        Console.WriteLine(Properties.Resources.DeploymentSettings + settings.DeploymentFolder);
        if (Directory.Exists(settings.DeploymentFolder))
        {
            // An existing folder ends the process with code 2 unless the overwrite flag was given.
            if (!settings.OverwriteFolders)
            {
                WriteError(Properties.Resources.DeploymentSettingsFolderExits);
                Environment.Exit(2);
            }
        }

        Exception error = null;

        try
        {
            new DeploymentRunner(systemInfo, projectSource, generalSettings, experimentalSettings).FullDeploy(settings, out string message, false);

            // A non-empty message means the runner stopped the deployment. It is printed in
            // yellow, but because no exception was thrown the method still returns true.
            if (!string.IsNullOrEmpty(message))
            {
                StopDeployment(message);
            }
        }
        catch(Exception e)
        {
            // Any exception from deployment is only logged as a warning and turned into a false
            // result, which Main reports with exit code 2.
            log.WarnException(Properties.Resources.ErrorWithCommandLineArguments, e);
            error = e;
        }

        return error == null;
    }

    static void WriteError(string error)
    {
        Console.ForegroundColor = ConsoleColor.Red;
        Console.Error.WriteLine(error);
        Console.ForegroundColor = foregroundColor;
    }


    static void StopDeployment(string reason)
    {
        Console.ForegroundColor = ConsoleColor.Yellow;
        Console.Error.WriteLine(reason);
        Console.ForegroundColor = foregroundColor;
    }

    static void Main()
    {
        // The resolver is registered first so that every later assembly load can fall back on it.
        AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

        startupInfo = new CommandLineArgsStartupInfo();

        // The original console color is saved so WriteError, StopDeployment and the success
        // message can restore it.
        foregroundColor = Console.ForegroundColor;

        // Help is answered before logging or the container is set up.
        if (startupInfo.Exists(ArgumentNames.Help) || startupInfo.Exists(ArgumentNames.HelpShort) || startupInfo.Exists(ArgumentNames.HelpQuestionMark))
        {
            Usage();
            return;
        }

        systemInfo = new DeployerSystemInformation { ExecutingAssembly = typeof(Program).Assembly };

        DeployerFolders folders = new DeployerFolders(systemInfo);
        LogManager.Initialize(new LogFactory());
        BootStrapper.InitializeLogging(folders, null, startupInfo);
        log = LogManager.GetLogger(typeof(Program));

        if (!startupInfo.Exists(ArgumentNames.ProjectPath))
        {
            WriteError(Properties.Resources.ExamplesRoot);
            // Here and on failure below, ExitCode plus return lets Main end normally, unlike
            // Environment.Exit in Initialize.
            Environment.ExitCode = 4;
            return;
        }

        Initialize(startupInfo);

        if (!ParseArgumentsAndDeploy(startupInfo))
        {
            WriteError(Properties.Resources.CommandLineParsingError);
            Environment.ExitCode = 2;
            return;
        }

        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("Deployment completed successfully.");
        Console.ForegroundColor = foregroundColor;
        Environment.ExitCode = 0;
    }
}
