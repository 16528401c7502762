/*
 * Exports the Edit menu item that cuts, as an IMenuAction that System.Composition builds with the
 * mode provider and document manager it hands to HmiAction. Running it calls the shared Edit.Cut
 * routine.
 */
using System;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  [Export(typeof (IMenuAction))]
  internal class CutAction : HmiAction
  {
    [ImportingConstructor]
    public CutAction([Import]IDevEnvModeProvider modeProvider, [Import]IDocumentManager documentManager)
      : base(modeProvider, documentManager)
    {
      this.Path = "Edit";
      this.ActionType = ActionType.MenuItem;
      // This is a relative image path with no assembly name, handed to AssemblyResourceLoader as
      // it stands.
      this.Image = AssemblyResourceLoader.GetImage(new Uri("/Resources/Media/16x16/HMICut.png", UriKind.Relative));
      this.DisplayName = Resources.Cu_t;
      this.ToolTip = Resources.Cut;
      this.KeyGesture = new KeyGesture(Key.X, ModifierKeys.Control);
      // 2.1 is the lowest of the Cut, Copy and Paste positions.
      this.Position = 2.1;
    }

    protected override void OnExecute(object obj) => Cognex.Designer.HMI.IDE.Actions.Edit.Cut();
  }
}
