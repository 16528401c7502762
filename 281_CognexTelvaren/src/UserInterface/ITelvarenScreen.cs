using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Represents a screen shown in a <see cref="ITelvarenScreenContainer"/>.
	/// </summary>
	public interface ITelvarenScreen : ITelvarenServiceProvider, IDisposable
	{
		/// <summary>
		/// Gets/sets the container that shows this screen.
		/// </summary>
		ITelvarenScreenContainer ScreenContainer { get; set; }

		/// <summary>
		/// Closes the screen with the specified result.
		/// </summary>
		/// <param name="dialogResult">The result of the screen.</param>
		void Close(TelvarenDialogResult dialogResult);

		/// <summary>
		/// Raised when the screen is disposed; IsDisposed reports the same state.
		/// </summary>
		event EventHandler Disposed;

		/// <summary>
		/// Indicates whether the screen has been disposed.
		/// </summary>
		bool IsDisposed { get; }

		/// <summary>
		/// Raised once the screen has closed; DialogResult then holds the result passed to Close.
		/// </summary>
		event EventHandler Closed;

		/// <summary>
		/// Gets/sets whether the screen is closed.
		/// </summary>
		bool IsClosed { get; set; }

		/// <summary>
		/// Raised to ask the screen to close; the screen closes itself by calling Close with a
		/// result.
		/// </summary>
		event EventHandler CloseRequest;

		/// <summary>
		/// Gets the result with which the screen was closed.
		/// </summary>
		TelvarenDialogResult DialogResult { get; }

		/// <summary>
		/// Gets/sets whether the screen accepts user input.
		/// </summary>
		bool AllowUserInput { get; set; }

		/// <summary>
		/// Indicates whether the screen is shown with a quick transition.
		/// </summary>
		bool QuickTransition { get; }
	}
}
