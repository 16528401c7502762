namespace Cognex.Explorer
{
	/// <summary>
	/// The texts that the newer explorer code reads as properties (the entries that are read).
	/// </summary>
	internal sealed partial class Strings
	{
		internal static string ActionHost_Execute_UnableToFindAllTargets { get { return "Unable to find all of the targets: {0}."; } }

		internal static string AppActionHost_Execute_UnableToFindAction { get { return "Unable to find the action {0}."; } }

		internal static string AppActionHost_Execute_ActionIsNotEnabled { get { return "The action is not enabled."; } }

		internal static string IPAddressIsNotAValidNetworkAddress { get { return "The IP address is not a valid network address."; } }

		internal static string IpAddressInvalidMessage { get { return "The IP address cannot be {0} or {1}."; } }

		internal static string RemoteSubnetNameCannotBeBlank { get { return "The remote subnet name cannot be blank."; } }

		internal static string Enabled { get { return "Enabled"; } }

		internal static string Disabled { get { return "Disabled"; } }

		internal static string MultipleDevicesSelected0Devices { get { return "Multiple devices selected ({0} devices)"; } }

		internal static string ReportPropertyLine { get { return "{0}: {1}"; } }

		internal static string Loading { get { return "Loading..."; } }

		internal static string AProblemOccurredWhenStarting { get { return "A problem occurred when starting."; } }

		internal static string DocumentView_ServiceTerminatedUnexpectedly { get { return "The service terminated unexpectedly."; } }

		internal static string Default { get { return "Default"; } }

		internal static string ManualTargetConfigurationViewModel_NoDuplicateAddresses { get { return "The address is already in the list."; } }

		// The help manager's texts (the newer explorer's help menu), read from their names.
		internal static string AboutProductFormatString { get { return "About {0}"; } }

		internal static string AdapterHelpTitleFormatString { get { return "{0} {1}"; } }

		internal static string UserGuide { get { return "User Guide"; } }

		internal static string ErrorNavigatingTo { get { return "Error navigating to "; } }

		internal static string DS900SeriesAndDS1000SeriesSensorReferenceGuide { get { return "DS900 Series and DS1000 Series Sensor Reference Guide"; } }

		internal static string HelpContext_Hw_Reference { get { return "Hw_Reference"; } }

		internal static string SupportUtility { get { return "Support Utility"; } }

		internal static string FailedToStartTheSupportUtility { get { return "Failed to start the support utility."; } }

		internal static string SupportOnWeb { get { return "Support on the Web"; } }

		internal static string NoDefaultBrowserIsConfigured { get { return "No default browser is configured."; } }

		// The language settings page's texts.
		internal static string LanguageSettingsView_Header { get { return "Language"; } }

		internal static string RestartMessage { get { return "The language takes effect when the application restarts. Restart now?"; } }

		internal static string RestartCaption { get { return "Restart"; } }

		// The emulator settings page's texts.
		internal static string EmulatorSettings_InvalidKey { get { return "The key is not valid."; } }
		internal static string ConfigurationError { get { return "Configuration Error"; } }
		/// <summary>The explorer's string table, where a help file's title is looked up by the file's name.</summary>
		internal static System.Resources.ResourceManager ResourceManager { get { return Resources.Explorer.ResourceManager; } }
	}
}
