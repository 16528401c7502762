/*
 * Adds a Spacing entry to the HMI editor's context menu, shown only when several elements are
 * selected. The entry does nothing itself. Each of its four sub-items calls one static spacing
 * action, which takes no node argument. Each sub-item also carries a label resource, a help
 * reference and the shared mode provider.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Actions;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;


namespace Cognex.Designer.HMI.IDE.ContextMenu;
using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

[ExportContextMenuEntry(typeof(Resources), nameof(Resources.Spacing), null, OrderSet = 2.0,
  CategorySet = "4HMIEditor")]
internal class SpacingMenuItem : BaseMenuItem
{
  /// <summary>
  /// Kept so it can be handed to each sub-item; the base class also receives it.
  /// </summary>
  private readonly IDevEnvModeProvider _provider;

  [ImportingConstructor]
  public SpacingMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
  {
    this._provider = modeProvider;
  }

  /// <summary>
  /// Does nothing; only the sub-items from GetSubItems run actions.
  /// </summary>
  public override void Execute(params IBaseNode[] selectedNodes)
  {
  }

  public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
  {
    // A new list is built on each call, and each lambda ignores its node argument.
    return new List<IBaseNodeContextMenuEntry>()
    {
      ContextMenuHelper.CreateMenuItem(Resources.EqualHorizontalSpacing, HelpId.HMI.Commands.Spacing.HorizontalSpacingEqual.GetReferenceString(),
        node => Cognex.Designer.HMI.IDE.Actions.Spacing.HorizontalSpacingEqual(), this._provider),
      ContextMenuHelper.CreateMenuItem(Resources.EqualVerticalSpacing, HelpId.HMI.Commands.Spacing.VerticalSpacingEqual.GetReferenceString(),
        node => Cognex.Designer.HMI.IDE.Actions.Spacing.VerticalSpacingEqual(), this._provider),
      ContextMenuHelper.CreateMenuItem(Resources.RemoveHorizontalSpacing, HelpId.HMI.Commands.Spacing.RemoveHorizontalSpacing.GetReferenceString(),
        node => Cognex.Designer.HMI.IDE.Actions.Spacing.RemoveHorizontalSpacing(), this._provider),
      ContextMenuHelper.CreateMenuItem(Resources.RemoveVerticalSpacing, HelpId.HMI.Commands.Spacing.RemoveVerticalSpacing.GetReferenceString(),
        node => Cognex.Designer.HMI.IDE.Actions.Spacing.RemoveVerticalSpacing(), this._provider)
    };
  }

  public override bool IsVisible(params IBaseNode[] selectedNodes)
  {
    // Needs at least two nodes, all of them elements and none of them a Page. Two elements show
    // the entry; one element, or an element plus a page, hides it.
    return ((IEnumerable<IBaseNode>) selectedNodes).Count<IBaseNode>() > 1 &&
           ((IEnumerable<IBaseNode>) selectedNodes).All<IBaseNode>( p=> p.Subject is IElement && !(p.Subject is Page));
  }
}
