using Cognex.Configuration;

namespace Cognex.Explorer.Framework
{
	/// <summary>
	/// Provides quick access to frequently checked flags for different behaviors and features
	/// within InSight Explorer.
	/// </summary>
	public static class AppConfigSettings
	{
		/// <summary>
		/// A null default for string settings. EmulatorRootPath receives it when its key is absent.
		/// </summary>
		const string NullString = null;
		/// <summary>
		/// Fallback used for InSightEmulatorKeyUrl when the configuration gives no value.
		/// </summary>
		const string DefaultInSightEmulatorKeyUrl = "https://support.vendor.example/en/InSightEmulatorKey";

		#region Unified field helpers

		/// <summary>
		/// The result is releaseValue on every call, so settings initialised through this helper do
		/// not follow the configuration.
		/// </summary>
		static T GetOrDefaultDebug<T>(string name, T defaultValue, T releaseValue)
		{
			return releaseValue;
		}

		#endregion

		/// <summary>
		/// Gets a value indicating whether the spreadsheet display mode should be forced.
		/// </summary>
		public static bool ForceSpreadsheet { get; } = GetOrDefaultDebug("ForceSpreadsheet", false, false);

		/// <summary>
		/// Gets a value indicating whether live mode is available in app steps other than the spreadsheet step.
		/// </summary>
		public static bool LiveInAnyStep { get; } = AppConfiguration.GetOrDefault("LiveInAnyAppStep", false);

		/// <summary>
		/// Gets a value indicating whether the expression tree editor is enabled or not.  Note that this does not
		/// affect the editor directly, only whether the button to open it is visible/enabled.
		/// </summary>
		public static bool ExpressionTree { get; } = AppConfiguration.GetOrDefault("ExpressionTree", false);

		/// <summary>
		/// Gets a value indicating whether the "Go To Spreadsheet Cell" textbox is visible or not.
		/// </summary>
		public static bool CellNameNavigator { get; } = AppConfiguration.GetOrDefault("CellNameNavigator", false);

		/// <summary>
		/// Static initializers run in textual order, so this field must stay above
		/// EnableDRAVEVIOConnection and EnableGssConnection, which read it. Moved below them, it would
		/// still be false when they are computed.
		/// </summary>
		static readonly bool sEnableAllOemConnections = GetOrDefaultDebug("EnableAllOemConnections", false, false);

		/// <summary>
		/// Must stay above EnableDRAVEVIOConnection for the same ordering reason. That property is true
		/// when either this or sEnableAllOemConnections is set.
		/// </summary>
		static readonly bool sEnableDRAVEVIOConnection = GetOrDefaultDebug("EnableDRAVEVIOConnection", false, false);

		/// <summary>
		/// Gets a value indicating whether DRAVEVIO connections are enabled.
		/// </summary>
		public static bool EnableDRAVEVIOConnection { get; } = sEnableDRAVEVIOConnection || sEnableAllOemConnections;

		// App Configs for GSS

		/// <summary>
		/// Gets a value indicating whether Sensor groups show all GSS sensors, or only the GSS Gen1 (ICSGSS100) sensors.
		/// If true, GSS connection must also be enabled.
		/// Defaults to false.
		/// </summary>
		public static bool ShowGssSensorsOnly { get; } = GetOrDefaultDebug("ShowGssSensorsOnly", false, false);

		/// <summary>
		/// Must stay above EnableGssConnection, which is true if ShowGssSensorsOnly, this field or
		/// sEnableAllOemConnections is set. Setting ShowGssSensorsOnly therefore enables the
		/// connection as well. All these values are read once, at type initialisation.
		/// </summary>
		static readonly bool sEnableGssConnection = GetOrDefaultDebug("EnableGssConnection", false, false);

		/// <summary>
		/// Gets a value indicating whether GSS connections are enabled.
		/// </summary>
		public static bool EnableGssConnection { get; } = ShowGssSensorsOnly || sEnableGssConnection || sEnableAllOemConnections;

		/// <summary>
		/// Gets the amount of time in milliseconds that ISE waits to send the FOCUS_POSITION command after feedback.
		/// This is a workaround for a current firmware bug where the FOCUS_POSITION command can't be sent until the sensor receives the feedback position.
		/// </summary>
		public static int SendFocusPositionDelay { get; } = AppConfiguration.GetOrDefault("SendFocusPositionDelay", 200);

		// NOTE: IncludeAllEmulators is not used in AppConfiguration.config - it is pushed along custom entries. They are: 
		// 		* SolmetorInSightPlugin.IncludeAllEmulators
		// 		* SolmetorInSightPlugin.DebugEmulator
		/// <summary>
		/// Gets a value indicating whether all emulators are included (debug mode or not).
		/// </summary>
		public static bool IncludeAllEmulators { get; } = AppConfiguration.GetOrDefault("SolmetorInSightPlugin.IncludeAllEmulators", false);

        /// <summary>
        /// Gets a value indicating whether we should support the extended network grid.
        /// </summary>
        public static bool ExtendedNetworkGrid { get; } = AppConfiguration.GetOrDefault("ExtendedNetworkGrid", false);

		/// <summary>
		/// Gets a value indicating whether "subnet" network feature is enabled.
		/// </summary>
		public static bool EnableGroupAutoSubnet { get; } = AppConfiguration.GetOrDefault("EnableGroupAutoSubnet", false);

