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
	}
}
