/*
 * Gathers the constants the platform code shares: file names that embed RuntimeVersion; product,
 * service, process and application names; the Url strings carried in pipe Messages and the reply
 * words; pipe and folder names; and a few numeric values. RuntimeFolder finds the install
 * directory from a registry value and falls back to a Program Files path when that value is
 * missing.
 */
using Microsoft.Win32;
using System;
using System.IO;

namespace Cognex.Platform
{
    internal static class Definitions
    {
        public const string RuntimeVersion = "1.9.1";
        public const string JsonExtension = ".json";
        /// <summary>
        /// Each options, state and backup file name carries the runtime version: "platformoptions_"
        /// + "1.9.1" + ".json" gives "platformoptions_1.9.1.json", so every runtime version has its
        /// own file name.
        /// </summary>
        public const string OptionsFile = "platformoptions_" + RuntimeVersion + JsonExtension;
        public const string StateFile = "persistentState_" + RuntimeVersion + JsonExtension;
        public const string BackupConfigFilename = "backupconfig_" + RuntimeVersion + JsonExtension;

        public const string ProductName = "In-Sight Vision Suite";
        public const string PlatformProductName = "In-Sight ViDi PC Runtime";
        public const string EmulatorFolderName = "In-Sight ViDi PC";
        public const string SoftwareControllerServiceName = "CognexSoftwareControllerService";

        public const string InSightViDiPcRuntimeApplicationName = "In-Sight ViDi PC Runtime";
        public const string InSightViDiPcApplicationName = "In-Sight ViDi PC";
        public const string CogPlatformServiceNameBase = "CognexPlatformService";
        /// <summary>
        /// The version is appended directly, with no separator, so each runtime version maps to a
        /// distinct service name.
        /// </summary>
        public const string CogPlatformServiceName = CogPlatformServiceNameBase + RuntimeVersion;

        public const string CogPlatformServiceConsoleApp = "CognexPlatformConsoleApp";
        public const string PcManagerAppName = "Cognex.InSight.ViDi.PC.Manager.exe";
        public const string PcManagerAppDisplayName = "In-Sight ViDi PC Manager";
        public const string CommandLineApplication = "CommandLineInterface.exe";

        public const string ShellApplicationProcess = "Cognex.Explorer";
        public const string SecurityService = "cogss3_srv"; // cogss3_srv.exe

        public static readonly string[] EmulatorProcesses = new[]
        {
            "insight-cdrtcore-main",
            "websvc"
        };

        public enum CogNamerApplicationId : byte
        {
            Main = 0,
            Failsafe = 1,
            Diags = 2,
            Emulator = 3,
            FailsafeEmulator = 4,
        }

        public const string InstallerLogFile = "installer.log";
        public const string UserFile = "users.json";
        /// <summary>
        /// Joins without an underscore, giving "backupconfig1.9.1.json", a different name from
        /// BackupConfigFilename's "backupconfig_1.9.1.json".
        /// </summary>
        public const string BackupConfigFile = "backupconfig" + RuntimeVersion + JsonExtension;

        public const string Company = @"Cognex\In-Sight";

        public const string Product = "Cognex In-Sight ViDi PC";

        /// <summary>
        /// This is static readonly rather than const. It can still use ControllerApiVersion,
        /// declared further down, because constants are evaluated at compile time, whatever the
        /// field order.
        /// </summary>
        public static readonly string SoftwareControllerProductName = "Cognex In-Sight Vision Suite " + ControllerApiVersion;

