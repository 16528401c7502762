/*
 * Exports the Edit menu item that deletes. It shares HmiAction's gating on Program mode and a
 * UIEditor document, and forwards execution to Edit.Delete.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  [Export(typeof (IMenuAction))]
  internal class DeleteAction : HmiAction
  {

    [ImportingConstructor,]
    public DeleteAction([Import] IDevEnvModeProvider modeProvider, [Import] IDocumentManager documentManager)
      : base(modeProvider, documentManager)
    {
      base.Path = "Edit";
      // This image URI uses the WPF pack form that names an assembly before ;component, unlike the
      // Cut and Copy paths.
      this.Image = AssemblyResourceLoader.GetImage(new Uri("/HMIIDE;component/Resources/Media/16x16/HMIDelete.png", UriKind.Relative));
      this.DisplayName = Resources._Delete;
      this.ToolTip = Resources.Delete;
      // No ActionType or KeyGesture is assigned here, unlike Cut and Copy.
      this.Position = 1.0;
    }

    protected override void OnExecute(object obj) => Cognex.Designer.HMI.IDE.Actions.Edit.Delete();
  }
}
