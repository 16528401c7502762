using System;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// A service that shows the font-training screens.
	/// </summary>
	public interface ITelvarenTrainFontScreenService : ITelvarenScreenContainerProvider
	{
		/// <summary>
		/// Indicates whether screens can be shown.
		/// </summary>
		bool ShowScreenEnabled { get; }

		/// <summary>
		/// Raised when ShowScreenEnabled changes; callers should check ShowScreenEnabled before
		/// calling ShowScreen.
		/// </summary>
		event EventHandler ShowScreenEnabledChanged;

		/// <summary>
		/// Shows the font training screen identifed by the name parameter.
		/// </summary>
		/// <param name="name">The name of the screen to show.</param>
		/// <param name="onClosed">The handler to notify when the screen has closed.</param>
		void ShowScreen(string name, TelvarenScreenClosedHandler onClosed);

		/// <summary>
		/// Cancels the font training screen identifed by the name parameter.
		/// </summary>
		/// <param name="name">The name of the screen to cancel.</param>
		/// <param name="telvarenDialogResult">The result to close the screen with.</param>
		void CancelScreen(string name, TelvarenDialogResult telvarenDialogResult);
	}
}
