/*
 * Defines two Delete context-menu entries: one for blocks, which calls Edit.Delete, and one for
 * link lines, which removes the selected link's model from its container. The block entry is
 * stricter than Copy or Cut, because a single SubTaskInOutBlock anywhere in the selection hides
 * it. The link entry ignores BlockMenuItem's visibility rule and appears whenever the selection
 * contains a LinkLineViewModel.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.IDE.Internal.Actions;
    using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using System.Composition;
    using System.Linq;

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Delete", OrderSet = 0.0, CategorySet = "3New", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png")]
    internal class DeleteBlockMenuItem : BlockMenuItem
    {
        [ImportingConstructor]
        public DeleteBlockMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {

        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            Edit.Delete();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Any, unlike the All used by Copy and Cut, hides the entry as soon as one selected
            // subject is a SubTaskInOutBlock. For an empty selection Any is false, so the base
            // rule decides.
            if (selectedNodes.Any(p => (p.Subject is SubTaskInOutBlock)))
                return false;
            return base.IsVisible(selectedNodes);
        }
    }

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Delete", OrderSet = 0.0, CategorySet = "4New")]
    internal class DeleteLinkMenuItem : BlockMenuItem
    {
        [ImportingConstructor]
        public DeleteLinkMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {

        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Only the first LinkLineViewModel in the selection is removed; any further selected
            // link lines are left in place.
            LinkLineViewModel linkline = selectedNodes.OfType<LinkLineViewModel>().FirstOrDefault();
            if(linkline != null)
            {
                // The link model is removed from the parent of its destination, taken as a
                // ProjectComponentContainer. If the parent link, its model, the destination or a
                // container-typed parent is missing, the null-conditional chain turns this into a
                // no-op.
                SequenceLinkViewModel parentLink = linkline.ParentLink;
                (parentLink?.Model?.Destination?.Parent as ProjectComponentContainer)?.RemoveChild(linkline?.ParentLink?.Model);
            }
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Visibility does not consult base.IsVisible, so only the presence of a link line in
            // the selection matters.
            return selectedNodes.Any(n => n is LinkLineViewModel);
        }
    }
}
