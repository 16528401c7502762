namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
 using System.Composition;
 using System.Linq;
 using Cognex.Designer.Core.ObjectModel.Internal;
 using Cognex.Designer.Editor.Modes;
 using Cognex.Designer.IDE;
 using Cognex.Designer.IDE.Explorer;
 using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
 using Cognex.Designer.Sequences.Internal;
 using Properties;

 /// <summary>
 /// Deletes a link
 /// </summary>
 [ExportContextMenuEntry(typeof(Resources), "_Delete", OrderSet = 0, CategorySet = "4New")]
 [Shared]
 internal class DeleteLinkMenuItem : BlockMenuItem
 {
  /// <summary>
  /// The mode provider is passed straight to the base class, which uses it for the shared
  /// block-entry behaviour.
  /// </summary>
  [ImportingConstructor]
  public DeleteLinkMenuItem(IDevEnvModeProvider modeProvider)
   : base(modeProvider)
  {
  }

  /// <summary>
  /// Executes the action
  /// </summary>
  /// <param name="selectedNodes">The nodes the action is executed on</param>
  public override void Execute(IBaseNode[] selectedNodes)
  {
   // Only the first selected link line is deleted; other selected links are left in place. With no
   // link line selected, every step below yields null and nothing is removed.
   var node = selectedNodes.OfType<LinkLineViewModel>().FirstOrDefault();
   var link = node?.ParentLink;
   // The diagram is found through the destination block's parent, so a link without a destination,
   // or whose destination is not inside a ProjectComponentContainer, is not removed.
   var destination = (IBlock)link?.Model?.Destination;
   var diagram = destination?.Parent as ProjectComponentContainer;
   var model = node?.ParentLink?.Model;
   diagram?.RemoveChild(model);
  }

  /// <summary>
  /// Returns whether the item should be shown
  /// </summary>
  /// <param name="selectedNodes">The nodes the action is executed on</param>
  /// <returns>True, if the item should be shown </returns>
  public override bool IsVisible(IBaseNode[] selectedNodes)
  {
   // This replaces the base rule, so the entry shows whenever at least one link line is selected,
   // even if blocks or other nodes are selected with it.
   return selectedNodes.Any(n => n is LinkLineViewModel);
  }
 }
}
