using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// A delegate that is called by <see cref="ITelvarenEditService"/> when
	/// the editor screen is closed.
	/// </summary>
	/// <param name="result">Indicates which button type was clicked
	/// to close the screen. If the operator cancelled the edit screen,
	/// <see cref="TelvarenDialogResult.None"/> will have been passed.</param>
	public delegate void TelvarenScreenClosedHandler(TelvarenDialogResult result); 

	/// <summary>
	/// A delegate that is called by a Control class that provides
	/// Train, Teach or other editing capabilities.
	/// </summary>
	/// <param name="bApproved">
	/// <see langword="true"/> to authorize the editing, <see langword="false"/>
	/// to revoke authorization.</param>
	public delegate void TelvarenAuthorizationDeterminedHandler(bool bApproved);

	/// <summary>
	/// A service provided by the standard main view's screen navigation controller
	/// to allow editing/teaching of data-bindable objects.
	/// </summary>
	public interface ITelvarenEditService
	{
		/// <summary>
		/// Determines whether a specific object can be edited.
		/// </summary>
		/// <param name="item">The object to query the ability to edit.</param>
		/// <returns><see langword="true"/> if the object can be edited,
		/// <see langword="false"/> if it cannot.</returns>
		bool CanEdit(object item);

		/// <summary>
		/// Begins editing of a specific object.
		/// </summary>
		/// <param name="item">The item to edit.</param>
		/// <param name="buttons">Identifies the buttons the edit screen should have.</param>
		/// <param name="title">The title string for the edit screen.</param>
		/// <param name="onClosed">A handler that is notified when the edit screen closes.</param>
		void BeginEdit(object item, TelvarenDialogResult buttons, string title, TelvarenScreenClosedHandler onClosed);

		/// <summary>
		/// Cancels editing of a specific object.
		/// </summary>
		/// <param name="item">The item to edit.</param>
		/// <param name="result">Identifies the button that was pressed to cancel the edit.</param>
		void CancelEdit(object item, TelvarenDialogResult result);
	}

	/// <summary>
	/// A service provided by the standard main view's screen navigation controller
	/// to allow editing/teaching of data-bindable objects with the ability to
	/// change the dialog buttons during editing.
	/// </summary>
	public interface ITelvarenEditServiceWithUpdatableButtons : ITelvarenEditService
	{
		/// <summary>
		/// Changes the buttons for an object currently being edited.
		/// <para>
		/// <b>Note:</b> The buttons specified in <see cref="ITelvarenEditService.BeginEdit"/>
		/// only indicate which buttons should be allowed to be turned on. By default,
		/// only the OK, Cancel and Help buttons are ever shown on a dialog.
		/// </para>
		/// </summary>
		/// <param name="item">The item that is currently under edit or undergoing editing.</param>
		/// <param name="buttons">Identifies the buttons the edit screen should display.</param>
		void SetEditorButtons(object item, TelvarenDialogResult buttons);
	}
}
