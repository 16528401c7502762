namespace Cognex.InSight.Controls.Display.Protocols
{
	/// <summary>
	/// Defines the UI layer for Profinet Settings.
	/// </summary>
	public interface IProfinetSettingsView
	{
		/// <summary>
		/// Enables / disables editing the StationName property.
		/// </summary>
		bool StationNameEnabled { get; set; }

		/// <summary>
		/// Set / get the station name.
		/// </summary>
		string StationName { get; set; }

		/// <summary>
		/// Updates the the control to represent the current state of the settings.
		/// </summary>
		void UpdateControl();
	}
}
