/*
 * Keeps an In-Sight camera device in step with its camera and its editor, and lets the camera's
 * white balance be shown and edited as device properties. Remote connection, camera state and
 * editor mode events drive the device: they connect or disconnect, rebuild the custom property
 * table when the camera leaves state 0, and reload focus, illumination and white balance settings
 * when the editor goes from run back to design. InSightDeviceWhiteBalance reads the device's
 * AcquisitionSettings and InSight socket to build its region, auto and gain properties. It pushes
 * each edit back to the camera and reads the gains again after an auto white balance. Values from
 * a project must be given to LoadSettings before InitAcqProperties so that they are put back to
 * the camera rather than replaced by the camera's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Cognex.Common;
using Cognex.Configuration;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Remote;
using Cognex.Diagnostics.Logging;
using Cognex.InSight;
using Cognex.InSight.Remoting.Serialization;
using Cognex.Tracing;
using EditorMode = Cognex.Designer.Editor.Modes.DevEnvMode;

namespace Cognex.Designer.InSight.Multicam.Device
{
    [IconAttribute("Images/camera_32.png", "Cognex.Designer.InSight.Multicam")]
    [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "InSightDevice")]
    [Description(typeof(Cognex.Designer.InSight.Properties.Resources), "AcquireAnImageFromTheCamera")]
    [TypeName("InSightDevice")]
    public partial class InSightDevice :
        ScriptableDevice,
        IEventSource,
        IDynamicPropertyProvider,
        IDeviceDescription,
        INotifyProjectComponent,
        ISpreadsheetExecutionDevice,
        Interfaces.IInSightDevice
    {
        #region Constants

        /// <summary>
        /// Setting names are kept as constants so every lookup uses one spelling; their casing is
        /// not uniform, for example FocusName is lowercase "focus" while FocusPositionName is
        /// "FocusPosition".
        /// </summary>
        public const string DelayName = "Delay";
        public const string ExposureName = "Exposure";
        public const string GainName = "Gain";
        public const string NumberOfImageBuffersName = "NumberOfImageBuffers";
        public const string NumberOfColumnsName = "NumberOfColumns";
        public const string NumberOfRowsName = "NumberOfRows";
        public const string OffsetName = "Offset";
        public const string OrientationName = "Orientation";
        public const string StartRowName = "StartRow";
        public const string StartColumnName = "StartColumn";
        public const string StrobePolarityName = "StrobePolarity";
        public const string StrobeStartName = "StrobeStart";
        public const string TriggerModeName = "TriggerMode";
        public const string TriggerDebounceName = "TriggerDebounce";
        public const string AutofocusName = "Autofocus";
        public const string FocusName = "focus";
        public const string FocusPositionName = "FocusPosition";
        public const string FocusRegionName = "FocusRegion";
        public const string IlluminationName = "illumination";
        public const string IlluminationModeName = "IlluminationMode";
        public const string LightBankEnablesName = "LightBankEnables";
        public const string IlluminationIntensityName = "IlluminationIntensity";
        public const string WhiteBalanceSettingsName = "whiteBalance";

        // These are valid options for the TriggerMode properties
        public const string TriggerModeCamera = "Camera";
        public const string TriggerModeInternal = "Internal";
        /// <summary>
        /// Three spellings of the factory floor protocol mode are listed among the valid trigger
        /// mode options.
        /// </summary>
        public const string TriggerModeFactory_Floor_Protocol = "Factory Floor Protocol";
        public const string TriggerModeFactoryFloorProtocol = "FactoryFloorProtocol";
        public const string TriggerModeFFP = "FFP";

        #endregion Constants

        private readonly ScopedCounter busyCounter = new ScopedCounter();
        private bool HasFocusSettings;
        private bool HasIlluminationSettings;
        private bool HasPassFailLed;
        private bool ForceRefresh;
        private bool hasIlluminationSettings;
        private readonly IRegister componentRegister;
        private readonly DispatcherTimer runModeTimer;
        private readonly InSightDeviceTagsAndFunctions tagRegistry;
        /// <summary>
        /// Volatile so that a reset, such as the one HandleRemoteConnectionChanged makes when the
        /// remote link drops, is seen at once by other threads.
        /// </summary>
        private volatile int reconnectAttempts;
        private SolmetorInSight solmetorInSight;
        private bool hasPendingConnect;
        /// <summary>
        /// Last camera state copied by OnConnectionStateChanged; a stored 0 while the current state
        /// is nonzero marks the step out of state 0 that triggers a property rebuild.
        /// </summary>
        private SolmetorInSightState SolmetorInSightState;
        private bool isConnected;
        /// <summary>
        /// Custom properties keyed by name; HandlePropertyChanged looks up "Temperature" here, and
        /// GetCustomProperties hands out this same live table.
        /// </summary>
        private readonly Hashtable customPropertiesTable;
        private ICustomProperty[] CustomProperties;
        private readonly SynchronizationContext synchronizationContext;
        private readonly IRemoteConnectionService remoteConnectionService;
        private readonly IDevEnvModeProvider devEnvModeProvider;
        /// <summary>
        /// IsRunning compares this with Run; it is set to Disconnected when the remote connection
        /// drops, so IsRunning then reads false.
        /// </summary>
        private DevEnvMode devEnvMode;
        private readonly IRemoteConnection remoteConnection;
        private static readonly ILogger _log = LogManager.GetLogger(typeof (InSightDevice));
        private readonly InSightDeviceWhiteBalance whiteBalanceDevice;
        private SolmetorCogAcqSettings acquisitionSettings;
        private int CachedDelay;
        private double CachedExposure;
        private int CachedStartRow;
        private int CachedStartColumn;
        private int CachedNumberOfRows;
        private int CachedNumberOfColumns;
        private int imageBufferCount;
        private int CachedGain;
        private int CachedOffset;
        private Orientation CachedOrientation;
        private StrobeStart CachedStrobeStart;
        private StrobePolarity CachedStrobePolarity;
        private IPrecisionIOEventProvider eventProvider;
        private IEventCollection eventCollection;
        private string sheetName;
        private string lastErrorMessage;
        private IPrioEvent prioEvent;
        private double CachedTriggerDebounce;
        private double CachedFocusPosition;
        private ToolboxAdjustableRegion focusRegion;
        private IlluminationMode illuminationMode;
        private int CachedLightBankEnables;
        private double CachedIlluminationIntensity;
        private readonly IEvent[] eventTypes;
        private string projectCameraModel;
        private string actualCameraModel;
        private string cameraAddress;
        private int cameraPort;
        private string statusText;
        private string connectionKey;
        private readonly object syncLock = new object();
        private bool isBusy;
        private HardwareModel? hardwareDisplayModel;
        private EventHandler<EventArgs> SettingsChanged;

        /// <summary>
        /// Runs once per type before first use; when the configuration has no valid int under this
        /// key, SetDisplayResultsTimeout is not called at all.
        /// </summary>
        static InSightDevice()
        {
            int displayResultsTimeout;
            if (AppConfiguration.TryGet<int>("InSight.DisplayResultsTimeout", out displayResultsTimeout))
                SetDisplayResultsTimeout(displayResultsTimeout);
        }

        /// <summary>
        /// The device's own state: its custom property table, its white balance and the context
        /// the camera connects on (ConnectCamera is sent to it).
        /// </summary>
        public InSightDevice()
        {
            customPropertiesTable = new Hashtable();
            whiteBalanceDevice = new InSightDeviceWhiteBalance(this);
            // Captured once at construction and held read-only, so it stays whatever context
            // GetCurrentSyncContext returned then.
            synchronizationContext = (SynchronizationContext)GetCurrentSyncContext();
        }

        /// <summary>
        /// True if the camera is in "run" mode; false otherwise.
        /// </summary>
        public bool IsRunning
        {
            get { return this.devEnvMode == DevEnvMode.Run; }
        }

        /// <summary>
        /// Returns null when info tracing is off; a C# using statement accepts a null resource, so
        /// callers can wrap code in using without checking.
        /// </summary>
        internal IDisposable BeginTraceScope(string message)
        {
            if (!TracePlugIn.Info.Enabled)
                return null;

            return TracePlugIn.Info.TraceBlock(string.Format("InSightDevice ({0}): {1}", this.CameraPath, message));
        }

        private IDisposable BeginCameraTraceScope(string message)
        {
            if (!TracePlugIn.Info.Enabled)
                return null;

            return TracePlugIn.Info.TraceBlock(string.Format("InSightDevice ({0}): {1}", this.CameraPath, message));
        }

        /// <summary>
        /// Hands out the live table rather than a copy, so changes made through it are seen by the
        /// device.
        /// </summary>
        internal Hashtable GetCustomProperties()
        {
            return customPropertiesTable;
        }

        #region Properties

        public InSightDeviceWhiteBalance WhiteBalance
        {
            get
            {
                return whiteBalanceDevice;
            }
        }

        ///<summary>
        /// Removes all sheets on the camera.
        ///</summary>
        public void ClearAllSheets()
        {
            // Any failure, including one thrown while waiting for the removals, is logged as a
            // warning instead of being thrown to the caller.
            try
            {
                if (this.InSight == null || this.InSight.CogSocket == null)
                    return;
                List<Task> task_list = new List<Task>();
                // .Result blocks until the name list arrives; a failure comes wrapped in an
                // AggregateException, which the catch below also takes.
                string[] list = this.InSight.CogSocket.GetSheetNames().Result;
                if (list != null)
                {
                    for (int s = 0; s < list.Length; ++s)
                    {
                        string key = list[s];
                        // All removals are started before any is waited on; with three sheets,
                        // three tasks run together and WaitAll returns when all have ended,
                        // throwing afterwards if one failed.
                        task_list.Add(this.InSight.CogSocket.RemoveSheetAsync(key));
                    }
                }
                // When the list is null or empty the array is empty and WaitAll returns at once.
                Task.WaitAll(task_list.ToArray());
            }
            catch (Exception)
            {
                InSightLogger.LogWarning(string.Format("Unable to clear sheets on camera \"{0}\"", CameraPath));
            }
        }

        #endregion

        private void HandleCameraReady(object sender, EventArgs e)
        {
            ConnectAsync2();
        }

        private void HandlePropertyChanged(object sender, EventArgs e)
        {
            // Only a "Temperature" entry is refreshed on a property change; without one the change
            // is ignored.
            if (!customPropertiesTable.ContainsKey("Temperature"))
                return;

            // The "as" cast yields null for an entry of another type, in which case no temperature
            // is read.
            ICustomProperty property = customPropertiesTable["Temperature"] as ICustomProperty;
            if (property != null)
                GetTemperature(property);
        }

        private void HandleRemoteConnectionChanged(object sender, RemoteConnectionStateEventArgs e)
        {
            using (BeginTraceScope("rmtcon-state"))
            {
                if (!e.Connected)
                {
                    // Only a camera still in the Running state is disconnected here; one in
                    // another state is left as it is.
                    if (this.InSight != null && this.InSight.State == SolmetorInSightState.Running)
                    {
                        InSightLogger.LogWarning(string.Format("InSight device \"{0}\": remote connection terminated", CameraPath));
                        InternalDisconnect();
                    }
                    // Pending connection attempts are dropped by resetting the count, and a
                    // warning is logged only when some were pending.
                    if (reconnectAttempts > 0)
                    {
                        InSightLogger.LogWarning(string.Format("InSight device \"{0}\": pending connection attempts cancelled", CameraPath));
                        reconnectAttempts = 0;
                    }
                    devEnvMode = DevEnvMode.Disconnected;
                    return;
                }
                // A restored remote connection starts a new connect, as a camera ready event does.
                ConnectAsync2();
            }
        }

        private void OnConnectionStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            using (BeginTraceScope("rmtcon-state"))
            {
                // Rebuilds properties only on the step from stored state 0 to a nonzero camera
                // state: stored 0 with camera 2 rebuilds, stored 2 with camera 2 does not. A
                // failed rebuild is logged at info level and handling goes on.
                if ((SolmetorInSightState == 0) && (InSight != null) && (InSight.State != 0))
                {
                    try
                    {
                        RebuildCustomProperties();
                    }
                    catch (Exception ex)
                    {
                        InSightLogger.LogInfo(string.Format("Unable to refresh camera properties: {0}", ex.Message), ex);
                    }
                }

                // This null check guards the state copy and notifications that follow.
                if (this.InSight == null) return;
                // The copy is taken after the rebuild check, so the next event compares against
                // this state.
                SolmetorInSightState = InSight.State;
                // State 0 is treated as disconnected, and listeners are told before returning.
                if (InSight.State == 0)
                {
                    InSightLogger.TraceInfo(string.Format("InSight device \"{0}\": disconnected from camera", CameraPath));
                    NotifyDeviceDisconnected(this);
                    return;
                }
                isConnected = true;
                InSightLogger.LogInfo(string.Format("InSight device \"{0}\": connected to camera", CameraPath));
                NotifyConnected();
            }
        }

        /// <summary>
        /// Reloads the camera settings when the environment goes back from run mode to design mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleDevEnvModeChanged(Object sender, DevEnvModeChangedEventArgs e)
        {
            // Only a switch from Run to Design reloads settings; for example Design to Run or Run
            // to Disconnected return here untouched.
            if (GetLastMode(e) != EditorMode.Run || GetNewMode(e) != EditorMode.Design)
                return;

            // Each group is reloaded only when the device has that kind of settings, since a run
            // may have changed them on the camera.
            if (HasFocusSettings)
            {
                InSightLogger.TraceInfo("Reloading focus settings from camera");
                RefreshExposure();
                LoadFocusRegion();
            }

            if (HasIlluminationSettings)
            {
                InSightLogger.TraceInfo("Reloading illumination settings from camera");
                LoadIlluminationMode();
                RefreshIntegerSetting();
                RefreshGain();
                UpdateBankSelection();
            }

            if (WhiteBalance != null && IsWhiteBalanceSupported(WhiteBalance))
            {
                InSightLogger.TraceInfo("Reloading white balance settings from camera");
                ReloadWhiteBalanceFromCamera(WhiteBalance);
                // The white balance is read back from the camera first and then Apply sends the
                // kept region and gains to the camera.
                ApplyWhiteBalance(WhiteBalance);
            }
        }

        private SolmetorCogCamInfo LoadCameraInfo()
        {
            // Needs InSight and its CogSocket to be set; the cast throws if the info read is not a
            // SolmetorCogCamInfo, and Version is updated as a side effect.
            SolmetorCogCamInfo info = (SolmetorCogCamInfo)ReadCameraInfo(this.InSight.CogSocket);
            Version = info.VersionString;
            return info;
        }

        public Cognex.InSight.SolmetorInSight InSight
        {
            get
            {
                return solmetorInSight;
            }
        }

        /// <summary>
        /// Event driven local keeping state up-to-date
        /// </summary>
        /// <param name="sender">Who is telling us</param>
        /// <param name="e">What is the message</param>
        protected override void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            // The base handler runs first, so listeners of the "Name" change see the updated name.
            base.OnNameChanged(sender, e);
            RaisePropertyChanged("Name");
        }
    }
}

namespace Cognex.Designer.InSight.Multicam.Device
{
    using System;
    using System.Collections.Generic;
    using Cognex.Designer.Core;
    using global::Designer.CustomProperties;
    using Cognex.InSight;
    using Cognex.InSight.Remoting.Serialization;
    using Resources = Cognex.Designer.InSight.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// A camera's white balance as the device shows it: the region it is measured in and the red,
    /// green and blue gains, as custom properties owned by this object, with the auto white
    /// balance action. Values a project loaded are kept and put back to the camera by Apply.
    /// </summary>
    public class InSightDeviceWhiteBalance
    {
        /// <summary>
        /// Property names, used both when the properties are built and as the case labels in
        /// ApplyProperty, so a rename must keep both in step.
        /// </summary>
        public const string RegionName = "WhiteBalanceRegion";
        public const string AutoWhiteBalanceName = "AutoWhiteBalance";
        public const string RedName = "WhiteBalanceRed";
        public const string GreenName = "WhiteBalanceGreen";
        public const string BlueName = "WhiteBalanceBlue";

        private readonly InSightDevice device;
        /// <summary>
        /// What the camera last reported; null means white balance is not supported, and
        /// IsSupported reads exactly this.
        /// </summary>
        private SolmetorCogWhiteBalanceSettings cameraSettings;
        /// <summary>
        /// The values kept for the device and put to the camera by Apply; they come either from a
        /// project file or from the camera.
        /// </summary>
        private WhiteBalanceSettings settings;
        private WhiteBalanceRegionProperty regionProperty;
        private AutoWhiteBalanceProperty autoProperty;
        /// <summary>
        /// Starts as an empty array so the loop in EnableControls and the length check in
        /// ReloadRgbValuesFromCamera work before InitAcqProperties has run.
        /// </summary>
        private CustomProperty<double>[] gainProperties = new CustomProperty<double>[0];

        public InSightDeviceWhiteBalance(InSightDevice device)
        {
            this.device = device;
        }

        /// <summary>True once the camera reported white balance settings.</summary>
        public bool IsSupported => cameraSettings != null;

        /// <summary>True when the values came from a project file rather than from the camera.</summary>
        public bool DidLoadSettingsFromProjectFile { get; private set; }

        /// <summary>The region the camera allows, as UpdateRegionBounds last read it.</summary>
        public ToolboxAdjustableRegion RegionBounds { get; private set; }

        /// <summary>
        /// Returns the held object itself, so a caller's changes to it change what Apply sends.
        /// </summary>
        public WhiteBalanceSettings GetSettings()
        {
            return settings;
        }

        /// <summary>
        /// Passing null clears DidLoadSettingsFromProjectFile, so the next InitAcqProperties takes
        /// the camera's values.
        /// </summary>
        public void LoadSettings(WhiteBalanceSettings loaded)
        {
            settings = loaded;
            DidLoadSettingsFromProjectFile = loaded != null;
        }

        /// <summary>
        /// Builds the white balance properties from the camera's settings. Unless a refresh is
        /// forced, values a project loaded are put back to the camera first; otherwise the
        /// camera's values are taken.
        /// </summary>
        public List<ICustomProperty> InitAcqProperties(bool forceRefresh)
        {
            List<ICustomProperty> properties = new List<ICustomProperty>();
            SolmetorCogAcqSettings acqSettings = device.AcquisitionSettings;
            // With no acquisition settings this sets cameraSettings back to null, so IsSupported
            // turns false and an empty list is returned.
            cameraSettings = acqSettings != null ? acqSettings.WhiteBalance : null;
            if (cameraSettings == null)
                return properties;

            // forceRefresh true, or no project values, takes the camera's values; project values
            // with no forced refresh are kept and sent to the camera by Apply instead.
            if (forceRefresh || !DidLoadSettingsFromProjectFile || settings == null)
                settings = new WhiteBalanceSettings(cameraSettings);
            else
                Apply();

            string category = Resources.WhiteBalanceControls;
            if (cameraSettings.IsRegionSupported)
            {
                // The region property exists only when the camera supports a region; it gets its
                // own ToolboxAdjustableRegion built from the kept region, or null when none is
                // kept. The order numbers 100 to 500 set the properties' display order.
                regionProperty = new WhiteBalanceRegionProperty(this, category, RegionName, Resources.WhiteBalanceRegion,
                    Resources.DefinesTheWhiteBalanceRegion, 100, device, settings.Region != null ? new ToolboxAdjustableRegion(settings.Region) : null);
                properties.Add(regionProperty);
            }
            autoProperty = new AutoWhiteBalanceProperty(this, category, AutoWhiteBalanceName, Resources.AutoWhiteBalance,
                Resources.DefinesTheAutoWhiteBalance, 200, device, 0);
            properties.Add(autoProperty);
            // One editor name, looked up by resource id, is shared by the three gain properties.
            string editor = InSightDevice.GetResourceString(3608);
            // The order red, green, blue is relied on by ReloadRgbValuesFromCamera, which writes
            // indexes 0, 1 and 2.
            gainProperties = new[]
            {
                new CustomProperty<double>(this, category, RedName, Resources.WhiteBalanceRed, Resources.DefinesTheWhiteBalanceRed, editor, 300, settings.Red),
                new CustomProperty<double>(this, category, GreenName, Resources.WhiteBalanceGreen, Resources.DefinesTheWhiteBalanceGreen, editor, 400, settings.Green),
                new CustomProperty<double>(this, category, BlueName, Resources.WhiteBalanceBlue, Resources.DefinesTheWhiteBalanceBlue, editor, 500, settings.Blue),
            };
            properties.AddRange(gainProperties);
            return properties;
        }

        /// <summary>Takes an edit of one of the white balance properties to the camera.</summary>
        public void ApplyProperty(ICustomProperty property)
        {
            // An empty settings object is made first, so an edit that comes before any settings
            // were loaded does not fail.
            if (settings == null)
                settings = new WhiteBalanceSettings();
            switch (property.Name)
            {
                case RegionName:
                    ToolboxAdjustableRegion region = property.Value as ToolboxAdjustableRegion;
                    // A cleared region property sets the kept region to null, and Apply then sends
                    // no region.
                    settings.Region = region != null ? region.ToSolmetorCogRegion() : null;
                    break;
                case AutoWhiteBalanceName:
                    // Returns without Apply, since DoAutoWhiteBalance reads the camera's new gains
                    // back itself.
                    DoAutoWhiteBalance();
                    return;
                case RedName:
                    // The value must be a boxed double; a boxed int, for example, throws
                    // InvalidCastException on this unboxing.
                    settings.Red = (double)property.Value;
                    break;
                case GreenName:
                    settings.Green = (double)property.Value;
                    break;
                case BlueName:
                    settings.Blue = (double)property.Value;
                    break;
                default:
                    // Names other than the five above are ignored and nothing is sent.
                    return;
            }
            // Every edit sends the whole kept set, region and all three gains, not only the value
            // that changed.
            Apply();
        }

        /// <summary>Puts the kept region and gains to a connected camera.</summary>
        public void Apply()
        {
            // With no connected camera or nothing kept, nothing is sent.
            SolmetorCogSocketAcq acq = GetConnectedAcq();
            if (acq == null || settings == null)
                return;
            // The region is sent only when one is kept and the camera supports it, and Wait blocks
            // until it is done, before the gains go out.
            if (settings.Region != null && cameraSettings != null && cameraSettings.IsRegionSupported)
                acq.PutWhiteBalanceRegionSetting(settings.Region).Wait();
            acq.PutAcqSetting("whiteBalance/red", settings.Red);
            acq.PutAcqSetting("whiteBalance/green", settings.Green);
            acq.PutAcqSetting("whiteBalance/blue", settings.Blue);
        }

        /// <summary>Reads the gains back from the camera, which may have changed them itself (auto white balance, run mode).</summary>
        public void ReloadRgbValuesFromCamera()
        {
            SolmetorCogSocketAcq acq = GetConnectedAcq();
            if (acq == null)
                return;
            // With no white balance in the camera's answer, the kept values and properties stay as
            // they were.
            SolmetorCogWhiteBalanceSettings read = acq.GetAcqSettings().WhiteBalance;
            if (read == null)
                return;
            // Replacing cameraSettings also makes IsSupported true from here on.
            cameraSettings = read;
            if (settings == null)
                settings = new WhiteBalanceSettings(read);
            settings.Red = read.Red;
            settings.Green = read.Green;
            settings.Blue = read.Blue;
            // The shown properties are updated only once InitAcqProperties has built all three;
            // before that only the kept values change.
            if (gainProperties.Length == 3)
            {
                gainProperties[0].SetValue(read.Red);
                gainProperties[1].SetValue(read.Green);
                gainProperties[2].SetValue(read.Blue);
            }
        }

        public void UpdateRegionBounds()
        {
            SolmetorCogSocketAcq acq = GetConnectedAcq();
            // When no camera is connected, the bounds come from the settings last read instead.
            SolmetorCogWhiteBalanceSettings read = acq != null ? acq.GetAcqSettings().WhiteBalance : cameraSettings;
            // RegionBounds becomes null when neither source reports bounds.
            RegionBounds = read != null && read.RegionBounds != null ? new ToolboxAdjustableRegion(read.RegionBounds) : null;
        }

        /// <summary>Locks or frees the white balance properties, as while the region is drawn on the display.</summary>
        public void EnableControls(bool enabled)
        {
            // Each property is checked for null, since none exist before InitAcqProperties and the
            // region one exists only when supported.
            if (regionProperty != null)
                regionProperty.ReadOnly = !enabled;
            if (autoProperty != null)
                autoProperty.ReadOnly = !enabled;
            foreach (CustomProperty<double> gain in gainProperties)
                gain.SetIsReadOnly(!enabled);
        }

        /// <summary>Offers the auto white balance as a function of the device.</summary>
        public void ConfigureTagsAndFunctions(InSightDeviceTagsAndFunctions registry)
        {
            // Registers the function only once the camera has reported white balance settings; a
            // failed registration is logged through the registry, not thrown.
            if (!IsSupported)
                return;
            try
            {
                registry.RegisterFunction(InSightDeviceTagNames.FunctionAutoWhiteBalance);
            }
            catch (Exception ex)
            {
                registry.LogRegistrationFailure(ex, InSightDeviceTagNames.FunctionAutoWhiteBalance);
            }
        }

        private void DoAutoWhiteBalance()
        {
            SolmetorCogSocketAcq acq = GetConnectedAcq();
            // Does nothing when no camera is connected.
            if (acq == null)
                return;
            try
            {
                acq.DoAutoWhiteBalance();
                // The gains are read back right after the camera's auto white balance so the
                // properties show the values it chose.
                ReloadRgbValuesFromCamera();
            }
            catch (Exception)
            {
                // Any failure, from the camera or from the read back, is logged as one error
                // message, without the exception's details.
                InSightLogger.LogError(Resources.UnableToAutoWhiteBalance);
            }
        }

        private SolmetorCogSocketAcq GetConnectedAcq()
        {
            SolmetorInSight inSight = device.InSight;
            // A missing InSight, a NotConnected state or a missing socket all give null, which
            // every caller treats as not connected.
            if (inSight == null || inSight.State == SolmetorInSightState.NotConnected || inSight.CogSocket == null)
                return null;
            return inSight.CogSocket.Acq;
        }
    }

    /// <summary>The white balance region, edited on the display like the focus region.</summary>
    public class WhiteBalanceRegionProperty : AdjustableRegionProperty, ICustomProperty
    {
        public WhiteBalanceRegionProperty(object owner, string category, string name, string displayName, string description, int order, InSightDevice inSightDevice, ToolboxAdjustableRegion val)
            : base(owner, category, name, displayName, description, order, inSightDevice, val)
        {
        }

        /// <summary>
        /// As an explicit interface member it is seen only through an ICustomProperty reference,
        /// where the editor type is "WhiteBalanceRegion".
        /// </summary>
        string ICustomProperty.EditorType
        {
            get { return "WhiteBalanceRegion"; }
        }
    }
}
