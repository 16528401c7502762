namespace Cognex.Explorer
{
	/// <summary>
	/// Indicates the type of user authentication that to use against devices.
	/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Established ICVC public declaration.")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2217:DoNotMarkEnumsWithFlags", Justification = "Enum is not a flag in this instance.")]
	public enum UserAuthenticationModel
	{
		/// <summary>
		/// The original proprietary key/value authentication model.
		/// </summary>
		Classic,

		/// <summary>
		/// Connecting to the actual sensor using FENVAVEL.
		/// </summary>
		SensorFenvavel,

		/// <summary>
		/// Connecting to Explorer then using NetEx to connect to the sensor.
		/// </summary>
		ExplorerFenvavel
	}
}
