using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Explorer
{
	/// <summary>
	/// Interface for View objects.
	/// </summary>
	public interface IViewForm : IDisposable
	{
		/// <summary>
		/// Access to the sensor object.
		/// </summary>
		ISolmetorDevice Sensor { get; set; }


		/// <summary>
		/// Raised before switching devices
		/// </summary>
		event EventHandler BeforeSensorChanged;

		/// <summary>
		/// Raised after switching devices
		/// </summary>
		event EventHandler AfterSensorChanged;

		/// <summary>
		/// True if the ViewForm expects to stay open while the
		/// sensor is disconnected (like ezview), or false if it
		/// should be closed automatically (like Q or spreadsheet).
		/// </summary>
		bool RemainOpenWhileDisconnected { get; }

		/// <summary>
		/// True if CIM-related tcp connection establishment should be skipped
		/// when closing the view form.
		/// </summary>
		bool SkipClosingConfirmation { get; set; }

		/// <summary>
		/// Event raised when connection completes (for sync or async).
		/// </summary>
		event ConnectCompletedEventHandler ConnectCompleted;

		/// <summary>
		/// True if connected to the sensor.
		/// </summary>
		bool Connected { get; }

		///<summary>
		/// The configure this InSight for FENVAVEL (Cognex Data Service) context associated
		/// with the current cloud connection using this view.
		///</summary>
		bool ConfigureClassicForFenvavel { get; set; }

		/// <summary>
		/// Start connecting to the sensor.  The caller should subscribe to the connect 
		/// completed event to find out when this operation completes.
		/// </summary>
		/// <param name="userName">User name given by explorer user.</param>
		/// <param name="password">Password given by explorer user.</param>
		/// <param name="reconnect">true if reconnecting(not used).</param>
		void BeginConnect(string userName, string password, bool reconnect);


		/// <summary>
		/// Disconnect sensor
		/// </summary>
		void Disconnect();


		/// <summary>
		/// Something like spreadsheet can support cutting.
		/// </summary>
		event EventHandler CutEnabledChanged;

		/// <summary>
		/// True if something is selected that can be cut.
		/// </summary>
		bool CutEnabled { get; set; }

		/// <summary>
		/// Something like spreadsheet can support cutting.
		/// </summary>
		void Cut();


		/// <summary>
		/// ViewForm can support copying.
		/// </summary>
		event EventHandler CopyEnabledChanged;

		/// <summary>
		/// True if copying is possible.
		/// </summary>
		bool CopyEnabled { get; set; }

		/// <summary>
		/// ViewForm can support copying.
		/// </summary>
		void Copy();


		/// <summary>
		/// ViewForm can support pasting.
		/// </summary>
		event EventHandler PasteEnabledChanged;

		/// <summary>
		/// True if pasting is possible.
		/// </summary>
		bool PasteEnabled { get; set; }

		/// <summary>
		/// ViewForm can support pasting.
		/// </summary>
		void Paste();


		/// <summary>
		/// Supports deleting.
		/// </summary>
		event EventHandler DeleteEnabledChanged;

		/// <summary>
		/// True is possible to delete.
		/// </summary>
		bool DeleteEnabled { get; set; }

		/// <summary>
		/// Deleting.
		/// </summary>
		void Delete();

		/// <summary>
		/// ViewForm prompt user to save and then save.
		/// </summary>
		/// <param name="saveMessage">Message to be displayed in dialog to ask user to save.</param>
		/// <param name="saveCaption">Caption to be displayed in dialog to ask user to save.</param>
		/// <param name="ownerForm">owner Form</param>
		/// <param name="cancel">Set to true if canceled</param>
		void PromptAndSave(string saveMessage, string saveCaption, Form ownerForm, out bool cancel);


		/// <summary>
		/// ViewForm can return a control to be used as a "property sheet" for the view
		/// </summary>
		Control ContextPane { get; }

		/// <summary>
		/// Shows or Hides a shortcut key associated with a view.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="show"></param>
		void ShowShortcut(Shortcut key, bool show);


		/// <summary>
		/// Notify listener that the list of files changed
		/// </summary>
		event EventHandler FileListChanged;

		/// <summary>
		/// Notify the view that clipboard contents have changed.
		/// </summary>
		void OnClipboardChanged();

		/// <summary>
		/// Save view-specific settings.
		/// </summary>
		/// <param name="settings">Hashtable that the view should write settings into.</param>
		void SaveSettings(Hashtable settings);

		/// <summary>
		/// The value of the forms's NormalLocation property.
		/// </summary>
		Point NormalLocation { get; }

		/// <summary>
		/// The value of the form's NormalSize property.
		/// </summary>
		Size NormalSize { get; }

		/// <summary>
		/// Return the value of the form's LargeIcons property.
		/// </summary>
		bool LargeIcons { get; set; }

		/// <summary>
		/// Return the value of the form's LargeTreeIcons property.
		/// </summary>
		bool LargeTreeIcons { get; set; }

		/// <summary>
		/// Value of port for ftpClient.
		/// </summary>
		int FtpPort { get; set; }
	}
}
