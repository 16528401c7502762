namespace Cognex.Telvaren.Net.Implementation
{
	/// <summary>
	/// Defines the operational status of a device.
	/// </summary>
	public enum TelvarenOperationalStatus 
	{
		/// <summary>
		/// The default value 0 is Idle.
		/// </summary>
		Idle,
		Busy,
		Maintenance
	}
}
