/*
 * Wraps the native overlord library through P/Invoke to start, stop and query the software
 * controller. Start rewrites the web services config.json in place, fills the placeholders in the
 * overlord config and passes that config to the native start call together with the sysinfo JSON.
 * Queries write into 16 KB StringBuilder buffers, whose contents are then checked or parsed as
 * JSON. Native failures are logged and returned as false, an empty string or an empty list. Start
 * does not catch exceptions from its file reads and writes.
 */
namespace Cognex.SoftwareController.ApplicationBase
{
    using Cognex.Platform;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    class ServiceApi
    {
        /// <summary>
        /// Character capacity of every native output buffer, also passed as that buffer's size
        /// argument.
        /// </summary>
        private const int maximumConfigFileLength = 16384; // 16 KB
        /// <summary>
        /// Placeholder tokens replaced in the config templates. The two path tokens receive paths
        /// with forward slashes.
        /// </summary>
        private const string ConfigFilePathString = "$CONFIGDIR_GNU$";
        private const string VersionString = "$ISVCE_VER$";
        private const string IpAddressString = "$INTERFACE_IP$";
        private const string PubFsPathString = "$PUBFSDIR_GNU$";
        /// <summary>
        /// Marks which port registry keys are kept, and is removed from the names that are
        /// returned.
        /// </summary>
        private const string ControllerPorts = "controller.";

        [DllImport("insight-overlord-service.dll")]
        private static extern int OverlordStart(string configs, string[] options, int optSize);

        [DllImport("insight-overlord-service.dll")]
        private static extern int OverlordStop();

        [DllImport("insight-overlord-service.dll")]
        private static extern int OverlordStatus(StringBuilder statusJson, int size);

        [DllImport("insight-overlord-service.dll")]
        private static extern int OverlordPortRegistry(StringBuilder portRegJson, int size);

        [DllImport("insight-overlord-service.dll")]
        private static extern int OverlordIsRunning();

        [DllImport("insight-overlord-service.dll")]
        private static extern int OverlordGetConfig(string configName, StringBuilder configJson, int size);

        public static bool Start(
            string rootDataFolderPath,
            string ipAddress,
            string versionApi,
            CamEmulation[] emulationInfo,
            string overlordConfig,
            KeyValuePair<string, string>[] capablities)
        {
            // For example, root C:\data gives C:\data\configs and C:\data\pubfs.
            var configFolderPath = Path.Combine(rootDataFolderPath, "configs");
            var pubfsFolderPath = Path.Combine(rootDataFolderPath, "pubfs");

            // write out the webservices config
            var overlordWebServicesConfig = CreateWebServicesConfiguration(pubfsFolderPath, configFolderPath);
            // Overwrites the same file that CreateWebServicesConfiguration read. After the first
            // start its tokens are gone, so later starts write back the paths substituted the
            // first time.
            File.WriteAllText(Path.Combine(configFolderPath, "config.json"), overlordWebServicesConfig);

            // If sysinfo cannot be read, this is an empty string, and it is still passed as the
            // only option.
            var productInfo = GetProductInfo();
            var config = new List<string>();
            config.Add(productInfo);

            var configJson = UpdateOverloadConfiguration(overlordConfig, configFolderPath, pubfsFolderPath, ipAddress, versionApi);
            Logging.Log(configJson, EventLogEntryType.Information);

            // The options array has exactly one element, so optSize is 1.
            var ret = OverlordStart(configJson, config.ToArray(), config.Count<string>());
            if (ret != 0)
            {
                Logging.LogError($"Runtime: Failure from OverlordStart {ret}");
                return false;
            }

            return true;
        }

        public static string GetOverlordConfig()
        {
            var configJson = new StringBuilder(maximumConfigFileLength);
            // Succeeds only when the call returns 0 and the text ends with a closing brace. Output
            // truncated before its final brace fails the check.
            if (OverlordGetConfig("overlordconfig", configJson, maximumConfigFileLength) != 0 ||
                !CheckConfigHasValidEnd(configJson.ToString()))
            {
                Logging.LogError("Runtime: Failure to get Overlord config JSON from overlord dll");
                return string.Empty;
            }
            return configJson.ToString();
        }

        public static string GetProductInfo()
        {
            var configJson = new StringBuilder(maximumConfigFileLength);
            if (OverlordGetConfig("sysinfo", configJson, maximumConfigFileLength) != 0 ||
                !CheckConfigHasValidEnd(configJson.ToString()))
            {
                Logging.LogError("Runtime: Failure to get sysinfo JSON from overlord dll");
                return string.Empty;
            }
            return configJson.ToString();
        }

        public static void Stop()
        {
            if (OverlordStop() != 0)
            {
                Logging.LogError("Runtime: Failure to stop the Software Controller");
            }
        }

        public static InSightControllerState GetStatus(InSightControllerState state)
        {
            try
            {
                // Updated before the status read, so IsRunning is current even when that read
                // fails.
                state.IsRunning = OverlordIsRunning() != 0;
                StringBuilder statusJson = new StringBuilder(maximumConfigFileLength);
                if (OverlordStatus(statusJson, maximumConfigFileLength) != 0)
                {
                    // Only a second or later consecutive failure is logged. A single failed read
                    // just sets ReadFailure and stays silent.
                    if (state.ReadFailure)
                    {
                        Logging.LogError("Runtime: Failure to read the status of the Software Controller");
                    }
                    state.ReadFailure = true;
                }
                else
                {
                    // A successful read replaces the previous ProcessStatuses and resets the
                    // failure streak.
                    state.ProcessStatuses = JsonConvert.DeserializeObject<ProcessStatus[]>(statusJson.ToString());
                    state.ReadFailure = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions such as a JSON parse error are logged, and the state is returned with
                // whatever fields were already set.
                Logging.LogError("Runtime: Failed to get the controller status\n{0}", ex);
            }

            return state;
        }

        public static IEnumerable<Cognex.Platform.Network.RegisteredPort> GetPortRegistry()
        {
            List<Cognex.Platform.Network.RegisteredPort> registeredPorts = new List<Cognex.Platform.Network.RegisteredPort>();

            StringBuilder portRegStatus = new StringBuilder(maximumConfigFileLength);
            if (OverlordPortRegistry(portRegStatus, maximumConfigFileLength) != 0)
            {
                Logging.Log("Failure to read the port registry of the Software Controller", EventLogEntryType.Error);
            }
            else
            {
                try
                {
                    // Parse string into a list of port number assignments for each service
                    JObject runtimeServiceRegistry = (JObject)JsonConvert.DeserializeObject(portRegStatus.ToString());

                    // Parse the individual mapping entries for the particular service
                    foreach (KeyValuePair<string, JToken> entry in runtimeServiceRegistry)
                    {
                        // Keys containing "controller." anywhere are kept. For example,
                        // "controller.web": 80 becomes a port named "web" with number 80. A value
                        // that is not an integer throws, which ends the loop but keeps the ports
                        // already added.
                        if (entry.Key != "$Type" && entry.Key.Contains(ControllerPorts))
                        {
                            registeredPorts.Add(new Cognex.Platform.Network.RegisteredPort(entry.Key.Replace(ControllerPorts, ""), (int)entry.Value));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logging.LogError("Failure to parse the port registry of the Software Controller: \n{0}", ex);
                }
            }

            // Empty when the native call fails.
            return registeredPorts;
        }

        private static bool CheckConfigHasValidEnd(string config)
        {
            // Only the last non-whitespace character is checked. The JSON is not otherwise
            // validated.
            return config.Trim().EndsWith("}");
        }

        private static string UpdateOverloadConfiguration(string oldConfig, string configFolderPath, string pubfsFolderPath, string ipAddress, string versionApi)
        {
            // Every occurrence of each token is replaced. The version and IP address are inserted
            // unescaped, and a null value for either removes its token.
            return oldConfig.Replace(ConfigFilePathString, EscapePath(configFolderPath))
                            .Replace(PubFsPathString, EscapePath(pubfsFolderPath))
                            .Replace(VersionString, versionApi)
                            .Replace(IpAddressString, ipAddress);
        }

        private static string CreateWebServicesConfiguration(string pubfsFolderPath, string configFolderPath)
        {
            var pathConfigJson = Path.Combine(configFolderPath, "config.json");
            // The template is read from config.json in the config folder, so that file must exist
            // before Start is called.
            var configTemplate = File.ReadAllText(pathConfigJson);

            return configTemplate.Replace(PubFsPathString, EscapePath(pubfsFolderPath))
                                 .Replace(ConfigFilePathString, EscapePath(configFolderPath));
        }

        private static string EscapePath(string path)
        {
            // For example, C:\data\pubfs becomes C:/data/pubfs, which needs no backslash escaping
            // inside a JSON string.
            return path.Replace("\\", "/");
        }
    }
}
