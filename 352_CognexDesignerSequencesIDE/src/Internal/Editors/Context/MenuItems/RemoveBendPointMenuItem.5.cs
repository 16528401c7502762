/*
 * Adds a context menu command that removes every bend point among the selected nodes by asking
 * each BendPointViewModel to remove itself; other node kinds are ignored, and the entry shows
 * whenever at least one bend point is selected.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.IDE.Properties;
using System.Composition;
using System.Linq;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
   [ExportContextMenuEntry(typeof(Resources), nameof(Resources._RemoveBendPoint),
      IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png",
      OrderSet = 10, CategorySet = "3Standard")]
   [Shared]
   internal class RemoveBendPointMenuItem : BlockMenuItem
   {
      [ImportingConstructor]
      public RemoveBendPointMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
      {
      }


      public override void Execute(IBaseNode[] selectedNodes)
      {
         // ToList takes a snapshot of the matches first, so the removals do not run while the
         // source is still being enumerated.
         selectedNodes.OfType<BendPointViewModel>().ToList().ForEach(p => p.RemoveBendPoint());
      }


      public override bool IsVisible(IBaseNode[] selectedNodes)
      {
         return selectedNodes.Any(n => n is BendPointViewModel);
      }
   }
}
