namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// A service provided by a font implementation for a font subsystem
	/// that implmenets a standard font-training GUI.
	/// </summary>
	public interface ITelvarenExtendedTrainFontScreenService : ITelvarenTrainFontScreenService, ITelvarenScreenContainerProvider
	{
		/// <summary>
		/// Shows the font training screen identifed by the name parameter.
		/// </summary>
		/// <param name="name">The name of the screen to show. If no service of this
		/// type exists, <see cref="ITelvarenTrainFontScreenService.ShowScreen(string,TelvarenScreenClosedHandler)"/>
		/// will be called with the name 
		/// </param>
		/// <param name="data">Data to ship to the screen.  If this is not a string,
		/// the original ShowScreen will be called with the name "Letters".</param> 
		/// <param name="onClosed">The handler to notify when the screen has closed.</param>
		void ShowScreen(
			string name,
			object data,
			TelvarenScreenClosedHandler onClosed); 
	}
}
