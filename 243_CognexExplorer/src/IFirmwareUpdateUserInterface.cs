/*
 * Declares the user interface that a firmware update flow drives: message boxes, enable state,
 * label and button text, switching between the sensor selection and update screens, force-update
 * and no-restore options, the title, the close button and an error message.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Controls.Internal;

namespace Cognex.Explorer
{
	internal interface IFirmwareUpdateUserInterface
	{
		/// <summary>
		/// Buttons default to OK and the icon to None, so callers can pass only the text.
		/// </summary>
		SolmetorDialogResult ShowMessageBox(string msg, string caption, SolmetorMessageBoxButtons buttons = SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons icon = SolmetorMessageBoxIcons.None);
		void UpdateEnableState(bool enabled);

		void SetText(string labelText, string updateText, string cancelText);

		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Select", Justification = "This is interfacing with UI that uses these terms.")]
		void ShowSensorSelection();

		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Update", Justification = "This is interfacing with UI that uses these terms.")]
		void ShowSensorUpdate();

		bool ForceUpdate { get; }

		bool NoRestore { get; }

		void SetOptions(bool forceUpdate, bool disableRestore);

		void CancelEnable(bool enable);

		void SetFormTitle(string title);

		void SetFormCloseVisible(bool closeVisible);

		void SetErrorProvider(string message);
	}
}
