/*
 * Process-wide static configuration entries, each a ConfigurationValue with a description and,
 * where given, a starting value. The fields are public, static and not readonly, so any code can
 * replace a whole entry as well as change its value or flag.
 */
namespace Cognex.Features
{
	/// <summary>
	/// Alternative to the app.config. Allows a user to view and manipulate all configurations at runtime.
	/// </summary>
	public static partial class GlobalConfigurationSwitches
	{
		/// <summary>
		/// Both delays start at 3000 ms, and IsEnabled starts false because neither initializer
		/// sets it.
		/// </summary>
		public static ConfigurationValue<int> PropertySheetValueDelay = new ConfigurationValue<int>
		{
			Value = 3000,
			Description = "Determines the delay (in ms) imposed when changing property sheet values"
		};

		public static ConfigurationValue<int> CommunicationDelay = new ConfigurationValue<int>
		{
			Value = 3000,
			Description = "Determines the delay (in ms) imposed when making any communications"
		};

		/// <summary>
		/// Only Description is set here, so Value keeps the default of None.
		/// </summary>
		public static ConfigurationValue<None> ForceCameraHeartbeatTimeout = new ConfigurationValue<None>
		{
			Description = "Check to force all cameras to have a heartbeat timeout"
		};

		/// <summary>
		/// Neither Value nor IsEnabled is set, so both start as false.
		/// </summary>
		public static ConfigurationValue<bool> DisplayMessageBoxOnHeartbeatTimeout = new ConfigurationValue<bool>
		{
			Description = "Check to display a messagebox when a camera heartbeat timeout occurs"
		};

		public static ConfigurationValue<bool> ShowCogSocketMsgsInOutput = new ConfigurationValue<bool>
		{
			Description = "Check to show the CogSocket messages in the output window when debugging"
		};
	}
}
