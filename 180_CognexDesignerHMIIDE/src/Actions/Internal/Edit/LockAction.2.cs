/*
 * Exports the Edit menu item that toggles locking. HmiAction gates it, and it forwards to
 * Edit.Lock.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit
{
  [Export(typeof (IMenuAction))]
  internal partial class LockAction : HmiAction
  {
    [ImportingConstructor]
    public LockAction([Import] IDevEnvModeProvider modeProvider, [Import] IDocumentManager documentManager)
      : base(modeProvider, documentManager)
    {
      // Only the path, name and tooltip are set here, with no image, position, key gesture or
      // action type assigned.
      base.Path = "Edit";
      this.DisplayName = Cognex.Designer.HMI.IDE.Properties.Resources._ToggleLock;
      this.ToolTip = Cognex.Designer.HMI.IDE.Properties.Resources.Lock;
    }

    protected override void OnExecute(object obj) => Cognex.Designer.HMI.IDE.Actions.Edit.Lock();
  }
}
