/*
 * Exports the Edit menu item that pastes, with Ctrl+V as its shortcut and HmiAction's Program-mode
 * and UIEditor gating. Running it calls Edit.Paste without a location.
 */
using System.Windows;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit
{
  [Export(typeof (IMenuAction))]
  internal partial class PasteAction : HmiAction
  {
    [ImportingConstructor]
    public PasteAction([Import] Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider, [Import] Cognex.Designer.IDE.Documents.IDocumentManager documentManager)
      : base(modeProvider, documentManager)
    {
      base.DisplayName = Cognex.Designer.HMI.IDE.Properties.Resources._Paste;
      base.ToolTip = Cognex.Designer.HMI.IDE.Properties.Resources.Paste;
      base.Position = 2.3;
      base.Path = "Edit";
      // This pack URI names the Cognex.Designer.HMI assembly, so the image is taken from that
      // assembly's resources.
      base.Image = Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new System.Uri("/Cognex.Designer.HMI;component/Resources/Images/paste_16.png", System.UriKind.Relative));
      base.KeyGesture = new System.Windows.Input.KeyGesture(System.Windows.Input.Key.V, System.Windows.Input.ModifierKeys.Control);
    }
    /// <summary>
    /// The cast gives the null argument the type Point?, so no paste position is passed.
    /// </summary>
    protected override void OnExecute(object obj) => Cognex.Designer.HMI.IDE.Actions.Edit.Paste((Point?)null);
  }
}
