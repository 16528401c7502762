/*
 * Registers, through a System.Composition export as an IMenuAction, the Edit menu item that
 * copies. The constructor fixes its menu metadata, and OnExecute forwards to the shared Edit.Copy
 * routine. Whether it is enabled comes from HmiAction, which requires Program mode and a UIEditor
 * as the current document.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Windows.Input;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  [Export(typeof (IMenuAction))]
  internal class CopyAction : HmiAction
  {
    [ImportingConstructor]
    public CopyAction([Import] IDevEnvModeProvider modeProvider, [Import] IDocumentManager documentManager)
      : base(modeProvider, documentManager)
    {
      base.Path = "Edit";
      this.ActionType = ActionType.MenuItem;
      this.Image = AssemblyResourceLoader.GetImage(new Uri("/Resources/Media/16x16/HMICopy.png", UriKind.Relative));
      this.DisplayName = Resources._Copy;
      this.ToolTip = Resources.Copy;
      this.KeyGesture = new KeyGesture(Key.C, ModifierKeys.Control);
      // 2.2 falls between Cut's 2.1 and Paste's 2.3 among the Edit actions.
      this.Position = 2.2;
    }

    protected override void OnExecute(object obj) => Cognex.Designer.HMI.IDE.Actions.Edit.Copy();
  }
}
