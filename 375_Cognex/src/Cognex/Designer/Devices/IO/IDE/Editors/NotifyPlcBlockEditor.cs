using Cognex.Designer.Core;
using Cognex.Designer.Core.Modes;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Modes;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
  /// <summary>CDE Editor for the NotifyPLC Block.</summary>
  [Export(typeof (IObjectEditor))]
  public class NotifyPlcBlockEditor : ObjectEditor<NotifyPlcBlock>
  {
    /// <summary>Initializes a new instance of the NotifyPlcBlockEditor class.</summary>
    /// <param name="modeProvider">The mode provider.</param>
    [ImportingConstructor]
    public NotifyPlcBlockEditor(IDevEnvModeProvider modeProvider)
      : base(modeProvider, false)
    {
    }

    /// <summary>Opens the given NotifyPLCBlock in this NotifyPlcBlockEditor.</summary>
    /// <param name="subject">The Notify PLC Block tag to be opened.</param>
    public override void Open(IApplicationComponent subject, string path = "")
    {
      NotifyPlcBlock notifyPlcBlock = subject as NotifyPlcBlock;
      // The dialog is opened with the block's current notification settings.
      NotificationSettingsWindow settingsWindow = new NotificationSettingsWindow(notifyPlcBlock.NotificationSettings);
      // A cancelled dialog, or one closed without a result, keeps the existing settings.
      if (!WindowManager.ShowCenteredDialog(settingsWindow).GetValueOrDefault())
        return;
      // The whole settings object is replaced with the one taken from the dialog.
      notifyPlcBlock.NotificationSettings = settingsWindow.Settings;
    }
  }
}