        public static string RuntimeFolder
        {
            get
            {
                string runtimeRoot = null;
                const string key = @"SOFTWARE\Cognex\In-Sight\" + ProductName + @"\" + "1.0";
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(key))
                {
                    // regKey is null when the key is missing, so the ?. yields null and control
                    // falls through to the default path; the Location value must be a string for
                    // the cast.
                    runtimeRoot = (string)regKey?.GetValue("Location");
                    if (runtimeRoot != null)
                    {
                        // Example: a Location of D:\Apps gives
                        // D:\Apps\<PlatformProductName>\1.9.1, with the version as its own
                        // subfolder.
                        return Path.Combine(runtimeRoot, PlatformProductName, RuntimeVersion);
                    }
                }
                // Company holds a backslash, so Path.Combine adds two folder levels under Program
                // Files. Here the version is appended to the product folder name after a space,
                // for example "<PlatformProductName> 1.9.1", instead of forming a subfolder.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Company, PlatformProductName + " " + RuntimeVersion);
            }
        }

        // Commands and Status
        public const string GetRegisteredPortsUrl = "getPorts";
        /// <summary>
        /// GetStatusUrl does double duty: GetControllerState sends it as the request Url, and
        /// ReadStateFromResponse accepts a reply only when its Url equals this value, even a reply
        /// to PutControlUrl.
        /// </summary>
        public const string GetStatusUrl = "getStatus";
        /// <summary>
        /// This is the Url of the request that SetControllerState sends, with a serialized
        /// ProcessControl as the Message's Data.
        /// </summary>
        public const string PutControlUrl = "putControl";

        public const string GetApplicationUrl = "getControlApplication";
        public const string PutApplicationUrl = "putControlApplication";

        public const string GetEmulationModesUrl = "getEmulationModes";
        public const string GetCurrentEmulationModesUrl = "getCurrentEmulationMode";
        public const string GetOperationalModeUrl = "getOperationalMode";
        public const string GetPlatformConfigUrl = "getPlatformConfig";

        public const string PutOperationalModeUrl = "putMode";
        public const string PutEmulationConfigurationUrl = "putEmulationConfiguration";
        public const string GetProductInfoUrl = "getProductInfo";

        public const string GetOverlordConfigUrl = "getOverlordConfig";
        public const string PutOverlordConfigUrl = "putOverlordConfig";

        public const string MonitorStartedUrl = "MonitorOn";
        public const string MonitorExitUrl = "MonitorOff";
        public const string RuntimeStartUrl = "ControllerAppOn";
        public const string RuntimeCloseUrl = "ControllerAppOff";
        public const string RuntimeFailedUrl = "ControllerAppFailed";

        public const string SetToEmulationModeUrl = "setToEmulationMode";

        public const string ControllerStatusUrl = "service/controller/status";
        public const string PlatformStatusUrl = "service/platform/status";

        public const string ActionOkResponse = "OK";
        public const string ActionErrorResponse = "ERROR";
        public const string InFailSafeResponse = "FAILSAFE";

        // named pipes for local comm
        public const string ControllerNamedPipe = "ControllerChannel";
        public const string ControllerToMonitorNamedPipe = "ControllerMonitorChannel";
        public const string MonitorNamedPipe = "MonitorChannel";
        public const string PlatformNamedPipe = "PlatformChannel";
        public const string ShellToPlatformControlNamedPipe = "ShellToPlatformControlChannel";
        public const string ManagerToPlatformControlNamedPipe = "ManagerToPlatformControlNamedPipe";
        public const string CliToPlatformControlNamedPipe = "CliToPlatformControlNamedPipe";

        public const int CogNamerPort = 1069;

        public const string ControllerApiVersion = "8.9.0";

        // folder/files names
        public const string ConfigFolder = "configs";
        public const string BackupWorkingFolder = "backupfiles";
        public const string BackupZipFile = "backup.bak";

        public const string LogFolder = "log";
        public const string BackupFolder = "backup";
        public const string FirmwareFolder = "firmware";
        public const string PubfsFolder = "pubfs";
        public const string PubfsImagesFolder = "pubfs/Images";

        // signature verification
        public const string CognexSignatureSubject = "CN=Cognex Corporation, O=Cognex Corporation, L=Natick, S=Massachusetts, C=US";

        public const uint BringToFrontMessageId = 0x401;
    }
}
