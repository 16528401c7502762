using Cognex.InSight.Controls.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace Cognex.Explorer
{
	/// <summary>
	/// Management Utility "Configure Cognex Directory" page View definition.
	/// </summary>
	internal interface IConfigureCognexDirectoryModeView
	{
		/// <summary>
		/// Initialize the page; set all initial display values.
		/// </summary>
		/// <param name="controller">Object implementing the controller; similar to the Windows Forms
		/// 'where you initialize stuff you need to initialize'.</param>
		/// <param name="serverName"></param>
		/// <param name="defaultCredentials"></param>
		/// <param name="fenvavelItems"></param>
		/// <param name="classicItems"></param>
		/// <param name="cleanUpItems"></param>
		void Initialize(ConfigureCognexDirectoryModeController controller, string serverName, NetworkCredential defaultCredentials,
					BindingList<ConfigureCognexDirectoryModeController.DeviceFenvavelDisplayItem> fenvavelItems,
					BindingList<ConfigureCognexDirectoryModeController.DeviceClassicDisplayItem> classicItems,
					BindingList<ConfigureCognexDirectoryModeController.DeviceFenvavelServerDisplayItem> cleanUpItems);

		/// <summary>
		/// Indicates if user wants to reset the devices local admin password.
		/// </summary>
		bool ResetAdminPassword { get; }

		/// <summary>
		/// Enables or disables the Cancel button on the reset admin password dialog.
		/// </summary>
		bool ResetAdminPasswordCancelVisible { set; }

		/// <summary>
		/// Enables or disables the Open Management Utility button
		/// </summary>
		bool OpenManagementUtilEnabled { set; }

		/// <summary>
		/// Indicates if user wants to switch to the FENVAVEL Emulator.
		/// </summary>
		bool SwitchEmulatorToFenvavel { get; }

		/// <summary>
		/// Indicates if the user wants to save the credentials in a local file for later use.
		/// </summary>
		bool RememberFENVAVELCredentials { get; set; }

		/// <summary>
		/// If true, the checkbox which causes management utility to remove the sensor from the FENVAVEL server is checked
		/// </summary>
		bool RemoveFromServer { get; set; }

		/// <summary>
		/// Indicates if the user wants to go back to the Classic Emulator.
		/// </summary>
		bool SwitchEmulatorToClassic { get; }

		/// <summary>
		/// The current mode to display.
		/// </summary>
		ConfigureCognexDirectoryModeController.Mode Mode { get; }

		/// <summary>
		/// Indicates if the device credentials were reset on this visit.
		/// </summary>
		bool AdminPasswordReset { get; }

		/// <summary>
		/// Represents the DNS name or IP address of the FENVAVEL server.
		/// </summary>
		string ServerNameOrIp { get; set; }

		/// <summary>
		/// Enables or disables the Remove button (classic emulator is stopping).
		/// </summary>
		bool ClassicEmulatorDeviceRemoveEnabled { set; }

		/// <summary>
		/// Enables or disables the Apply button.
		/// </summary>
		bool EnableApply { set; }
		/// <summary>
		/// Manages if we are working and hence cannot respond to the Back (stop) button.
		/// </summary>
		bool Working { set; }

		/// <summary>
		/// Always true.
		/// </summary>
		bool EnableExit { set; }


		/// <summary>
		/// Shows or clears the busy state while a long step runs; true while waiting, false once it
		/// ends.
		/// </summary>
		void Waiting(bool wait);

		/// <summary>
		/// List of FENVAVEL sensors.
		/// </summary>
		void StartFenvavelDeviceListUpdate();

		/// <summary>
		/// List of Classic sensors
		/// </summary>
		void StartClassicDeviceListUpdate();

		/// <summary>
		/// List of sensors found on FENVAVEL server.
		/// </summary>
		void StartServerDeviceListUpdate();

		/// <summary>
		/// Gets the credentials to use for the FENVAVEL server.
		/// </summary>
		NetworkCredential FenvavelServerCredentials { get; }
		/// <summary>
		/// Window to parent dialogs on, so message boxes from this page stay owned by it.
		/// </summary>
		System.Windows.Forms.IWin32Window View { get; }

		/// <summary>
		/// Gets the credentials to use for the FENVAVEL camera.
		/// </summary>
		NetworkCredential FenvavelCameraCredentials { get; }

		/// <summary>
		/// Gets the credentials to use for the classic device.
		/// </summary>
		NetworkCredential ClassicCredentials { get; }

		/// <summary>
		/// Gets and sets the credentials to use for the FENVAVEL server but the clean up emulator, not the normal.  See emulator names...
		/// </summary>
		NetworkCredential FenvavelCleanUpServerCredentials { get; set; }

		/// <summary>
		/// Connection to FENVAVEL server established; update the UI
		/// </summary>
		/// <param name="updateAll"></param>
		/// <param name="colChanged"></param>
		void EndFenvavelDeviceListUpdate(Boolean updateAll, IEnumerable<string> colChanged = null);

		/// <summary>
		/// Gets and sets the ID of the FENVAVEL server under clean up.
		/// </summary>
		string FenvavelCleanUpServerId { get; set; }


		/// <summary>
		/// OK, we have a list of sensors from FENVAVEL server, update the UI thereby.
		/// </summary>
		/// <param name="updateAll"></param>
		/// <param name="colChanged"></param>
		void EndClassicDeviceListUpdate(Boolean updateAll, IEnumerable<string> colChanged = null);

		/// <summary>
		/// OK, We have the sensors from FenvavelData for the FENVAVEL server, update UI.
		/// </summary>
		/// <param name="updateAll"></param>
		/// <param name="colChanged"></param>
		void EndServerDeviceListUpdate(Boolean updateAll, IEnumerable<string> colChanged = null);

		/// <summary>
		/// Sets the log item for the server clean up mode.
		/// </summary>
		/// <param name="status"></param>
		/// <param name="img"></param>
		void SetCleanUpServerStatus(String status, ConfigureCognexDirectoryModeController.StatusImage img);

		/// <summary>
		/// Shows a modal message box owned by this page and returns which button the user pressed.
		/// </summary>
		SolmetorDialogResult ShowMessageBox(string msg, string caption, SolmetorMessageBoxButtons btn, SolmetorMessageBoxIcons icon);

		/// <summary>
		/// Set text to display in the server status area.
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="img"></param>
		void SetServerFeedback(String msg, ConfigureCognexDirectoryModeController.StatusImage img);

		/// <summary>
		/// Sets the warning message to display when FENVAVEL emulator switch is unavailable.
		/// </summary>
		/// <param name="msg"></param>
		void SetFenvavelEmulatorSwitchWarning(String msg);

		/// <summary>
		/// Sets the warning message to display when Classic emulator switch is unavailable.
		/// </summary>
		/// <param name="msg"></param>
		void SetClassicEmulatorSwitchWarning(String msg);
	}

}
