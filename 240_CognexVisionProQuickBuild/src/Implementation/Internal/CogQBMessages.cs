/*
 * Wraps MessageBox.Show in six static helpers. The three CogQB methods use one localized caption
 * from the resource keys, while the other three take the caption from the caller. The OK variants
 * discard the result, and the OK/Cancel and Yes/No variants return the DialogResult the user
 * chose.
 */
using System;
using System.Windows.Forms;

using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal {
	internal class CogQBMessages {
		public static void CogQBShowOKMessage(string msg) {
			MessageBox.Show(msg, CogLocalizer.GetString(typeof(CogResourceKeys), "RkDisplayMessageJobManagerEdit"), MessageBoxButtons.OK);
		}
		public static DialogResult CogQBShowOKCancelMessage(string msg) {
			return MessageBox.Show(msg, CogLocalizer.GetString(typeof(CogResourceKeys), "RkDisplayMessageJobManagerEdit"), MessageBoxButtons.OKCancel);
		}
		public static DialogResult CogQBShowYesNoMessage(string msg) {
			return MessageBox.Show(msg, CogLocalizer.GetString(typeof(CogResourceKeys), "RkDisplayMessageJobManagerEdit"), MessageBoxButtons.YesNo);
		}
		public static void CogShowOKMessage(string msg, String title) {
			MessageBox.Show(msg, title, MessageBoxButtons.OK);
		}
		public static DialogResult CogShowOKCancelMessage(string msg, string title) {
			return MessageBox.Show(msg, title, MessageBoxButtons.OKCancel);
		}
		public static DialogResult CogShowYesNoMessage(string msg, string title) {
			return MessageBox.Show(msg, title, MessageBoxButtons.YesNo);
		}
	}
}
