/*
 * Adds a menu entry, exported through MEF composition, that opens a tool window through the
 * injected document manager.
 */
namespace Cognex.Designer.Scripting.IDE.Actions
{
  using System.Composition;

  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.IDE.MainMenu;
  using Cognex.Designer.IDE.Properties;

  [Export(typeof(IMenuAction))]
  public class ShowScriptBrowserAction : MenuActionBase
  {
    private readonly IDocumentManager documentManager;

    [ImportingConstructor]
    public ShowScriptBrowserAction(IDocumentManager documentManager)
    {
      this.documentManager = documentManager;
      this.DisplayName = Resources.Scripts;
      this.ToolTip = Resources.Scripts;
      this.Path = "Project";
      this.Position = 1.1;
      this.ActionType = ActionType.Open;
    }

    protected override void OnExecute(object obj)
    {
      // The tool window is requested by this fixed identifier string rather than by type.
      this.documentManager.ShowToolWindow("FBC83C6E-780F-4BDC-B228-1510A2DD7FC2");
    }

    protected override bool CanExecute(object obj)
    {
      // The entry is always enabled, whatever the argument.
      return true;
    }
  }
}
