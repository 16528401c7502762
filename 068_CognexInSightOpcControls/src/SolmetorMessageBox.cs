using System;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// The OPC tools' message box: shows the text with the framework's message box for the button set
	/// (OK, OK/Cancel, Yes/No, Yes/No/Cancel, Retry/Cancel, Abort/Retry/Ignore) and returns the button chosen.
	/// </summary>
	public static class SolmetorMessageBox
	{
		public static SolmetorDialogResult Show(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon)
		{
			MessageBoxButtons boxButtons;
			switch (buttons)
			{
				case SolmetorMessageBoxButtons.OKCancel: boxButtons = MessageBoxButtons.OKCancel; break;
				case SolmetorMessageBoxButtons.YesNo: boxButtons = MessageBoxButtons.YesNo; break;
				case SolmetorMessageBoxButtons.YesNoCancel: boxButtons = MessageBoxButtons.YesNoCancel; break;
				case SolmetorMessageBoxButtons.RetryCancel: boxButtons = MessageBoxButtons.RetryCancel; break;
				case SolmetorMessageBoxButtons.AbortRetryIgnore: boxButtons = MessageBoxButtons.AbortRetryIgnore; break;
				case SolmetorMessageBoxButtons.OK: boxButtons = MessageBoxButtons.OK; break;
				default: throw new ArgumentException("No message box shows the buttons " + buttons + ".", "buttons");
			}
			MessageBoxIcon boxIcon;
			switch (icon)
			{
				case SolmetorMessageBoxIcons.Asterisk: boxIcon = MessageBoxIcon.Asterisk; break;
				case SolmetorMessageBoxIcons.Error: boxIcon = MessageBoxIcon.Error; break;
				case SolmetorMessageBoxIcons.Exclamation: boxIcon = MessageBoxIcon.Exclamation; break;
				case SolmetorMessageBoxIcons.Hand: boxIcon = MessageBoxIcon.Hand; break;
				case SolmetorMessageBoxIcons.Information: boxIcon = MessageBoxIcon.Information; break;
				case SolmetorMessageBoxIcons.Question: boxIcon = MessageBoxIcon.Question; break;
				case SolmetorMessageBoxIcons.Stop: boxIcon = MessageBoxIcon.Stop; break;
				case SolmetorMessageBoxIcons.Warning: boxIcon = MessageBoxIcon.Warning; break;
				default: boxIcon = MessageBoxIcon.None; break;
			}
			switch (MessageBox.Show(text, caption, boxButtons, boxIcon))
			{
				case DialogResult.Yes: return SolmetorDialogResult.Yes;
				case DialogResult.No: return SolmetorDialogResult.No;
				case DialogResult.Cancel: return SolmetorDialogResult.Cancel;
				case DialogResult.Abort: return SolmetorDialogResult.Abort;
				case DialogResult.Retry: return SolmetorDialogResult.Retry;
				case DialogResult.Ignore: return SolmetorDialogResult.Ignore;
				default: return SolmetorDialogResult.OK;
			}
		}
	}
}
