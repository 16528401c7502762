/*
 * Shows a modal notification-settings dialog for a NotifyPlcBlock and writes the edited settings
 * back to the block only when the dialog is confirmed.
 */
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    /// <summary>
    /// The editor is exported as IObjectEditor so that the composition container can discover it.
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class NotifyPlcBlockEditor : ObjectEditor<NotifyPlcBlock>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(Cognex.Designer.Core.IApplicationComponent subject, string path = "")
        {
            NotifyPlcBlock block = subject as NotifyPlcBlock;

            NotificationSettingsWindow settingsWindow = default;
            settingsWindow = new NotificationSettingsWindow(block.NotificationSettings);

            // ShowCenteredDialog returns a nullable bool, and only a true result counts as
            // confirmation.
            var dialogResult = WindowManager.ShowCenteredDialog(settingsWindow);

            // A false or null result leaves the block's existing NotificationSettings unchanged.
            if (dialogResult != null && dialogResult.GetValueOrDefault() == true)
                block.NotificationSettings = settingsWindow.Settings;
        }
    }

}
