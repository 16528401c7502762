/*
 * Opens a modal NotificationSettingsWindow for a NotifyPlcBlock, seeded with the block's current
 * settings. It writes the edited settings back to the block only when the dialog is confirmed.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    [Export(typeof(IObjectEditor))]
    public class NotifyPlcBlockEditor : ObjectEditor<NotifyPlcBlock>
    {
        [ImportingConstructor]
        public NotifyPlcBlockEditor(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
        {
        }

        public override void Open(IApplicationComponent subject, string path = "")
        {
            // The "as" cast yields null for a subject that is not a NotifyPlcBlock.
            var typedSubject = subject as NotifyPlcBlock;

            var settingsWindow = new NotificationSettingsWindow(typedSubject.NotificationSettings);
            // ShowCenteredDialog's result is compared with true, so both false and null count as
            // cancel, and in either case the block keeps its old settings.
            if (WindowManager.ShowCenteredDialog(settingsWindow) == true)
                typedSubject.NotificationSettings = (NotificationSettings)settingsWindow.Settings;
        }
    }
}
