/*
 * Extends the Ethernet settings view with the Add Sensors dialog's own members: reset, host name,
 * DHCP and flash toggles, a device list that callers fill and empty, a searching indicator,
 * message boxes and closing. The network fields and their error tooltips are inherited.
 */
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;

namespace Cognex.Explorer
{
	/// <summary>
	/// Add Sensors dialog View definition.
	/// </summary>
	internal interface IAddSensorsView : IEthernetSettingsView
	{
		bool ResetPasswordChecked { get; set; }

		bool ResetPasswordEnabled { get; set; }

		bool ResetChecked { get; set; }

		bool ResetEnabled { get; set; }

		bool HostNameEnabled { get; set; }

		bool DhcpEnabled { get; set; }

		bool FlashEnabled { get; set; }

		void AddDeviceToList(ITelvarenSystemInformation device);

		void RemoveDeviceFromList(ITelvarenSystemInformation device);

		void ClearDeviceList();

		Control Control { get; }

		SolmetorDialogResult ShowMessageBox(string message, SolmetorMessageBoxIcons icon, SolmetorMessageBoxButtons buttons);

		/// <summary>
		/// Write-only, so the OK button state cannot be read back through this interface.
		/// </summary>
		bool OKEnabled { set; }

		void Close();

		bool IndicateSearching { get; set; }

		Form ParentForm { get; }
	}
}
