/*
 * Edits a NotifyPlcBlock's notification settings through a modal window seeded with the current
 * settings. The block receives the window's Settings only when the dialog returns true, so
 * cancelling keeps the previous settings.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    [Export(typeof(IObjectEditor))]
    public class NotifyPlcBlockEditor : ObjectEditor<NotifyPlcBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as NotifyPlcBlock;

            var dialog = new NotificationSettingsWindow(block.NotificationSettings);
            bool? isOk = WindowManager.ShowCenteredDialog(dialog);

            if (isOk == true)
            {
                block.NotificationSettings = dialog.Settings;
            }
        }
    }
}
