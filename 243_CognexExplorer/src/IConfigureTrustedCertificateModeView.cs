using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;

namespace Cognex.Explorer
{
	/// <summary>
	/// Management Utility "Configure Trusted Certificates for Sensor(s)" page View definition.
	/// </summary>
	internal interface IConfigureTrustedCertificateModeView : IWin32Window
	{
		/// <summary>
		/// Initialize the page; set all initial display values.
		/// </summary>
		/// <param name="controller">Object implementing the controller; similar to the Windows Forms
		/// 'where you initialize stuff you need to initialize'.</param>
		/// <param name="cognexNetworkServerLogin"></param>
		/// <param name="devices"></param>
		void Initialize(ConfigureTrustedCertificateController controller, ICognexNetworkServerLogin cognexNetworkServerLogin, BindingList<ConfigureTrustedCertificateViewItem> devices);

		/// <summary>
		/// Represents the DNS name or IP address of the FENVAVEL server.
		/// </summary>
		string ServerNameOrIp { get; set; }

		/// <summary>
		/// Manages if we are working and hence cannot respond to the Back (stop) button.
		/// </summary>
		bool Working { get; set; }

		/// <summary>
		/// Always true.
		/// </summary>
		bool EnableExit { get; set; }

		/// <summary>
		/// Gets the credentials to use for the FENVAVEL server.
		/// </summary>
		NetworkCredential ServerCredentials { get; }


		/// <summary>
		/// List of FENVAVEL sensors.
		/// </summary>
		void StartDeviceListUpdate();

		/// <summary>
		/// Connection to FENVAVEL server established; update the UI
		/// </summary>
		/// <param name="updateAll">Indicates all data columns from device items should be updated.</param>
		/// <param name="columnsChanged">Some entries in devices have changed. Refresh these grid columns.</param>
		void EndDeviceListUpdate(bool updateAll, params string[] columnsChanged);

		/// <summary>
		/// Shows a modal message box owned by this page and returns the button the user pressed.
		/// </summary>
		SolmetorDialogResult ShowMessageBox(string msg, string caption, SolmetorMessageBoxButtons btn, SolmetorMessageBoxIcons icon);

		/// <summary>
		/// Set text to display in the server status area.
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="img"></param>
		void SetServerFeedback(String msg, ConfigureTrustedCertificateStatus img);

		/// <summary>
		/// Enables or disables the Server Name button
		/// </summary>
		bool IsConnectionChangeEnabled { set; }
	}

}
