using System;
using System.Collections.Generic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// The rest of the sensor settings: what the newer sensor, ISP client and display callers ask of them
	/// (the capability flags of <see cref="ISolmetorSupportedSettings"/>, the message types the firmware
	/// answers, the HMI and job server settings, the settings of each network port and the model series).
	/// Like the flags of the first piece, a capability follows from the firmware version, the tool bits
	/// or the model number that the sensor reported when it connected.
	/// </summary>
	public sealed partial class SolmetorSettings : ISolmetorSupportedSettings
	{
		private readonly Dictionary<string, SolmetorNetworkSettings> mNetworkSettingsMap = new Dictionary<string, SolmetorNetworkSettings>();
		private SolmetorJobServerSettings mJobServerSettings = new SolmetorJobServerSettings();

		/// <summary>
		/// The ISP client whose sensor these settings describe (null for copies and settings made from a model number).
		/// </summary>
		private readonly SolmetorIspClient mIspClient;

		internal SolmetorSettings(SolmetorIspClient ispClient)
			: this()
		{
			mIspClient = ispClient;
		}

		/// <summary>
		/// Gets or sets the cached settings of the sensor's web HMI server (null until read).
		/// </summary>
		public SolmetorHmiSettings HmiSettings { get; set; }

		/// <summary>
		/// Gets the remote job server the sensor loads its jobs from.
		/// </summary>
		public SolmetorJobServerSettings JobServerSettings
		{
			get { return mJobServerSettings; }
		}

		private bool AtLeast(int major, int minor, int revision)
		{
			return mHostVersion != null && mHostVersion.CompareTo(major, minor, revision) >= 0;
		}

		/// <summary>Copies the members of this piece for the copy constructor.</summary>
		private void CopyNewerSettings(SolmetorSettings settings)
		{
			HmiSettings = settings.HmiSettings == null ? null : settings.HmiSettings.Clone();
			mJobServerSettings = new SolmetorJobServerSettings
			{
				Enabled = settings.mJobServerSettings.Enabled,
				Username = settings.mJobServerSettings.Username,
				Password = settings.mJobServerSettings.Password,
				HostName = settings.mJobServerSettings.HostName,
				Port = settings.mJobServerSettings.Port,
				Directory = settings.mJobServerSettings.Directory
			};
			foreach (KeyValuePair<string, SolmetorNetworkSettings> port in settings.mNetworkSettingsMap)
			{
				mNetworkSettingsMap[port.Key] = (SolmetorNetworkSettings)port.Value.Clone();
			}
		}

		#region Network ports

		internal void ClearNetworkSettingsMap()
		{
			mNetworkSettingsMap.Clear();
		}

		internal void AddNetworkSettings(string portName, SolmetorNetworkSettings settings)
		{
			mNetworkSettingsMap[portName] = settings;
		}

		#endregion

		#region Model series

		internal static bool Is2000Series(string modelNumber)
		{
			string model = (modelNumber ?? string.Empty).ToLowerInvariant();
			return model.StartsWith("is2") || model.StartsWith("pc-is2");
		}

		internal static bool Is7000Series(string modelNumber)
		{
			string model = modelNumber ?? string.Empty;
			return IsRogueSeriesModel(model) || IsRogueSeriesModel(model.ToUpperInvariant());
		}

		internal static bool Is8000Series(string modelNumber)
		{
			string model = (modelNumber ?? string.Empty).ToLowerInvariant();
			return Is8405(model) || model.StartsWith("is8") || model.StartsWith("pc-is8") || model.StartsWith("8") || model.StartsWith("pc-8");
		}

		internal static bool IsAdvantageEngine(string modelNumber)
		{
			return IsAT70(modelNumber);
		}

		/// <summary>
		/// Gets the kind of sensor this host stands for: an emulator ("PC-" model) stands for the model it emulates.
		/// </summary>
		public SolmetorHostSubtype RepresentedSystemSubtype
		{
			get
			{
				return (mModelNumber ?? string.Empty).StartsWith("pc-", StringComparison.OrdinalIgnoreCase)
					? ParseSystemSubtype(mModelNumber.Substring(3))
					: mSystemSubtype;
			}
		}

		/// <summary>
		/// Gets the number of status LEDs: the 7000 series has four, the others two.
		/// </summary>
		public int LedCount
		{
			get { return Is7000Series(mModelNumber) ? 4 : 2; }
		}

		/// <summary>
		/// Gets whether the active IO module has the output line: its bit is set in the module's output mask.
		/// </summary>
		public bool IsOutputLineSupported(int line)
		{
			SolmetorDiscreteIOLines lines = ActiveIOModuleLines;
			return lines != null && (lines.OutputMask & (1 << line)) != 0;
		}

		/// <summary>
		/// Gets the size in bytes of the sensor's protocol input and output buffers (EtherNet/IP, Modbus).
		/// </summary>
		public int BufferSize
		{
			get { return AtLeast(5, 0, 0) ? 496 : 248; }
		}

		#endregion

		#region Message types

		internal bool SupportsIspMsgType(IspMsgType type)
		{
			switch (type)
			{
				case IspMsgType.EvCmd:
				case IspMsgType.GetGraphics:
					return AtLeast(3, 0, 0);
				case IspMsgType.CrcMsg:
				case IspMsgType.RequestIPsecRuleList:
					return AtLeast(4, 0, 0);
				case IspMsgType.DefaultRegionReq:
					return AtLeast(4, 3, 0);
				case IspMsgType.MessageBoxEx:
				case IspMsgType.EvResp2:
					return AtLeast(4, 9, 0);
				case IspMsgType.JobOperation:
					return AtLeast(5, 5, 0);
				default:
					return true;
			}
		}

		internal bool SupportsRQMessageType(RQMessageType type)
		{
			// The results queue came with 4.0; its thumbnail and status messages with 4.3.
			switch (type)
			{
				case RQMessageType.SendThumb:
				case RQMessageType.StatusThumb:
				case RQMessageType.SendStatus:
				case RQMessageType.ShortStatus:
					return AtLeast(4, 3, 0);
				default:
					return AtLeast(4, 0, 0);
			}
		}

		internal bool UseLegacyResourceMessages
		{
			get { return !AtLeast(5, 0, 0); }
		}

		#endregion

		#region Capabilities

		public bool RemoteJobServerSupported { get { return AtLeast(5, 1, 0); } }

		public bool MultipleEthernetIPsSupported { get { return Is7000Series(mModelNumber) && AtLeast(5, 7, 0); } }

		public bool ButtonClickSupported { get { return AtLeast(4, 8, 0); } }

		public bool PassFailCellSupported { get { return AtLeast(5, 3, 0); } }

		public bool MultiSheetSupported { get { return AtLeast(5, 0, 0); } }

		public bool OutputNameListModeSupported { get { return AtLeast(4, 9, 0); } }

		public bool ProcSetLanguageSupported { get { return AtLeast(4, 4, 0); } }

		public bool LockCameraSupported { get { return AtLeast(5, 2, 0); } }

		public bool HmiServerSupported { get { return SupportsTool(SolmetorSupportedTools.HmiWebView); } }

		public bool GuiActionRequestEventSupported { get { return AtLeast(5, 5, 0); } }

		/// <summary>
		/// Gets how many GUIs may connect to the sensor at once: one before 5.0, and up to four with the HMI server.
		/// </summary>
		public int MaxGuiConnections { get { return !AtLeast(5, 0, 0) ? 1 : HmiServerSupported ? 4 : 2; } }

		public bool MultipleGuisSupported { get { return MaxGuiConnections > 1; } }

		public bool DhcpTimeoutSupported { get { return AtLeast(4, 1, 0); } }

		public bool EipWatchdogTimeoutSupported { get { return AtLeast(3, 10, 0); } }

		public bool EZBuilderSupported { get { return AtLeast(4, 4, 0); } }

		public bool EZBuilderLiteSupported { get { return SupportsTool(SolmetorSupportedTools.LiteUI); } }

		public bool EZBuilderToolConfigSupported { get { return EZBuilderSupported && ResourceMessagesSupported; } }

		public bool MaxEnabledPowerPercentageChangedEventSupported { get { return ExternalLightSettingsSupported && AtLeast(5, 4, 0); } }

		public bool NewMsResultCalculatedEventSupported { get { return AtLeast(5, 6, 0); } }

		public bool FocusMetricSupported { get { return AtLeast(4, 7, 0); } }

		public bool FocusWoCalibrationSupported { get { return FocusMetricSupported && AtLeast(5, 1, 0); } }

		public bool ImageBitDepthSupported { get { return RecordModeOnSensorSupported; } }

		public bool ImageBuffersSupported { get { return AtLeast(5, 0, 0); } }

		public bool ImageResolutionSupported { get { return AtLeast(2, 90, 0); } }

		public bool IQSensorSolutionSupported { get { return AtLeast(5, 2, 0); } }

		public bool JobEncryptionSupported { get { return AtLeast(4, 9, 0); } }

		public bool OcvBentRegionsSupported { get { return AtLeast(4, 7, 0); } }

		public bool OcvEditedFontsSupported { get { return AtLeast(4, 7, 0); } }

		public bool OcvMultiPacketSupported { get { return AtLeast(4, 8, 0); } }

		public bool PassFailResultsOnly { get { return SupportsTool(SolmetorSupportedTools.FfpPassFailOnly); } }

		public bool ResultsQueuePassesSupported { get { return SupportsRQMessageType(RQMessageType.SetRejectAction); } }

		public bool IsHdrSupported { get { return Is7000Series(mModelNumber) && AtLeast(5, 4, 0); } }

		public bool SecureModeSupported { get { return mFenvavelSettings != null && mFenvavelSettings.IsSecureSupported; } }

		public bool SpreadsheetSupported { get { return !SupportsTool(SolmetorSupportedTools.EasyBuilderOnly); } }

		public bool ScriptingSupported { get { return SpreadsheetSupported; } }

		public bool IsLightSettingsModelSupported { get { return ExternalLightSettingsSupported && AtLeast(5, 3, 0); } }

		public bool IsLightTypeSelectionSupported { get { return IsLightSettingsModelSupported && AtLeast(5, 5, 0); } }

		public bool EthernetIPSettingsSupproted { get { return ProtocolServiceSupported; } }

		public bool HardwareEncoderSupported { get { return EncoderSupportOnIO_2and3; } }

		public bool DiscreteIOLineIconsSupported { get { return AtLeast(5, 0, 0); } }

		public bool RobotProtocolsSupported { get { return EZBuilderSupported && ProtocolServiceSupported; } }

		public bool IsOpcUASupported { get { return AtLeast(5, 7, 0); } }

		/// <summary>
		/// Gets the largest factor by which the image resolution can be reduced (Quarter, Eighth from 5.0).
		/// </summary>
		public int MaxImageResolutionReductionFactor { get { return AtLeast(5, 0, 0) ? 8 : 4; } }

		/// <summary>
		/// Gets the protocol services the sensor runs: the field buses run one at a time (exclusive),
		/// the others beside them (inclusive); only the services this firmware supports are listed.
		/// </summary>
		public SolmetorProtocolServicesInfo ProtocolServiceInfo
		{
			get
			{
				List<SolmetorProtocolServices> exclusive = new List<SolmetorProtocolServices> { SolmetorProtocolServices.None };
				List<SolmetorProtocolServices> inclusive = new List<SolmetorProtocolServices>();
				if (ProtocolServiceSupported) exclusive.Add(SolmetorProtocolServices.EipService);
				if (ProfinetSettingsSupported) exclusive.Add(SolmetorProtocolServices.ProfiNetService);
				if (MCProtocolScannerSupported) exclusive.Add(SolmetorProtocolServices.MCProtocolScanner);
				if (PowerlinkSettingsSupported) exclusive.Add(SolmetorProtocolServices.Powerlink);
				if (ModbusSettingsSupported) inclusive.Add(SolmetorProtocolServices.Modbus);
				if (PTPTimeSynchSupported) inclusive.Add(SolmetorProtocolServices.PTP);
				if (IQSensorSolutionSupported) inclusive.Add(SolmetorProtocolServices.IQSS);
				if (IsOpcUASupported) inclusive.Add(SolmetorProtocolServices.OpcUA);
				return new SolmetorProtocolServicesInfo { Exclusive = exclusive.ToArray(), Inclusive = inclusive.ToArray() };
			}
		}

		bool ISolmetorSupportedSettings.SupportsTool(SolmetorSupportedTools tool)
		{
			return SupportsTool(tool);
		}

		/// <summary>
		/// Limits a live acquisition resolution to the largest reduction the sensor supports.
		/// </summary>
		internal SolmetorImageResolution ClampLiveAcquisitionResolution(SolmetorImageResolution resolution)
		{
			return (int)resolution > MaxImageResolutionReductionFactor
				? (SolmetorImageResolution)MaxImageResolutionReductionFactor
				: resolution;
		}

		#endregion
	}
}
