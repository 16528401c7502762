/*
 * Registers a Performance toolbar entry on the Tools/Performance path at position 1.0, enabled
 * only in Local mode; executing it runs no code of its own.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Tools
{
  [Export(typeof(IMenuAction))]
  internal class PerformanceMenuAction : MenuActionBase
  {
    private readonly IDevEnvModeProvider modeProvider;

    [ImportingConstructor]
    public PerformanceMenuAction(IDevEnvModeProvider modeProvider)
    {
      this.modeProvider = modeProvider;
      this.Path = "Tools/Performance";
      this.DisplayName = Resources.Performance;
      this.ActionType = ActionType.ToolBar;
      this.Position = 1.0;
    }

    protected override bool CanExecute(object obj)
    {
      return modeProvider.Mode == DevEnvMode.Local;
    }

    /// <summary>
    /// Left empty, so choosing the entry has no effect apart from whatever the base class does.
    /// </summary>
    protected override void OnExecute(object obj)
    {
    }
  }
}
