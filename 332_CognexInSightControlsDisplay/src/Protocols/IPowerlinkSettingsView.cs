namespace Cognex.InSight.Controls.Display.Protocols
{
	/// <summary>
	/// Defines the UI layer for Powerlink Settings.
	/// </summary>
	public interface IPowerlinkSettingsView
	{
		/// <summary>
		/// Set / Get displayed Node ID
		/// </summary>
		int NodeID { get; set; }
		/// <summary>
		/// set / get Node ID error message
		/// </summary>
		string NodeIDError { get; set; }
		/// <summary>
		/// Sets whether the OK button is enabled.
		/// </summary>
		bool OKEnabled { set; }
	}
}
