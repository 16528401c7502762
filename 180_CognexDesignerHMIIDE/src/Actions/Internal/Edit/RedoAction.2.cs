/*
 * Exports the Edit menu item that redoes, registered through System.Composition and gated by
 * HmiAction. Its constructor sets the name, image, tooltip, Ctrl+Y shortcut and position, and
 * OnExecute calls Edit.Redo.
 */
using System;
using System.Windows;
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
  internal class RedoAction : HmiAction
  {
    [ImportingConstructor]
    public RedoAction([Import] IDevEnvModeProvider modeProvider, [Import] IDocumentManager documentManager)
      : base(modeProvider, documentManager)
    {
      this.DisplayName = Resources._Redo;
      this.Path = "Edit";
      this.ActionType = ActionType.MenuItem;
      this.Image = AssemblyResourceLoader.GetImage(new Uri("/Resources/Media/16x16/HMIRedo.png", UriKind.Relative));
      // 0.2 follows Undo's 0.1, and these are the lowest positions among these Edit actions.
      this.Position = 0.2;
      this.ToolTip = Resources.Redo;
      this.KeyGesture = new KeyGesture(Key.Y, ModifierKeys.Control);
    }

    /// <summary>
    /// The obj argument is not passed on to the shared routine.
    /// </summary>
    protected override void OnExecute(object obj) => Cognex.Designer.HMI.IDE.Actions.Edit.Redo();
  }
}
