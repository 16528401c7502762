/*
 * Defines the controller contract that a settings form calls for each field edit. Most fields get
 * a Changed handler plus a commit step (Commit, or Leave for the IP address); port and the two
 * addresses also get a KeyPress hook.
 */
using System.Windows.Forms;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public interface IMelsecSettingsController
	{
		Melsec Protocol { get; set; }

		SolmetorInSight InSight { get; set; }

		void OnControllerTypeChanged();

		void OnIPAddressChanged();

		void OnIPAddressLeave();

		void OnPortChanged();

		void OnPortCommit();

		/// <summary>
		/// KeyPressEventArgs lets the implementation set Handled to reject a typed character.
		/// </summary>
		void OnPortKeyPress(KeyPressEventArgs e);

		/// <summary>
		/// Timeout has Changed and Commit but no KeyPress hook.
		/// </summary>
		void OnTimeoutChanged();

		void OnTimeoutCommit();

		void OnSourceDeviceChanged();

		void OnSourceAddressChanged();

		void OnSourceAddressCommit();

		void OnSourceAddressKeyPress(KeyPressEventArgs e);

		void OnDestinationDeviceChanged();

		void OnDestinationAddressChanged();

		void OnDestinationAddressCommit();

		void OnDestinationAddressKeyPress(KeyPressEventArgs e);

	}
}
