using System;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// A service provided by the standard system view to allow the display of 
	/// a message in the status bar at the bottom of the screen. 
	/// </summary>
	public interface ITelvarenSystemMessageService
	{
		/// <summary>
		/// Text shown in the status bar; setting it raises SystemMessageChanged.
		/// </summary>
		string SystemMessage { get; set; }
		event EventHandler SystemMessageChanged;
	}
}
