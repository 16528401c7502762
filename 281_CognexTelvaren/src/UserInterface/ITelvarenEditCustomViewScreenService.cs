namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// A service that shows a screen for editing a custom view.
	/// </summary>
	public interface ITelvarenEditCustomViewScreenService : ITelvarenScreenContainerProvider
	{
		/// <summary>
		/// Shows the custom view editing screen.
		/// </summary>
		/// <param name="onClosed">The handler to notify when the screen has closed.</param>
		void ShowScreen(TelvarenScreenClosedHandler onClosed);
	}
}
