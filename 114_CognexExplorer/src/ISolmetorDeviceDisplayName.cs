namespace Cognex.Explorer
{
	/// <summary>
	/// Provides a display name for a device.
	/// </summary>
	public interface ISolmetorDeviceDisplayName
	{
		/// <summary>
		/// Name to be displayed.
		/// </summary>
		string DisplayName { get; }
	}
}
