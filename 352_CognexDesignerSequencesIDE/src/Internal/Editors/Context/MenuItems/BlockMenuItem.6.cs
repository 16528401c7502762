namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
 using System.Linq;
 using Cognex.Designer.Editor.Modes;
 using Cognex.Designer.IDE.Explorer;
 using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
 using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
 using Cognex.Designer.Sequences.Internal;

 /// <summary>
 /// The base class for block menu item
 /// </summary>
 internal abstract class BlockMenuItem : BaseMenuItem
 {
  /// <summary>
  /// Initializes a new instance of the <see cref="BlockMenuItem"/> class.
  /// </summary>
  /// <param name="modeProvider">The mode provider</param>
  protected BlockMenuItem(IDevEnvModeProvider modeProvider)
   : base(modeProvider)
  {
  }

  /// <summary>
  /// Returns whether the item should be shown
  /// </summary>
  /// <param name="selectedNodes">The nodes the action is executed on</param>
  /// <returns>True, if the item should be shown </returns>
  public override bool IsVisible(IBaseNode[] selectedNodes)
  {
   // The Any check is needed because All returns true on an empty array, which would show block
   // entries with nothing selected. A block view model counts only when its subject is an IBlock,
   // whereas links are matched by their subject alone.
   return selectedNodes.Any() && selectedNodes.All(n => (n is IBlockViewModel && n.Subject is IBlock) || n.Subject is SequenceLink);
  }
 }
}
