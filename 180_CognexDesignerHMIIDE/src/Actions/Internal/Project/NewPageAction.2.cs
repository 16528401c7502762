/*
 * Exports the File menu item that creates a new page and runs Edit.NewPage. It derives from
 * MenuActionBase rather than HmiAction, so it needs only Program mode and no UIEditor document.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Project
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  [Export(typeof (IMenuAction))]
  internal class NewPageAction : MenuActionBase
  {
    private readonly IDevEnvModeProvider _modeProvider;

    /// <summary>
    /// Under System.Composition, the importing constructor's parameter is imported without an
    /// explicit Import attribute.
    /// </summary>
    [ImportingConstructor]
    public NewPageAction(IDevEnvModeProvider modeProvider)
    {
      this._modeProvider = modeProvider;
      this.DisplayName = Resources.NewPage;
      this.Path = "File";
      this.ActionType = ActionType.MenuItem;
      this.Image = AssemblyResourceLoader.GetImage("/Resources/Media/16x16/HMINew.png", 16);
      this.Position = 0.0;
    }

    protected override bool CanExecute(object obj) => this._modeProvider.Mode == DevEnvMode.Program;

    protected override void OnExecute(object obj) => Cognex.Designer.HMI.IDE.Actions.Edit.NewPage("");
  }
}
