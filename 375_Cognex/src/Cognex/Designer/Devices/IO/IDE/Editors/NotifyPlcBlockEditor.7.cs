/*
 * Edits a NotifyPlcBlock's notification settings in a centered modal window, and replaces the
 * block's settings with the window's Settings only when the dialog returns true.
 */
using System.Composition;
using System.Windows;
using System.Windows.Markup;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    using System.Runtime.CompilerServices;

    [Export(typeof(IObjectEditor))]
    public class NotifyPlcBlockEditor : ObjectEditor<NotifyPlcBlock>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(IApplicationComponent subject, string path = "") {
            var blockObject = subject as NotifyPlcBlock;
            NotificationSettingsWindow editor;
            // The window starts from the block's current settings.
            editor = new NotificationSettingsWindow(blockObject.NotificationSettings);
            bool? result = WindowManager.ShowCenteredDialog(editor);
            // Cancelling or closing the dialog gives false or null, so the block keeps its
            // existing NotificationSettings.
            if (result == true) {
                blockObject.NotificationSettings = editor.Settings;
            }
        }
    }
}
