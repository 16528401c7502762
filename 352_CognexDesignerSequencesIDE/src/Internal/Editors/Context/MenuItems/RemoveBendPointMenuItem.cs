/*
 * Adds a context-menu command that removes bend points. It is shown whenever at least one selected
 * node is a bend point view model, and running it asks each selected bend point to remove itself.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
  [ExportContextMenuEntry(typeof(Properties.Resources), "_RemoveBendPoint", null, OrderSet = 10, CategorySet = "3Standard", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png")]
  [System.Composition.SharedAttribute]
  internal class RemoveBendPointMenuItem : BlockMenuItem
  {
    [System.Composition.ImportingConstructorAttribute]
    public RemoveBendPointMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    public override void Execute(Cognex.Designer.IDE.Explorer.IBaseNode[] selectedNodes)
    {
      // Nodes of any other type are filtered out, so a mixed selection removes only its bend
      // points. The filtered nodes are copied into a list, and RemoveBendPoint is then called on
      // each one in selection order.
      selectedNodes.OfType<BendPointViewModel>().ToList<BendPointViewModel>().ForEach((System.Action<BendPointViewModel>) (p => p.RemoveBendPoint()));
    }

    public override bool IsVisible(Cognex.Designer.IDE.Explorer.IBaseNode[] selectedNodes)
    {
      // The entry becomes visible as soon as one node matches. Execute does not need every node to
      // be a bend point.
      return selectedNodes.Any<Cognex.Designer.IDE.Explorer.IBaseNode>((System.Func<Cognex.Designer.IDE.Explorer.IBaseNode, bool>) (n => n is BendPointViewModel));
    }
  }
}
