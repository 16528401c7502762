/*
 * Discovers GigE cameras and the network adapters they sit on, moves each adapter and camera onto
 * a static IPv4 address whose subnet does not clash with the other adapters, sets jumbo frames,
 * and keeps a persisted list of camera ids and names. Start runs the whole pass: it enumerates
 * cameras, reconciles adapters and camera ids against two JSON files in the config folder (or
 * builds emulated entries instead), saves the result, rewrites the camera entries of a
 * caller-supplied JSON config, and then starts a thread that serves the enabled cameras over a
 * named pipe. Stop clears the shared running flag and connects to that pipe itself so the blocked
 * thread wakes and exits. Configure lets a caller replace the camera id assignments later. Most
 * methods report failure as a non-zero int and log the error.
 */
namespace Cognex.CameraConfig
{
    using Cognex.Platform;
    using Cognex.SoftwareController.Common;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Win32;
    /// <summary>
    /// Holds one discovery pass per Start call; the adapter collection is created once in the
    /// constructor, while the camera collection and CameraConfigs are rebuilt on each Start.
    /// </summary>
    public class CameraConfiguration
    {
        /// <summary>
        /// Starting adapter address for FindUniqueAdapterAddress; its /24 network is tried first
        /// and the third octet is stepped by 10 on a clash.
        /// </summary>
        private const string InitIPAddress = "192.168.119.10";
        private const string DefaultSubnetMask = "255.255.255.0";
        private const string InSightExe = "InSightSheets.exe";
        private const string GigEConfigFilename = "gigeconfig.json";
        private const string CameraConfigFilename = "swcamconfigs.json";
        private const string NamedPipePath = @"\\.\pipe\cognex_camenum";
        private const int BufferSize = 4096;
        /// <summary>
        /// The MTU constants pair with the jumbo-packet constants: each packet size is the MTU plus
        /// the 14-byte Ethernet header, so 9000 maps to 9014 and 1500 maps to 1514 in SetMTU.
        /// </summary>
        private const int MaxMTU = 9000;
        private const int MinMTU = 1500;
        private const int MaxJumboPacket = 9014;
        private const int MinJumboPacket = 1514;
        /// <summary>
        /// Registry class key for network adapters; SetMTU scans its subkeys for the one whose
        /// NetCfgInstanceId equals the adapter's ID.
        /// </summary>
        internal const string NetIfceRegistry = @"SYSTEM\CurrentControlSet\Control\Class\{4D36E972-E325-11CE-BFC1-08002BE10318}";
        internal const string NetCfgInstanceRegKey = "NetCfgInstanceId";
        internal const string JumboPacketRegKey = "*JumboPacket";
        private static readonly int NumThreads = 4;

        private readonly Adapters _adapters;
        private GigECameras _cameras;
        private readonly string _configFilePath;
        private readonly string _cameraConfigPath;
        private Thread _pipeServerThread;
        /// <summary>
        /// Static, so it is shared by every instance; Stop clears it from the caller's thread and
        /// ServerThread reads it after each client connection to decide whether to exit.
        /// </summary>
        private static bool _running = false;
        /// <summary>
        /// Set by the constructor but static, so a later instance overwrites the flags for all
        /// instances; when true, UpdateConfig skips all adapter and GigE camera work.
        /// </summary>
        private static bool _requireEmulation = false;
        private static bool _noEmulationSupport = false;

        public CameraConfiguration(string configFolderPath, bool requireEmulation, bool noEmulationSupport)
        {
            // The folder path is not checked here; the two JSON files are read and written only
            // during Start and Configure.
            _noEmulationSupport = noEmulationSupport;
            _requireEmulation = requireEmulation;

            _configFilePath = Path.Combine(configFolderPath, GigEConfigFilename);
            _cameraConfigPath = Path.Combine(configFolderPath, CameraConfigFilename);

            _adapters = new Adapters();
        }

        /// <summary>
        /// Before Start has run, _cameras is null and an empty list is returned; afterwards the
        /// Select wraps the live collection, so it is enumerated anew on each pass.
        /// </summary>
        public IEnumerable<GigECamera> DiscoveredCameras
        {
            get
            {
                return _cameras?.Select(c => c) ?? new List<GigECamera>();
            }
        }

        public List<CameraInfo> CameraConfigs { get; private set; }

        /// <summary>
        /// Must be assigned before Start unless noEmulationSupport was passed, because UpdateConfig
        /// reads its Count without a null check; UpdateOverlordConfig also indexes it by the same
        /// position as CameraConfigs.
        /// </summary>
        public List<CamEmulation> EmulationList { get; set; }

        public void Cleanup()
        {
            // Failures are only logged, so Cleanup never throws out of the driver call.
            try
            {
                GigEModule.ClearDriverInfo();
            }
            catch (Exception ex)
            {
                Logging.LogError("Failure clearing GigE driver info\n{0}", ex);
            }
        }

        /// <summary>
        /// Runs the full pass in a fixed order: enumerate cameras, hand them to the adapter
        /// collection, reconcile addresses and ids, persist, rewrite the caller's config, then
        /// start the pipe thread. A failed UpdateConfig is logged and skips saving, but Start still
        /// goes on; only a failed UpdateOverlordConfig returns early, and then no pipe thread is
        /// started.
        /// </summary>
        public int Start(ref string overlordConfigJson, bool isService)
        {
            int result = 0;

            // A fresh camera collection is built on every Start, so cameras found in an earlier
            // pass do not carry over.
            _cameras = new GigECameras();
            _adapters.FilterCameras(_cameras);
            // CameraConfigs must exist before UpdateConfig, which clears and refills it and reads
            // its Count in the emulation step.
            CameraConfigs = new List<CameraInfo>();

            result = UpdateConfig();
            if (result != 0)
            {
                Logging.LogError("Updating config error!");
            }
            else
            {
                SaveConfig();
            }

            // The JSON string is replaced in place through the ref parameter only when the rewrite
            // succeeds; on failure the caller keeps its original text.
            result = UpdateOverlordConfig(ref overlordConfigJson, isService);
            if (result != 0)
            {
                Logging.LogError("Updating Overlord config error!");
                return result;
            }

            // The flag is set before the thread starts so ServerThread's loop condition is true on
            // its first check.
            _running = true;
            _pipeServerThread = new Thread(ServerThread);
            _pipeServerThread.Start();

            return result;
        }

