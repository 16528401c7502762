/*
 * Mediates between a CC-Link settings view and the sensor. It fills the view's choice lists at
 * construction, then reads the sensor's CC-Link parameters with a GetCcLinkParams command and
 * caches them in fields before pushing them to the view. On commit it converts the view's enum
 * selections back to numbers and sends a SetCcLinkParams command only if something differs from
 * the cache. Assigning InSight starts the flow: it checks whether the sensor lists the
 * CIO_Micro_CC module, reads the settings and subscribes to state changes, which re-evaluate which
 * inputs are enabled. The I/O buffer sizes shown in the view are derived from the view's station
 * count, version and extension cycles, and are recomputed on each edit that affects them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal {
  /// <summary>
  /// Process all messages between CcLinkSettingsView and the sensor
  /// </summary>
  public class CcLinkSettingsController : ICcLinkSettingsController {

    /// <summary>
    /// Every named value of CcLinkExtensionCycles. ShouldUseV1 uses it to treat an integer cast to
    /// the enum that has no name as no real extension setting.
    /// </summary>
    private static readonly HashSet<CcLinkExtensionCycles> sDefinedExtensionCycles =
      new HashSet<CcLinkExtensionCycles>(
        Enum.GetValues(typeof(CcLinkExtensionCycles))
        .Cast<CcLinkExtensionCycles>());

    private readonly ICcLinkSettingsView mView;
    private bool mEnable;
    /// <summary>
    /// The -1 starting values make VersionToEnum, BaudRateToEnum and ExtensionCyclesToEnum give
    /// Unknown until settings are read. The EnumTo converters never return -1, so a commit made
    /// before any successful read always counts as a change.
    /// </summary>
    private int mVersion = -1;
    private int mBaudRate = -1;
    private int mStationNumber = 1;
    private int mNumberOfStations = 1;
    private int mExtensionCycles = -1;
    private int mInputBits;
    private int mInputWords;
    private int mOutputBits;
    private int mOutputWords;
    /// <summary>
    /// True only when the assigned sensor reports the CIO_Micro_CC I/O module; it gates every
    /// input's enabled state in UpdateEnables.
    /// </summary>
    private bool mSupported;
    private Exception mException;
    private SolmetorInSight mInSight; // null until connected

    /// <summary>
    /// The choice lists are loaded here, before any sensor is assigned, so the view has items even
    /// while disconnected.
    /// </summary>
    public CcLinkSettingsController(ICcLinkSettingsView view) {
      mView = view;

      LoadVersionItems();
      LoadBaudRateItems();
      LoadExtensionCyclesItems();
    }

    /// <summary>
    /// Unsubscribes from the sensor's StateChanged before dropping the reference, so the sensor no
    /// longer calls back into this controller.
    /// </summary>
    public void Dispose() {
      RemoveEventHandlers();
      mInSight = null;
    }

    private void RemoveEventHandlers() {
      if (mInSight != null) {
        mInSight.StateChanged -= mInSight_StateChanged;
      }
    }

    /// <summary>
    /// Does nothing without a sensor. Otherwise a cached field is overwritten only for a key
    /// present in the reply, so a failed read keeps the previous values, and UpdateView still
    /// pushes them to the view.
    /// </summary>
    public void GetSettings() {
      if (mInSight == null) {
        return;
      }
      GetSettings(
        mInSight,
        ref mEnable,
        ref mVersion,
        ref mBaudRate,
        ref mStationNumber,
        ref mNumberOfStations,
        ref mExtensionCycles);
      UpdateView();
    }

    public void SetSettings(
      bool enable,
      int version,
      int baudRate,
      int stationNumber,
      int numberOfStations,
      int extensionCycles) {
      if (mInSight == null) {
        return;
      }
      SetSettings(
        mInSight,
        enable,
        version,
        baudRate,
        stationNumber,
        numberOfStations,
        extensionCycles);
      // The cache is updated only after the send returns, so if SendEvCommand throws, the fields
      // still hold the last known sensor values.
      mEnable = enable;
      mVersion = version;
      mBaudRate = baudRate;
      mStationNumber = stationNumber;
      mNumberOfStations = numberOfStations;
      mExtensionCycles = extensionCycles;
      UpdateView();
    }

    public SolmetorInSight InSight {
      get {
        return mInSight;
      }
      set {
        // Unsubscribe from the previous sensor first so reassigning does not leave the old sensor
        // calling back into this controller.
        RemoveEventHandlers();
        mInSight = value;
        // Reset before probing so a new sensor without CIO_Micro_CC, or no sensor at all, leaves
        // every input disabled.
        mSupported = false;
        if (mInSight != null) {

          SolmetorSettings settings = mInSight.Sensor.GetSettings();
          if (settings != null) {
            SolmetorIOModule[] modules = settings.GetSupportedIOModules();
            // Any match is enough; the loop keeps scanning but nothing clears the flag again.
            foreach (SolmetorIOModule module in modules) {
              if (module == SolmetorIOModule.CIO_Micro_CC) {
                mSupported = true;
              }
            }
          }
          // Settings are read before subscribing; GetSettings ends in UpdateView, which also calls
          // UpdateEnables.
          GetSettings();
          mInSight.StateChanged += mInSight_StateChanged;
        }
        else {
          // With no sensor mSupported is false, so UpdateEnables disables all inputs while the
          // view keeps its last values.
          UpdateEnables();
        }
      }
    }

    /// <summary>
    /// A connect or disconnect changes the connected term in UpdateEnables, so only enabled states
    /// are refreshed here, not values.
    /// </summary>
    void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e) {
      UpdateEnables();
    }

    public Exception UT_Exception {
      get {
        return mException;
      }
    }

    /// <summary>
    /// Converts the view's enums back to the sensor's numbers, e.g. Baud_2_5M becomes 2500 and an
    /// Unknown version becomes 1. It compares them with the cache so that an unchanged form sends
    /// no command.
    /// </summary>
    private void SetSettings() {

      bool enable = mView.ComEnable;
      int version = EnumToVersion(mView.Version);
      int baudRate = EnumToBaudRate(mView.BaudRate);
      int stationNumber = mView.StationNumber;
      int numberOfStations = mView.NumberOfStations;
      int extensionCycles = EnumToExtensionCycles(mView.ExtensionCycles);

      bool changed =
        enable != mEnable ||
        version != mVersion ||
        baudRate != mBaudRate ||
        stationNumber != mStationNumber ||
        numberOfStations != mNumberOfStations ||
        extensionCycles != mExtensionCycles;

      if (changed) {
        SetSettings(enable, version, baudRate,
          stationNumber, numberOfStations, extensionCycles);
      }
    }

    /// <summary>
    /// Cached numbers go into the view first, because CalculateBufferSizes and UpdateEnables read
    /// Version, NumberOfStations, ExtensionCycles and ComEnable back from the view rather than from
    /// the fields.
    /// </summary>
    private void UpdateView() {
      mView.ComEnable = mEnable;
      mView.Version = VersionToEnum(mVersion);
      mView.BaudRate = BaudRateToEnum(mBaudRate);
      mView.StationNumber = mStationNumber;
      mView.NumberOfStations = mNumberOfStations;
      mView.ExtensionCycles = ExtensionCyclesToEnum(mExtensionCycles);

      CalculateBufferSizes();
      UpdateEnables();
    }

    /// <summary>
    /// These lists only supply display text; the selections themselves are read and written through
    /// the view's CcLinkVersion, CcLinkBaudRate and CcLinkExtensionCycles properties.
    /// </summary>
    private void LoadVersionItems() {
      mView.VersionItems = new[] {
        "V1",
        "V2"
      };
    }
    private void LoadBaudRateItems() {
      mView.BaudRateItems = new[] {
        "10M",
        "5M",
        "2.5M",
        "625k",
        "156k"
      };
    }
    private void LoadExtensionCyclesItems() {
      mView.ExtensionCyclesItems = new[] {
        "1X (Disabled)",
        "2X",
        "4X",
        "8X",
      };
    }

    /// <summary>
    /// ComEnable can be switched whenever the module is supported. The other inputs also need a
    /// connected sensor and communication switched on in the view, and extension cycles
    /// additionally need V2 selected.
    /// </summary>
    private void UpdateEnables() {
      if (mView == null) {
        return;
      }
      bool comEnable = mView.ComEnable;
      bool connected = mInSight != null && mInSight.State != SolmetorInSightState.NotConnected;
      bool usingV2Protocol = mView.Version == CcLinkVersion.V2;
      mView.ComEnableEnabled = mSupported;
      mView.VersionEnabled = mSupported && connected && comEnable;
      mView.BaudRateEnabled = mSupported && connected && comEnable;
      mView.StationNumberEnabled = mSupported && connected && comEnable;
      mView.NumberOfStationsEnabled = mSupported && connected && comEnable;
      mView.ExtensionCyclesEnabled = mSupported && connected && usingV2Protocol && comEnable;
    }

    /// <summary>
    /// Works from the view's current selections, so the sizes follow edits before they are
    /// committed. Output sizes always mirror input sizes, and an Unknown version falls to the
    /// default of 16 bits and 4 words.
    /// </summary>
    private void CalculateBufferSizes() {

      int stations = mView.NumberOfStations;
      CcLinkVersion version = mView.Version;

      switch (version) {

        case CcLinkVersion.V1:

          CalculateV1Buffer(
            stations,
            out mInputBits,
            out mInputWords);

          break;

        case CcLinkVersion.V2:

          CcLinkExtensionCycles ext = mView.ExtensionCycles;

          // V2 with extension cycles disabled, unknown or an unnamed value is sized with the V1
          // formula.
          if (ShouldUseV1(ext)) {
            CalculateV1Buffer(
              stations,
              out mInputBits,
              out mInputWords);
          }
          else {
            int extensionRate = EnumToExtensionCycles(ext);
            CalculateV2Buffer(
              stations,
              extensionRate,
              out mInputBits,
              out mInputWords);
          }

          break;

        default:
          mInputBits = 16;
          mInputWords = 4;
          break;
      }

      mOutputBits = mInputBits;
      mOutputWords = mInputWords;

      mView.InputBits = mInputBits;
      mView.InputWords = mInputWords;
      mView.OutputBits = mOutputBits;
      mView.OutputWords = mOutputWords;
    }

    /// <summary>
    /// Toggling communication changes only which inputs are enabled.
    /// </summary>
    public void OnComEnableChanged() {
      UpdateEnables();
    }

    /// <summary>
    /// The version affects both the extension-cycles enable rule and which buffer formula applies.
    /// </summary>
    public void OnVersionChanged() {
      UpdateEnables();
      CalculateBufferSizes();
    }

    public void OnBaudRateChanged() { }

    public void OnStationNumberChanged() { }

    /// <summary>
    /// Station count and extension cycles feed the buffer formulas but no enable rule, so only
    /// sizes are recomputed.
    /// </summary>
    public void OnNumberOfStationsChanged() {
      CalculateBufferSizes();
    }

    public void OnExtensionCyclesChanged() {
      CalculateBufferSizes();
    }

    /// <summary>
    /// Sends the view's values to the sensor if they differ from the cache; without a sensor the
    /// instance SetSettings returns without sending.
    /// </summary>
    public void CommitChanges() {
      SetSettings();
    }

    /// <summary>
    /// Disabled maps to 1 cycle, for which the V2 formula would give 32*stations - 32. Routing it
    /// to V1 keeps the 1X case at 32*stations - 16.
    /// </summary>
    private static bool ShouldUseV1(CcLinkExtensionCycles extCycles) {
      if (extCycles == CcLinkExtensionCycles.Disabled) {
        return true;
      }
      if (extCycles == CcLinkExtensionCycles.Unknown) {
        return true;
      }
      if (!sDefinedExtensionCycles.Contains(extCycles)) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Example: 2 stations give 32*2 - 16 = 48 bits and 4*2 = 8 words.
    /// </summary>
    private static void CalculateV1Buffer(
      int stations, out int bits, out int words) {
      bits = 32 * stations - 16;
      words = 4 * stations;
    }
    /// <summary>
    /// Example: 2 stations at 4 cycles give 32*2*4 - 16*4 - 16 = 176 bits and 4*2*4 = 32 words.
    /// </summary>
    private static void CalculateV2Buffer(int stations, int cycles,
      out int bits, out int words) {
      bits = 32 * stations * cycles - 16 * cycles - 16;
      words = 4 * stations * cycles;
    }

    private static CcLinkVersion VersionToEnum(int version) {
      if (version == 1) {
        return CcLinkVersion.V1;
      }
      else if (version == 2) {
        return CcLinkVersion.V2;
      }
      else {
        return CcLinkVersion.Unknown;
      }
    }

    /// <summary>
    /// Thresholds round down to the nearest listed rate on a scale where 10000 is 10M. For example,
    /// 3000 gives Baud_2_5M, and anything below 156, including the -1 starting value, gives
    /// Unknown.
    /// </summary>
    private static CcLinkBaudRate BaudRateToEnum(int baudRate) {
      if (baudRate >= 10000) {
        return CcLinkBaudRate.Baud_10M;
      }
      else if (baudRate >= 5000) {
        return CcLinkBaudRate.Baud_5M;
      }
      else if (baudRate >= 2500) {
        return CcLinkBaudRate.Baud_2_5M;
      }
      else if (baudRate >= 625) {
        return CcLinkBaudRate.Baud_625k;
      }
      else if (baudRate >= 156) {
        return CcLinkBaudRate.Baud_156k;
      }
      else {
        return CcLinkBaudRate.Unknown;
      }
    }

    private static CcLinkExtensionCycles ExtensionCyclesToEnum(int extensionCycles) {
      if (extensionCycles == 1) {
        return CcLinkExtensionCycles.Disabled;
      }
      else if (extensionCycles == 2) {
        return CcLinkExtensionCycles.Ext_2X;
      }
      else if (extensionCycles == 4) {
        return CcLinkExtensionCycles.Ext_4X;
      }
      else if (extensionCycles == 8) {
        return CcLinkExtensionCycles.Ext_8X;
      }
      else {
        return CcLinkExtensionCycles.Unknown;
      }
    }

    /// <summary>
    /// Unknown falls back to 1, the same number as V1.
    /// </summary>
    private static int EnumToVersion(CcLinkVersion version) {
      if (version == CcLinkVersion.V1) {
        return 1;
      }
      else if (version == CcLinkVersion.V2) {
        return 2;
      }
      else {
        return 1;
      }
    }

    /// <summary>
    /// Only the four higher rates are tested, so Baud_156k and Unknown both give 156.
    /// </summary>
    private static int EnumToBaudRate(CcLinkBaudRate baudRate) {
      if (baudRate == CcLinkBaudRate.Baud_10M) {
        return 10000;
      }
      else if (baudRate == CcLinkBaudRate.Baud_2_5M) {
        return 2500;
      }
      else if (baudRate == CcLinkBaudRate.Baud_5M) {
        return 5000;
      }
      else if (baudRate == CcLinkBaudRate.Baud_625k) {
        return 625;
      }
      else {
        return 156;
      }
    }

    /// <summary>
    /// Disabled, Unknown and any other value all give 1 cycle.
    /// </summary>
    private static int EnumToExtensionCycles(CcLinkExtensionCycles extensionCycles) {
      if (extensionCycles == CcLinkExtensionCycles.Ext_2X) {
        return 2;
      }
      else if (extensionCycles == CcLinkExtensionCycles.Ext_4X) {
        return 4;
      }
      else if (extensionCycles == CcLinkExtensionCycles.Ext_8X) {
        return 8;
      }
      else {
        return 1;
      }
    }

    /// <summary>
    /// SetSettings fills the placeholders as {0} enable flag (1 or 0), {1} baud rate, {2} version,
    /// {3} station number, {4} number of stations and {5} extension cycles; the trailing field is
    /// fixed.
    /// </summary>
    private const string kCcLinkGetSettingsCommand = "GetCcLinkParams";
    private const string kCcLinkSetSettingsCommand = "SetCcLinkParams({0},{1},{2},{3},{4},{5},1)";

    /// <summary>
    /// The name passed to ParseXMLResponse, which returns a dictionary of strings looked up by the
    /// property keys below.
    /// </summary>
    private const string kCioMicroCC = "CioMicroCC";

    private const string kCcLinkVersionProperty = "cclinkVersion";
    private const string kCcLinkBaudRateProperty = "baudRate";
    private const string kCcLinkStationNumberProperty = "stationNumber";
    private const string kCcLinkNumberOfStationsProperty = "numStations";
    private const string kCcLinkExtensionCyclesProperty = "extensionCycles";
    private const string kCcLinkEnableProperty = "enabled";

    /// <summary>
    /// Fills only the values whose key appears in the reply, so missing keys leave the caller's
    /// values in place. Send and parse failures are traced and swallowed, leaving tableParams null
    /// so nothing changes. The Convert.ToInt32 calls sit outside the try, so a value that is not an
    /// integer string throws to the caller. Enabled is true only for the exact value 1.
    /// </summary>
    public static void GetSettings(
      SolmetorInSight insight,
      ref bool enable,
      ref int version,
      ref int baudRate,
      ref int stationNumber,
      ref int numberOfStations,
      ref int extensionCycles) {

      if (insight == null) {
        return;
      }

      Dictionary<string, string> tableParams = null;
      EvMessageHandler handler = insight.GetInternalIsp().EvMessageHandler;
      try {
        handler.SendEvCommand(kCcLinkGetSettingsCommand);
        handler.ParseXMLResponse(kCioMicroCC, out tableParams);
      }
      catch (Exception e) {
        System.Diagnostics.Trace.TraceError("CcLinkSettings unable to get settings: " + e.Message);
      }

      if (tableParams != null && tableParams.Count > 0) {
        if (tableParams.ContainsKey(kCcLinkEnableProperty)) {
          enable = Convert.ToInt32(tableParams[kCcLinkEnableProperty]) == 1;
        }
        if (tableParams.ContainsKey(kCcLinkVersionProperty)) {
          version = Convert.ToInt32(tableParams[kCcLinkVersionProperty]);
        }
        if (tableParams.ContainsKey(kCcLinkBaudRateProperty)) {
          baudRate = Convert.ToInt32(tableParams[kCcLinkBaudRateProperty]);
        }
        if (tableParams.ContainsKey(kCcLinkStationNumberProperty)) {
          stationNumber = Convert.ToInt32(tableParams[kCcLinkStationNumberProperty]);
        }
        if (tableParams.ContainsKey(kCcLinkNumberOfStationsProperty)) {
          numberOfStations = Convert.ToInt32(tableParams[kCcLinkNumberOfStationsProperty]);
        }
        if (tableParams.ContainsKey(kCcLinkExtensionCyclesProperty)) {
          extensionCycles = Convert.ToInt32(tableParams[kCcLinkExtensionCyclesProperty]);
        }
      }
    }

    /// <summary>
    /// Expects a non-null insight; any exception from SendEvCommand reaches the caller.
    /// </summary>
    public static void SetSettings(
      SolmetorInSight insight,
      bool enable,
      int version,
      int baudRate,
      int stationNumber,
      int numberOfStations,
      int extensionCycles) {

      int enableValue = enable ? 1 : 0;

      string command = string.Format(kCcLinkSetSettingsCommand,
        enableValue, baudRate, version, stationNumber, numberOfStations, extensionCycles);

      insight.GetInternalIsp().EvMessageHandler.SendEvCommand(command);
    }
  }
}
