using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Hosts the screens shown to the operator.
	/// </summary>
	public interface ITelvarenScreenContainer : ITelvarenServiceProvider
	{
		/// <summary>
		/// Gets the screen currently shown.
		/// </summary>
		ITelvarenScreen CurrentScreen { get; }

		/// <summary>
		/// Raised when CurrentScreen changes, for example when ShowScreen shows a new screen or the
		/// current one closes.
		/// </summary>
		event EventHandler CurrentScreenChanged;

		/// <summary>
		/// Shows the specified screen.
		/// </summary>
		/// <param name="screen">The screen to show.</param>
		/// <param name="onClosed">The handler to notify when the screen has closed.</param>
		void ShowScreen(ITelvarenScreen screen, TelvarenScreenClosedHandler onClosed = null);

		/// <summary>
		/// Gets/sets the status message.
		/// </summary>
		string StatusMessage { get; set; }
	}
}
