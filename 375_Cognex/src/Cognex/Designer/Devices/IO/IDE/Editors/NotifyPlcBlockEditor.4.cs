/*
 * Edits a PLC notification block's settings through a modal dialog that starts from the block's
 * current settings.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Windows;


namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    [Export(typeof(IObjectEditor))]
    public class NotifyPlcBlockEditor : ObjectEditor<NotifyPlcBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as NotifyPlcBlock;
            var settingsWindow = new NotificationSettingsWindow(block.NotificationSettings);
            var dialogResult = WindowManager.ShowCenteredDialog(settingsWindow);

            // The block takes the dialog's settings only on a true result. Any other result keeps
            // its previous settings.
            if (dialogResult == true)
            {
                block.NotificationSettings = settingsWindow.Settings;
            }
        }
    }
}
