/*
 * Context menu entry that deletes the bend points in the current selection. It is visible when at
 * least one selected node is a BendPointViewModel. Running it filters the selection down to bend
 * points and calls RemoveBendPoint on each, leaving other selected nodes untouched. The mode
 * provider is only handed on to BlockMenuItem.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System.Composition;
    using System.Linq;

    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
    using Cognex.Designer.Sequences.IDE.Properties;

    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;

    [Shared]
    [ExportContextMenuEntry(
        typeof(Resources),
        nameof(Resources._RemoveBendPoint),
        null,
        OrderSet = 10,
        CategorySet = "3Standard",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png")]
    internal class RemoveBendPointMenuItem : BlockMenuItem
    {
        /// <summary>
        /// The composition container supplies the IDevEnvModeProvider through this constructor.
        /// </summary>
        [ImportingConstructor]
        public RemoveBendPointMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // ToList turns the filtered sequence into a List so ForEach can be used; in a mixed
            // selection only the bend points are acted on.
            var bendPoints = selectedNodes.OfType<BendPointViewModel>().ToList();
            bendPoints.ForEach(p => p.RemoveBendPoint());
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // One bend point in a mixed selection is enough to show the entry; this class does not
            // override enablement, so that comes from BlockMenuItem.
            return selectedNodes.Any(n => n is BendPointViewModel);
        }
    }
}
