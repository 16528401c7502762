/*
 * Opens a notification-settings dialog filled with the PLC block's current settings. The block's
 * settings are replaced with the dialog's settings only when the user confirms.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
	[Export(typeof(IObjectEditor))]
	public class NotifyPlcBlockEditor : ObjectEditor<NotifyPlcBlock>
	{
		public override void Open(IApplicationComponent subject, string path = "")
		{
			NotifyPlcBlock notifyPlcBlock = subject as NotifyPlcBlock;
			NotificationSettingsWindow notificationSettingsWindow = new NotificationSettingsWindow(notifyPlcBlock.NotificationSettings);
			bool? flag = WindowManager.ShowCenteredDialog(notificationSettingsWindow);
			// A false or null dialog result keeps the block's existing notification settings.
			if (flag == true)
			{
				notifyPlcBlock.NotificationSettings = notificationSettingsWindow.Settings;
			}
		}
	}
}