        /// <summary>
        /// ServerThread blocks inside ConnectNamedPipe waiting for a client, so clearing _running
        /// alone would not end it. Opening the pipe as a client here completes that wait; the
        /// thread then sees the cleared flag, breaks out, and Join returns. If the thread was never
        /// started, Stop only clears the flag and returns 0.
        /// </summary>
        public int Stop()
        {
            int result = 0;

            _running = false;
            if (_pipeServerThread != null)
            {
                IntPtr pipeHandle = (IntPtr)PipeNative.CreateFile(
                   NamedPipePath,
                   FileDesiredAccess.GENERIC_READ | FileDesiredAccess.GENERIC_WRITE,
                   FileShareMode.Zero,
                   IntPtr.Zero,
                   FileCreationDisposition.OPEN_EXISTING,
                   0,
                   0);

                // A failed open is logged but Join still runs, so Stop waits on the thread whether
                // or not the wake-up connection succeeded.
                if (pipeHandle.ToInt32() == -1)
                {
                    Logging.LogError("Unable to connect to the named pipe server: {0}", PipeNative.GetLastError());
                }

                _pipeServerThread.Join();
            }

            return result;
        }

        /// <summary>
        /// Reconciles the live adapters with the saved gigeconfig.json, then rebuilds CameraConfigs
        /// from the enumerated cameras and the saved swcamconfigs.json, and finally swaps in
        /// emulated cameras if no real camera is enabled. It returns the first adapter failure
        /// immediately. A failure in UpdateCameraConfigs empties CameraConfigs, but the emulation
        /// step still runs after it.
        /// </summary>
        private int UpdateConfig()
        {
            int result = 0;
            if (!_requireEmulation)
            {
                /// Update adapter configuration
                List<Adapter> originalAdapters = null;
                // A missing or unreadable adapter file leaves originalAdapters null, which makes
                // every adapter that has cameras take the full UpdateAdapter path below.
                if (File.Exists(_configFilePath))
                {
                    try
                    {
                        originalAdapters = JsonConvert.DeserializeObject<List<Adapter>>(
                            File.ReadAllText(_configFilePath),
                            GetJsonSerializerSettings());
                    }
                    catch (Exception e)
                    {
                        Logging.LogError("Error loading adapters from file: {0}", e.Message);
                        originalAdapters = null;
                    }
                }

                foreach (Adapter currentAdapter in _adapters)
                {
                    // Adapters without cameras are not reconfigured, but they still get their
                    // firewall status at the end of the loop body.
                    if (currentAdapter.CameraList.Count > 0)
                    {
                        bool isAdapterMatched = false;
                        if (originalAdapters != null)
                        {
                            foreach (Adapter originalAdapter in originalAdapters)
                            {
                                if (originalAdapter.IsUnavailable)
                                {
                                    continue;
                                }

                                // Adapters are paired by MAC address compared as strings; saved
                                // entries marked unavailable are never paired, so a live adapter
                                // whose only saved match is unavailable is treated as new.
                                if (currentAdapter.MacAddress.ToString() == originalAdapter.MacAddress.ToString())
                                {
                                    isAdapterMatched = true;

                                    // The adapter is fully redone when its own address changed or
                                    // the ordered list of camera addresses differs. For example,
                                    // saved cameras [.20, .30] against live [.30, .20] fail
                                    // SequenceEqual and trigger UpdateAdapter even though the set
                                    // of addresses is the same.
                                    if ((currentAdapter.FormattedAddress != originalAdapter.FormattedAddress) ||
                                        (currentAdapter.CameraList.Count != originalAdapter.CameraList.Count) ||
                                        (!currentAdapter.CameraList.Select(cam => cam.FormattedAddress)
                                             .SequenceEqual(originalAdapter.CameraList.Select(cam => cam.FormattedAddress))))
                                    {
                                        result = UpdateAdapter(currentAdapter);
                                        if (result != 0)
                                        {
                                            Logging.LogError("Error updating adapter: {0}", currentAdapter.AdapaterName);
                                            return result;
                                        }
                                        continue;
                                    }

                                    // When nothing about the addresses changed, only the MTU and
                                    // jumbo packet are brought back to 9000/9014; a failure here
                                    // is logged, and result keeps the non-zero value unless a
                                    // later step overwrites it.
                                    if (currentAdapter.CameraList.Count > 0)
                                    {
                                        if (currentAdapter.MTU != MaxMTU || currentAdapter.JumboPacket != MaxJumboPacket)
                                        {
                                            result = SetMTU(currentAdapter, MaxMTU);
                                            if (result != 0)
                                            {
                                                Logging.LogError("Error updating adapter MTU: {0}", currentAdapter.AdapaterName);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Live adapters with cameras that have no usable saved counterpart get the
                        // full update, and a failure aborts the whole pass.
                        if (!isAdapterMatched)
                        {
                            result = UpdateAdapter(currentAdapter);
                            if (result != 0)
                            {
                                Logging.LogError("Error updating adapter: {0}", currentAdapter.AdapaterName);
                                return result;
                            }
                        }
                    }
                    currentAdapter.FirewallStatus = GigEHelper.GetFirewallStatus();
                }

                /// Processing new camera insertion and update camera ID in persisted configs
                List<CameraInfo> persistedCameraConfigs = null;
                if (File.Exists(_cameraConfigPath))
                {
                    try
                    {
                        persistedCameraConfigs = JsonConvert.DeserializeObject<List<CameraInfo>>(
                            File.ReadAllText(_cameraConfigPath),
                            GetJsonSerializerSettings());

                        /// sort camera info by Id to apply "IsEmulated" condition check for the following update in updateConfig()
                        persistedCameraConfigs.Sort(delegate (CameraInfo x, CameraInfo y) { return x.CameraId.CompareTo(y.CameraId); });

                        /// check condition: when switching from emulated to gige config, set persistedCameraConfigs to null;
                        if (persistedCameraConfigs[0].CameraId != 0 ||
                            persistedCameraConfigs.Where(camConfig => camConfig.CameraName != "cam" + camConfig.CameraId.ToString()).ToList().Count > 0)
                        {
                            persistedCameraConfigs = null;
                        }
                    }
                    catch (Exception e)
                    {
                        Logging.LogError("Error deserializing persisted camera config: {0}", e.Message);
                        persistedCameraConfigs = null;
                    }
                }

                // A null list means every enumerated camera is treated as new and numbered from
                // NextFreeId.
                result = UpdateCameraConfigs(persistedCameraConfigs);
                if (result != 0)
                {
                    Logging.LogError("Error updating camera configs");
                    CameraConfigs.Clear();
                }
            }

            // Emulated cameras replace the list only when nothing real is enabled, including after
            // a failed UpdateCameraConfigs and always in require-emulation mode, where
            // CameraConfigs is still empty.
            if (!_noEmulationSupport && EmulationList.Count > 0)
            {
                if (CameraConfigs.Count == 0 || CameraConfigs.Where(camInfo => camInfo.IsEnabled).ToList().Count == 0)
                {
                    CameraConfigs.Clear();
                    // The executing assembly's version is stored as the Version of each emulated
                    // camera.
                    var software_version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;                   

                    foreach (var emulation in EmulationList)
                    {
                        if (emulation.Enabled)
                        {
                            CameraInfo camInfo = new CameraInfo
                            {
                                CameraId = int.Parse(emulation.CamSlot.Replace("cam", "")),
                                CameraName = emulation.CamSlot,
                                Vendor = "Cognex",
                                Model = emulation.Model,
                                IsEmulated = true,
                                Version = software_version.ToString(),
                                IsEnabled = emulation.Enabled
                            };

                            CameraConfigs.Add(camInfo);
                        }
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// The await on Task.Yield makes the rest of the method run as a continuation, so the
        /// caller gets the task back before the reconfiguration starts. A null list gives 400, a
        /// failed rebuild gives 500 without saving, and success saves both files and gives 200. The
        /// pipe thread keeps serving the JSON it built when it started.
        /// </summary>
        public async Task<HttpStatusCode> Configure(List<CameraInfo> updatedConfigs)
        {
            await Task.Yield();
            if (updatedConfigs != null)
            {
                if (UpdateCameraConfigs(updatedConfigs) != 0)
                {
                    return HttpStatusCode.InternalServerError;
                }
                SaveConfig();
            }
            else
            {
                return HttpStatusCode.BadRequest;
            }
            return HttpStatusCode.OK;
        }

        /// <summary>
        /// Edits the JSON config's "Applications" array in place. Each entry whose name starts with
        /// "cam" takes, in order, the next CameraConfigs entry; its command is stripped of earlier
        /// camera arguments and rebuilt from that entry. Slots beyond the camera count, or beyond
        /// SecurityFeature.MaxCameraNumber, are renamed cam0, cam1 and so on by position and set
        /// not to auto-start. Any exception, such as a missing "Applications" or "Name", returns -1
        /// and leaves the ref string unchanged.
        /// </summary>
        private int UpdateOverlordConfig(ref string overlordConfig, bool isService)
        {
            if (string.IsNullOrEmpty(overlordConfig))
            {
                //should not reach here
                return -1;
            }

            try
            {
                //generate OverlordConfig based on CameraConfigs
                JObject cameraConfigJson = JObject.Parse(overlordConfig);

                JEnumerable<JToken> children = cameraConfigJson["Applications"].Children();

                /// updating camera info in config   
                int camIndex = 0;
                foreach (JToken token in children)
                {
                    if (isService)
                    {
                        // In service mode these two named applications are forced not to
                        // auto-start, whatever the config said.
                        if (token["Name"].ToString().Equals("sysupdsvr") || token["Name"].ToString().Equals("cgnmrsvr"))
                        {
                            token["AutoStart"] = false;
                        }
                    }

                    // Only Name and Command of the converted entry are used; the other fields are
                    // written back through the JToken itself.
                    CameraStartConfig startConfig = token.ToObject<CameraStartConfig>();
                    if (startConfig != null && startConfig.Name.StartsWith("cam"))
                    {
                        string startCmdStr = startConfig.Command;

                        //remove all the possible settings appeared after "--gige=IP", since they will be reinserted after "--gige=IP" based on current camera setting
                        List<string> settingList = new List<string>() { "--sensorsize", "--imagesdir", "--gige" };
                        settingList.ForEach(delegate (string setting)
                        {
                            if (startCmdStr.Contains(setting))
                            {
                                startCmdStr = startCmdStr.Substring(0, startCmdStr.IndexOf(setting));
                            }
                        });

                        //set camera with empty slot, the extra cameras would be assigned as disabled               
                        token["Name"] = "cam" + camIndex.ToString();
                        token["AutoStart"] = false;
                        token["Command"] = startCmdStr;

                        // camIndex counts every "cam" entry seen, so the Nth camera application is
                        // paired with CameraConfigs[N], which is sorted by id.
                        if (camIndex < Math.Min(SecurityFeature.MaxCameraNumber, CameraConfigs.Count))
                        {
                            CameraInfo camInfo = CameraConfigs[camIndex];

                            token["Name"] = camInfo.CameraName;
                            token["AutoStart"] = camInfo.IsEnabled;
                            // A disabled camera keeps its name and AutoStart false, but its
                            // command stays as the stripped text with no camera-specific
                            // arguments.
                            if (CameraConfigs[camIndex].IsEnabled == false)
                            {
                                camIndex++;
                                continue;
                            }

                            // Every "cam" followed by any one character in the command is replaced
                            // with the camera's name, so "cam0" becomes "cam3" for a camera named
                            // cam3.
                            startCmdStr = Regex.Replace(startCmdStr, @"cam.", camInfo.CameraName);

                            if (camInfo.IsEmulated == true)
                            {
                                // The emulation settings are taken from the same position as the
                                // camera entry, which lines up with how UpdateConfig builds
                                // emulated CameraConfigs only when EmulationList contains no
                                // disabled entries before an enabled one.
                                CamEmulation emulation = EmulationList[camIndex];

                                if (emulation.Directory.Length > 0)
                                {
                                    // Backslashes become forward slashes, so C:\images\set1 is
                                    // passed as "C:/images/set1".
                                    startCmdStr += " --imagesdir \"" + emulation.Directory.Replace(@"\", "/") + "\"";
                                }

                                if (emulation.Resolution.Length > 0)
                                {
                                    string pattern = "[0-9]*x[0-9]*";
                                    // Only the first match of the pattern is used, so a resolution
                                    // of "640x480 (VGA)" yields "--sensorsize 640x480".
                                    Match match = Regex.Match(emulation.Resolution, pattern);
                                    if (match.Success)
                                    {
                                        startCmdStr += " --sensorsize " + match.Value;
                                    }
                                }

                                if (!string.IsNullOrEmpty(emulation.Arguments))
                                {
                                    startCmdStr += " " + emulation.Arguments;
                                }
                            }
                            else
                            {
                                // Real cameras are addressed by the IP found or assigned during
                                // UpdateConfig.
                                startCmdStr += " --gige=\"" + camInfo.IPAddress + "\"";
                            }

                            token["Command"] = startCmdStr;
                        }
                        camIndex++;
                    }
                }

                overlordConfig = JsonConvert.SerializeObject(cameraConfigJson, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception e)
            {
                Logging.LogError("Error updating overlordconfig: {0}", e.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Built fresh on each call. The converter lets IPAddress members round-trip as dotted
        /// strings, and ignored reference loops skip any back-reference instead of failing the
        /// write.
        /// </summary>
        private JsonSerializerSettings GetJsonSerializerSettings()
        {
            return new JsonSerializerSettings()
            {
                Converters = { new IPAddressConverter() },
                Formatting = Newtonsoft.Json.Formatting.Indented,
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore
            };
        }

        /// <summary>
        /// Overwrites the whole file; a write failure is logged and the caller continues as if the
        /// save succeeded.
        /// </summary>
        private void SerializeConfig(string configFilePath, Object configData)
        {
            try
            {
                File.WriteAllText(configFilePath, JsonConvert.SerializeObject(configData, GetJsonSerializerSettings()));
            }
            catch (Exception e)
            {
                Logging.LogError("Error serializing and save {0}: {1}", configData.GetType().ToString(), e.Message);
            }
        }

        /// <summary>
        /// Only adapters that have cameras are saved, which matches UpdateConfig treating only
        /// those as candidates for pairing on the next Start.
        /// </summary>
        private void SaveConfig()
        {
            // Save Gigeconfig.json
            List<Adapter> enabledAdapters =
                _adapters.Where(adapter => adapter.CameraList.Count > 0).ToList();

            SerializeConfig(_configFilePath, enabledAdapters);

            // Save swcamconfigs.json
            if (CameraConfigs.Where(camInfo => !camInfo.IsEmulated).ToList().Count > 0)
            {
                SerializeConfig(_cameraConfigPath, CameraConfigs);
            }
        }

        /// <summary>
        /// Rebuilds CameraConfigs from the cameras on non-DHCP adapters. Each persisted entry that
        /// Equals an enumerated camera gives it its old id and the name cam{id}. Unmatched
        /// persisted entries are kept but disabled, and leftover cameras get new ids from
        /// NextFreeId. Example: persisted cam0 (A) and cam1 (B), enumerated B and C. B keeps id 1,
        /// A stays as disabled cam0, C starts its search from B's id 1 and gets 2, and sorting
        /// gives [cam0, cam1, cam2].
        /// </summary>
        private int UpdateCameraConfigs(List<CameraInfo> updatedCamConfigs)
        {
            List<CameraInfo> enumeratedCameras;

            int result = 0;
            try
            {
                int camIndex = 0;
                CameraConfigs.Clear();

                enumeratedCameras = new List<CameraInfo>();

                foreach (GigECamera camera in _cameras)
                {
                    // Cameras are numbered in enumeration order here, but these provisional ids
                    // are replaced below by either a persisted id or NextFreeId.
                    if (!camera.Parent.DHCPEnabled) { enumeratedCameras.Add(new CameraInfo(camera, camIndex++)); }
                }

                if (updatedCamConfigs != null)
                {
                    updatedCamConfigs.ForEach(delegate (CameraInfo persistedCamConfig)
                    {
                        bool isMatched = false;
                        foreach (CameraInfo enumeratedCamera in enumeratedCameras)
                        {
                            if (enumeratedCamera.Equals(persistedCamConfig))
                            {
                                isMatched = true;
                                enumeratedCamera.CameraId = persistedCamConfig.CameraId;
                                enumeratedCamera.CameraName = string.Format("cam{0}", persistedCamConfig.CameraId);
                                enumeratedCamera.IsEnabled = true;

                                CameraConfigs.Add(enumeratedCamera);
                                // Removing from the list being iterated is followed at once by
                                // break, so the foreach never resumes over the modified list.
                                enumeratedCameras.Remove(enumeratedCamera);
                                break;
                            }
                        }

                        if (!isMatched)
                        {
                            persistedCamConfig.IsEnabled = false;
                            CameraConfigs.Add(persistedCamConfig);
                        }
                    });
                }

                camIndex = CameraConfigs.Count;
                foreach (CameraInfo remainingCamera in enumeratedCameras)
                {
                    remainingCamera.CameraId = NextFreeId();
                    remainingCamera.CameraName = "cam" + remainingCamera.CameraId;
                    remainingCamera.IsEnabled = true;

                    CameraConfigs.Add(remainingCamera);
                }

                // Sorting by id makes list position follow the ids, which UpdateOverlordConfig
                // relies on when pairing camera applications by index.
                CameraConfigs.Sort(delegate (CameraInfo x, CameraInfo y) { return x.CameraId.CompareTo(y.CameraId); });
            }
            catch (Exception e)
            {
                Logging.LogError("Error updating camera config list: {0}", e.Message);
                return -1;
            }

            return result;
        }

        /// <summary>
        /// Scans upward from the id of the first entry in CameraConfigs, or from -1 when the list
        /// is empty so the first id is 0, and returns the first value not in use. With ids [0, 1,
        /// 3] it checks 1, then 2, and returns 2. The query is lazy, so each call sees cameras
        /// added since the last call.
        /// </summary>
        private int NextFreeId()
        {
            IEnumerable<int> idList = CameraConfigs.Select(c => c.CameraId);

            int id = idList.DefaultIfEmpty(-1).First();
            while (id < Int32.MaxValue)
            {
                if (!idList.Contains(++id))
                {
                    return id;
                }
            }

            // should never see this
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Builds the JSON once, with enabled cameras whose id is below
        /// SecurityFeature.MaxCameraNumber, and then serves that same text to every client. Each
        /// loop pass creates a pipe instance with the security descriptor below, blocks until a
        /// client connects, and writes the whole text as one ASCII message. A connection made only
        /// to wake the thread, as Stop does, ends the loop before any write.
        /// </summary>
        private void ServerThread()
        {
            string config = string.Empty;
            try
            {
                config = JsonConvert.SerializeObject(
                    new Dictionary<string, List<CameraInfo>>(){
                            { "Cameras", CameraConfigs.Where(camInfo => camInfo.IsEnabled &&
                                                camInfo.CameraId < SecurityFeature.MaxCameraNumber).ToList() }
                    },
                    GetJsonSerializerSettings());
            }
            catch (Exception e)
            {
                Logging.LogError("Error saving gigecameras.json: {0}", e.Message);
                return;
            }

            // The descriptor is built once and copied into unmanaged memory for each pipe
            // instance, because CreateNamedPipe takes a pointer to SECURITY_ATTRIBUTES.
            byte[] pipeSecurityDescriptor = BuildPipeSecurityDescriptor();

            IntPtr hPipe = IntPtr.Zero;
            while (_running)
            {
                SECURITY_ATTRIBUTES sa = new SECURITY_ATTRIBUTES();

                sa.lpSecurityDescriptor = Marshal.AllocHGlobal(pipeSecurityDescriptor.Length);
                Marshal.Copy(pipeSecurityDescriptor, 0, sa.lpSecurityDescriptor, pipeSecurityDescriptor.Length);
                sa.bInheritHandle = false;
                sa.nLength = Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES));

                IntPtr ptr = Marshal.AllocHGlobal(sa.nLength);
                Marshal.StructureToPtr(sa, ptr, false);

                hPipe = (IntPtr)PipeNative.CreateNamedPipe(
                    NamedPipePath,
                    PipeOpenMode.PIPE_ACCESS_DUPLEX,
                    PipeMode.PIPE_TYPE_MESSAGE | PipeMode.PIPE_READMODE_MESSAGE | PipeMode.PIPE_WAIT,
                    PipeNative.PIPE_UNLIMITED_INSTANCES,
                    BufferSize,   // outBufferSize
                    BufferSize,   // inBufferSize
                    0,            // timeout, 0 = default)
                    ptr);

                if (hPipe.ToInt32() == -1)
                {
                    Logging.LogError("Error creating named pipe: {0}", PipeNative.GetLastError());
                    return;
                }

                // does not return till client connect
                if (!PipeNative.ConnectNamedPipe(hPipe, IntPtr.Zero) &&
                    (PipeNative.GetLastError() != PipeNative.ERROR_PIPE_CONNECTED))
                {
                    Logging.LogError("Error occurred while connecting to the client: 0x{0:X}", PipeNative.GetLastError());
                    PipeNative.CloseHandle(hPipe);
                    return;
                }

                // Stop() called
                if (!_running)
                {
                    break;
                }

                // Encoding as ASCII assumes the JSON has no non-ASCII characters; any such
                // character becomes a question mark.
                byte[] buffer = Encoding.ASCII.GetBytes(config);
                uint numRead = (uint)buffer.Length;
                uint numWritten = 0;

                if (!PipeNative.WriteFile(
                    hPipe,
                    buffer,
                    numRead,
                    out numWritten,
                    IntPtr.Zero) || numWritten == 0)
                {
                    Logging.LogError("Write Failed or Finished!");
                }
            }

            // Reached only after the break, so the flush, disconnect and close act on the instance
            // the wake-up connection used.
            PipeNative.FlushFileBuffers(hPipe);
            PipeNative.DisconnectNamedPipe(hPipe);
            PipeNative.CloseHandle(hPipe);
        }

        private static byte[] BuildPipeSecurityDescriptor()
        {
            // Full control for LocalSystem, administrators and the owning account;
            // other local users may read and write data but not create pipe instances or change the DACL.
            string ownerSid = WindowsIdentity.GetCurrent().User.Value;
            // The owner entry uses the SID of the account running this process at the time the
            // pipe thread starts.
            RawSecurityDescriptor descriptor = new RawSecurityDescriptor(
                "D:(A;;GA;;;SY)(A;;GA;;;BA)(A;;GA;;;" + ownerSid + ")(A;;0x12019b;;;WD)");
            byte[] binaryForm = new byte[descriptor.BinaryLength];
            descriptor.GetBinaryForm(binaryForm, 0);
            return binaryForm;
        }

        /// <summary>
        /// Keeps the camera's address when it is reachable and unique, otherwise picks a new one on
        /// the adapter's subnet. A clash means another camera on the same adapter has the same
        /// address or the camera has the adapter's own address; an unavailable camera or a subnet
        /// that differs from the adapter's also forces a new address. A new address is written to
        /// the camera and read back, with up to three attempts, and the method returns -1 if the
        /// read-back never matches.
        /// </summary>
        private int UpdateCamera(GigECamera camera)
        {
            Adapter adapter = camera.Parent;

            if (adapter == null)
            {
                return -1;
            }

            string cameraIP;
            bool isConflict = false;

            foreach (GigECamera enumeratedCamera in adapter.CameraList)
            {
                // The camera itself is in the adapter's list, so it is skipped by MAC address when
                // looking for duplicates.
                if (enumeratedCamera.MacAddress == camera.MacAddress)
                {
                    continue;
                }
                if (camera.IsUnavailable)
                {
                    // can't set address if camera did not start with static address already
                    break;
                }
                if (enumeratedCamera.FormattedAddress == camera.FormattedAddress)
                {
                    isConflict = true;
                    break;
                }
            }
            if (camera.FormattedAddress == adapter.FormattedAddress)
            {
                isConflict = true;
            }
            if (isConflict || camera.IsUnavailable || camera.GetFormattedSubnet() != adapter.GetFormattedSubnet())
            {
                FindUniqueCameraAddress(adapter, camera, out cameraIP);
            }
            else
            {
                cameraIP = camera.FormattedAddress;
            }

            if (cameraIP != camera.FormattedAddress)
            {
                int retryCount = 3;
                bool ipStatic, ipInvalid;
                string currIP;
                do
                {
                    GigEModule.SetCameraIPAddress(camera.MacAddress, cameraIP, DefaultSubnetMask);
                    string currSubnetMask, currGateway;
                    // Waits in one-second steps until the camera reports any address at all; the
                    // only way out of this loop is a non-empty reading.
                    while (true)
                    {
                        string jumboStr;
                        GigEModule.GetCameraIPInfo(camera.MacAddress, out ipStatic, out ipInvalid, out currIP, out currSubnetMask, out currGateway, out jumboStr);
                        if (!string.IsNullOrEmpty(currIP))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }

                    if (cameraIP != currIP)
                    {
                        Logging.LogError("Setting camera({0}) IP failed: expected IP={1}, returned IP=({2}, {3})",
                            camera.MacAddress, cameraIP, currIP, currGateway);
                        Logging.LogError("Retry({0})...", retryCount);

                        --retryCount;
                    }
                    else
                    {
                        // The camera object is updated only after the read-back matches, so on
                        // failure it keeps its old address.
                        camera.Address = IPAddress.Parse(cameraIP);
                        camera.SubnetMask = IPAddress.Parse(DefaultSubnetMask);
                        break;
                    }
                } while (retryCount > 0);

                if (retryCount == 0 && cameraIP != currIP)
                {
                    Logging.LogError("Setting camera({0}) IP failed: expected IP={1}, returned IP={2}",
                        camera.MacAddress, cameraIP, currIP);
                    return -1;
                }
            }

            return 0;
        }

        private void FindUniqueCameraAddress(Adapter adapter, GigECamera camera, out string cameraIP)
        {
            cameraIP = string.Empty;

            byte[] addressBytes = adapter.Address.GetAddressBytes();

            bool isUnqiue = false;
            do
            {
                int value = addressBytes[3] + 10;
                if (value > 255)
                {
                    // no other value will work either
                    break;
                }
                addressBytes[3] = (byte)value;

                IPAddress uniqueAddress = new IPAddress(addressBytes);
                bool isAddrAssigned = false;
                foreach (GigECamera enumeratedCam in adapter.CameraList)
                {
                    if (enumeratedCam.MacAddress != camera.MacAddress)
                    {
                        if (enumeratedCam.FormattedAddress == uniqueAddress.ToString())
                        {
                            isAddrAssigned = true;
                            break;
                        }
                    }
                }
                if (!isAddrAssigned)
                {
                    isUnqiue = true;
                    cameraIP = uniqueAddress.ToString();
                }

            } while (!isUnqiue);
        }

        private int FindUniqueAdapterAddress(Adapter adapter, out string newIPAddress)
        {
            newIPAddress = adapter.FormattedAddress;

            IPAddress initialAddress = IPAddress.Parse(InitIPAddress);
            IPAddress subnetMask = IPAddress.Parse(DefaultSubnetMask);

            var addressBytes = initialAddress.GetAddressBytes();
            var maskBytes = subnetMask.GetAddressBytes();

            byte[] networkBytes = new byte[4];

            for (int i = 0; i < addressBytes.Length; ++i)
            {
                networkBytes[i] = (byte)(addressBytes[i] & maskBytes[i]);
            }

            IPAddress network = new IPAddress(networkBytes);

            if (_adapters.Count > 0)
            {
                bool foundConflict = false;
                do
                {
                    foundConflict = false;
                    foreach (Adapter enumeratedAdapter in _adapters)
                    {
                        if (Object.ReferenceEquals(adapter, enumeratedAdapter)) { continue; }
                        // Adapters whose subnet reports "Unavailable" are ignored, so they can
                        // never cause a clash.
                        if (enumeratedAdapter.GetFormattedSubnet() == "Unavailable") { continue; }

                        if (enumeratedAdapter.GetSubnet() == network.ToString())
                        {
                            foundConflict = true;
                            break;
                        }
                    }

                    if (foundConflict)
                    {
                        if ((addressBytes[2] + 10) > 255)
                        {
                            // no other value will work either
                            break;
                        }
                        addressBytes[2] += 10;

                        networkBytes[2] = (byte)(addressBytes[2] & maskBytes[2]);

                        network = new IPAddress(networkBytes);
                    }
                } while (foundConflict);

                if (foundConflict)
                {
                    return -1;
                }
                newIPAddress = new IPAddress(addressBytes).ToString();
            }
            return 0;
        }

        /// <summary>
        /// Prepares one adapter in order: load driver info, call EnableEBus when the driver is
        /// reported not installed, set jumbo frames, reload driver info to pick up those changes,
        /// and choose a static address. Link-local, unavailable or clashing adapters get one from
        /// FindUniqueAdapterAddress, then each camera is readdressed. An MTU failure is only
        /// logged. Address failures and exceptions return non-zero, while a camera that fails
        /// UpdateCamera is logged and the loop continues.
        /// </summary>
        private int UpdateAdapter(Adapter adapter)
        {
            int result = 0;

            GigEModule.SetDriverInfo(adapter);

            if (adapter.DriverName.Contains("Not Installed"))
            {
                result = EnableEBus(adapter, true);
                if (result != 0)
                {
                    Logging.LogError("Error enabling ebus driver for adapter {0}", adapter.AdapaterName);
                    return result;
                }
            }

            if (adapter.MTU != MaxMTU || adapter.JumboPacket != MaxJumboPacket)
            {
                result = SetMTU(adapter, MaxMTU);
                if (result != 0)
                {
                    Logging.LogError("Error setting MTU for adapter {0}", adapter.AdapaterName);
                }
            }

            GigEModule.SetDriverInfo(adapter);

            string adapterIP;

            // A 169.254 address is link-local, which Windows assigns when no address was
            // configured or obtained, so a fresh network is always chosen for it.
            if (adapter.Address.ToString().StartsWith("169.254"))
            {
                result = FindUniqueAdapterAddress(adapter, out adapterIP);
                if (result != 0)
                {
                    Logging.LogError("Error getting unique for adapter {0}", adapter.AdapaterName);
                    return result;
                }
            }
            else
            {
                bool isNetworkCollision = false;
                foreach (Adapter enumeratedAdapter in _adapters)
                {
                    if (Object.ReferenceEquals(adapter, enumeratedAdapter))
                    {
                        continue;
                    }
                    // An adapter whose own subnet is unavailable skips the clash check; it still
                    // gets a new address through the IsUnavailable test below.
                    if (adapter.GetFormattedSubnet() == "Unavailable")
                    {
                        break;
                    }

                    if (enumeratedAdapter.GetFormattedSubnet() == "Unavailable") { continue; }

                    if (adapter.GetSubnet() == enumeratedAdapter.GetSubnet())
                    {
                        isNetworkCollision = true;
                        break;
                    }
                }

                if (isNetworkCollision || adapter.IsUnavailable)
                {
                    result = FindUniqueAdapterAddress(adapter, out adapterIP);
                    if (result != 0)
                    {
                        Logging.LogError("Error getting unique for adapter {0}", adapter.AdapaterName);
                        return result;
                    }
                }
                else
                {
                    adapterIP = adapter.FormattedAddress;
                }
            }

            if (adapter.FormattedAddress != adapterIP)
            {
                try
                {
                    result = SetAdapterIPAddress(adapter, adapterIP, DefaultSubnetMask);
                    if (result != 0)
                    {
                        Logging.LogError("Error setting IP for adapter {0} with IP={1}", adapter.AdapaterName, adapterIP);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    Logging.LogError("Error setting IP for adapter {0}: {1}", adapter.AdapaterName, e.Message);
                    return -1;
                }
            }

            // DHCP is turned off by SetAdapterIPAddress, so this early return is taken only when
            // the address was kept and the adapter is still on DHCP; its cameras are then left
            // untouched, matching their exclusion in UpdateCameraConfigs.
            if (adapter.DHCPEnabled)
            {
                return result;
            }

            // A copy of the list is iterated so UpdateCamera can work on the adapter's cameras
            // without enumerating the live collection.
            foreach (GigECamera enumeratedCamera in new List<GigECamera>(adapter.CameraList))
            {
                try
                {
                    result = UpdateCamera(enumeratedCamera);
                    if (result != 0)
                    {
                        Logging.LogError("Error updating camera {0}", enumeratedCamera.Model);
                    }
                }
                catch (Exception e)
                {
                    Logging.LogError("Error updating camera {0}: {1}", enumeratedCamera.Model, e.Message);
                    return -1;
                }
            }

            return 0;
        }

        private int EnableEBus(Adapter adapter, bool isEnable)
        {
            try
            {
                GigEModule.EnableEBus(adapter.MacAddress, isEnable);
            }
            catch (Exception e)
            {
                Logging.LogError("Enabling eBUS driver for adapter {0} failed: {1}", adapter.AdapaterName, e.Message);
                return -1;
            }
            return 0;
        }

        private void ExecuteNetshCommand(string arguments)
        {
            List<string> output = new List<string>();
            GigEHelper.ExecuteCommand(GigEHelper.SetCommand("netsh"), arguments, output);
        }

        /// <summary>
        /// The adapter name is placed inside double quotes in the netsh arguments, so a name
        /// containing a quote is rejected; a null name passes this check.
        /// </summary>
        private static bool IsUnsafeAdapterName(string adapterName)
        {
            return adapterName != null && adapterName.Contains("\"");
        }

        /// <summary>
        /// Sets the IPv4 MTU through netsh and the driver's *JumboPacket registry value to match:
        /// 9014 for an MTU of 9000, and 1514 for any other value. The adapter object's MTU and
        /// JumboPacket are updated only after both steps finish without an exception. The netsh
        /// output is not checked, and opening registry keys for writing needs administrator rights.
        /// </summary>
        private int SetMTU(Adapter adapter, int mtuVal)
        {
            try
            {
                if (IsUnsafeAdapterName(adapter.AdapaterName))
                {
                    Logging.LogError("Invalid adapter name: {0}", adapter.AdapaterName);
                    return -1;
                }

                int jumboVal = mtuVal == MaxMTU ? MaxJumboPacket : MinJumboPacket;

                string mtuArgument = "interface ipv4 set subinterface \"" + adapter.AdapaterName +
                    "\" mtu=" + mtuVal +
                    " store=persistent";
                ExecuteNetshCommand(mtuArgument);

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(NetIfceRegistry))
                {
                    string[] subKeyNames = key.GetSubKeyNames();
                    foreach (string subKeyName in subKeyNames)
                    {
                        using (RegistryKey subKey = key.OpenSubKey(subKeyName, true))
                        {
                            if (subKey.GetValue(NetCfgInstanceRegKey).ToString() == adapter.ID)
                            {
                                subKey.SetValue(JumboPacketRegKey, jumboVal, RegistryValueKind.String);
                                break;
                            }
                        }
                    }
                }
                adapter.JumboPacket = jumboVal;
                adapter.MTU = mtuVal;
            }
            catch (Exception e)
            {
                Logging.LogError("Setting MTU for adapter {0} failed: {1}", adapter.AdapaterName, e.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Sets a static address through netsh, updates the adapter object immediately, and then
        /// confirms the change by reading the interface's IPv4 address back; a different read-back
        /// address gives -1. Because the object is updated before the check, after a failure it
        /// holds the requested values rather than the real ones.
        /// </summary>
        private int SetAdapterIPAddress(Adapter adapter, string ip, string subnetMask)
        {
            try
            {
                int result = 0;
                List<string> results = new List<string>();

                if (IsUnsafeAdapterName(adapter.AdapaterName))
                {
                    Logging.LogError("Invalid adapter name: {0}", adapter.AdapaterName);
                    return -1;
                }

                /// create argument expression
                // netsh('interface ip set address adapterName staticIP subnetMask')
                string argumentExpression = "interface ip set address \"" + adapter.AdapaterName + "\"" +
                    " static " + ip + " " + subnetMask;

                // results holds start-up results which can be used for error reporting and debugging
                GigEHelper.ExecuteCommand(
                    GigEHelper.SetCommand("netsh"),
                    argumentExpression,
                    results);

                adapter.Address = IPAddress.Parse(ip);
                adapter.SubnetMask = IPAddress.Parse(subnetMask);
                adapter.DHCPEnabled = false;

                // Verify the change
                string currentIP;
                result = GetAdapterIPAddress(adapter, out currentIP);
                if (result != 0)
                {
                    Logging.LogError("Error getting IP for adapter {0}", adapter.AdapaterName);
                    return result;
                }
                if (currentIP != ip)
                {
                    Logging.LogError("Setting IP for adapter {0} failed, expected IP={1}, returned IP={2}",
                        adapter.AdapaterName, ip, currentIP);
                    return -1;
                }
            }
            catch (Exception e)
            {
                Logging.LogError(e.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Finds the interface by matching its name to the adapter name and returns its first IPv4
        /// unicast address. It returns 1, not -1, when no interface matches or none has an IPv4
        /// address.
        /// </summary>
        private int GetAdapterIPAddress(Adapter adapter, out string ipAddress)
        {
            ipAddress = string.Empty;
            NetworkInterface[] netifces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface netifce in netifces)
            {
                if (netifce.Name == adapter.AdapaterName)
                {
                    foreach (UnicastIPAddressInformation ipInfo in netifce.GetIPProperties().UnicastAddresses)
                    {
                        if (ipInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ipAddress = ipInfo.Address.ToString();
                            return 0;
                        }
                    }
                }
            }
            return 1;
        }
        /// <summary>
        /// Stores IPAddress values as their dotted string form in JSON and parses them back on
        /// read.
        /// </summary>
        private class IPAddressConverter : JsonConverter
        {
            public override bool CanConvert(System.Type objectType)
            {
                return objectType == typeof(IPAddress);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteValue(value.ToString());
            }

            /// <summary>
            /// The token must be a string; IPAddress.Parse throws on anything it cannot read, and
            /// the callers catch that and treat the file as unreadable.
            /// </summary>
            public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
            {
                return IPAddress.Parse((string)reader.Value);
            }
        }

        /// <summary>
        /// Shapes one entry of the "Applications" array so it can be read with ToObject; property
        /// names must match the JSON keys.
        /// </summary>
        [Serializable]
        private class CameraStartConfig
        {
            public CameraStartConfig()
            {
            }

            /// <summary>
            /// Defaults for a new entry: empty command and paths, AutoStart taken from the camera's
            /// enabled flag, three start retries and no auto-restart.
            /// </summary>
            public CameraStartConfig(CameraInfo camConfig)
            {
                Name = camConfig.CameraName;
                Command = "";
                WorkDir = "";
                AutoStart = camConfig.IsEnabled;
                AutoRestart = false;
                StartRetries = 3;
                StdoutLog = "";
                TraceLog = "";
                User = "";
                Depends = null;
            }

            public string Name { get; set; }

            public string Command { get; set; }

            public string WorkDir { get; set; }

            public bool AutoStart { get; set; }

            public bool AutoRestart { get; set; }

            public int StartRetries { get; set; }

            public string StdoutLog { get; set; }

            public string TraceLog { get; set; }

            public string User { get; set; }

            public int Delay { get; set; }

            public string[] Depends { get; set; }
        }
    }
}
