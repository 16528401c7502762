/*
 * Lets the user edit a NotifyPlcBlock's notification settings in a centered modal window. The
 * block's settings are replaced with the window's Settings only when the dialog returns true.
 */
using System.Composition;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
	[Export(typeof(IObjectEditor))]
	public class NotifyPlcBlockEditor : ObjectEditor<NotifyPlcBlock>
	{
		public override void Open(IApplicationComponent subject, string path = "")
		{
			var notifyPlcBlock = subject as NotifyPlcBlock;
			var notificationSettingsWindow = new NotificationSettingsWindow(notifyPlcBlock.NotificationSettings);
			var dialogResult = WindowManager.ShowCenteredDialog(notificationSettingsWindow);
			// A false or null result from cancelling or closing keeps the block's previous
			// settings.
			if (dialogResult != true) {
				return;
			}
			notifyPlcBlock.NotificationSettings = notificationSettingsWindow.Settings;
		}
	}
}