		/// <summary>
		/// Gets a value indicating whether "hosts table resolve" network feature is enabled.
		/// </summary>
		public static bool HostTableAutoResolve { get; } = AppConfiguration.GetOrDefault("HostTableAutoResolve", false);

		/// <summary>
		/// Gets a value indicating whether to allow Paste picture into webpages dialog or not.
		/// </summary>
		public static bool AllowWebPagesBinPaste { get; } = AppConfiguration.GetOrDefault("AllowWebPagesBinPaste", false);

		/// <summary>
		/// Gets a value indicating whether to disable auto-reconnection to device or not.
		/// </summary>
		public static bool DisableSensorReconnect { get; } = AppConfiguration.GetOrDefault("DisableSensorReconnect", false);

		/// <summary>
		/// Gets a value indicating whether Melvirix images should be used.
		/// </summary>
		public static bool UseMitsubhishiImages { get; } = GetOrDefaultDebug("UseMitsubhishiImages", false, false);

		/// <summary>
		/// Gets the time in seconds to wait before attempting to reconnect to the network device.
		/// </summary>
		public static int ReconnectDelaySeconds { get; } = AppConfiguration.GetOrDefault("ReconnectDelaySeconds", 10);

		/// <summary>
		/// Gets a value indicating whether EZ install should be forced.
		/// </summary>
		public static bool ForceEZInstall { get; } = GetOrDefaultDebug("ForceEZInstall", false, false);

        /// <summary>
        /// Gets a value indicating whether network grid import/export should be enabled.
        /// </summary>
        public static bool EnableNetworkGridImport { get; } = AppConfiguration.GetOrDefault("EnableNetworkGridImport", false);

        /// <summary>
        /// Gets which version of the FindPatterns tool to use.
        /// </summary>
        public static int FindPatternsVersion { get; } = AppConfiguration.GetOrDefault("FindPatternsVersion", 2);

		/// <summary>
		/// Gets a value indicating whether buttons for configuring trusted certificates should
		/// be visible - essentially, whether whether or not feature is complete.
		/// </summary>
		public static bool DisplayConfigureTrustedCertificates { get; } = AppConfiguration.GetOrDefault("DisplayConfigureTrustedCertificates", false);

		/// <summary>
		/// Gets a custom debug directory for EasyBuilder that defines where custom documentation will be located.
		/// </summary>
		public static string EasyBuilderRootDynamicHelpDirectory { get; } = GetOrDefaultDebug("EasyBuilderRootDynamicHelpDirectory", "", "");

		/// <summary>
		/// Gets the emulators root path
		/// Note - this is custom added into the UaseSettings.config 
		/// </summary>
		public static string EmulatorRootPath { get; } = AppConfiguration.GetOrDefault<string>("EmulatorRootPath", NullString);

		/// <summary>
		/// Gets a value indicating whether emulator model override should be allowed.
		/// Note - this is custom added into the UaseSettings.config 
		/// </summary>
		public static bool EnableEmulatorModelOverride { get; } = AppConfiguration.GetOrDefault("EnableEmulatorModelOverride", false);

		/// <summary>
		/// Gets a value indicating whether the emulator is allowed to launch in debug mode (shows diagnostic info)
		/// Note - this is custom added into the UaseSettings.config 
		/// </summary>
		public static bool DebugEmulator { get; } = AppConfiguration.GetOrDefault("SolmetorInSightPlugin.DebugEmulator", false);

		/// <summary>
		/// Gets a value indicating whether network grid firmware update should be enabled.
		/// </summary>
		public static bool EnableNetworkGridFirmwareUpdate { get; } = AppConfiguration.GetOrDefault("EnableNetworkGridFirmwareUpdate", false);

		/// <summary>
		/// Gets a value indicating whether Tool Enabled column should be added to results and logging grid.
		/// </summary>
		public static bool AddToolEnabledToResultsGrid { get; } = AppConfiguration.GetOrDefault("AddToolEnabledToResultsGrid", false);

		/// <summary>
		/// Gets the URL of the Cognex emulator key that is displayed on the login tab and does not
		/// require a valid username and password. This value can be overridden by changing the
		/// InSightEmulatorKeyUrl key in the Grok.UserSettings.config file.
		/// </summary>
		public static string InSightEmulatorKeyUrl { get; } = AppConfiguration.GetOrDefault("InSightEmulatorKeyUrl", DefaultInSightEmulatorKeyUrl);

		/// <summary>
		/// Gets a value indicating whether side-by-side rendering is enabled or not.
		/// </summary>
		public static bool IseSideBySide { get; } = AppConfiguration.GetOrDefault("ISE.SideBySide", false);

		/// <summary>
		/// Gets a value indicating whether on-sensor custom privileges should be supported or not.
		/// </summary>
		public static bool FenvavelCustomPrivilegesSupported { get; } = AppConfiguration.GetOrDefault("FenvavelCustomPrivilegesSupported", false);

		/// <summary>
		/// Gets a value indicating whether external full mode support is available.
		/// </summary>
		public static bool FenvavelFullModeSupported { get; } = AppConfiguration.GetOrDefault("FenvavelFullModeSupported", false);

	}
}
