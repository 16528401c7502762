/*
 * Adds a delete entry to the sequence editor's context menu. It removes a selected link from the
 * component container that owns the link's destination.
 */
using System.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Templates;
using Cognex.Designer.Sequences.IDE.Internal.Modes;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    /// <summary>
    /// Context menu item to delete a selected link
    /// </summary>
    [Shared, ExportContextMenuEntry(typeof(Properties.Resources), "_Delete", OrderSet = 0d, CategorySet = "4New")]
    internal class DeleteLinkMenuItem : BlockMenuItem
    {

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="modeProvider">The mode provider</param>
        [ImportingConstructor, MethodImpl(MethodImplOptions.NoInlining)]
        public DeleteLinkMenuItem(IDevEnvModeProvider modeProvider) :
            base(modeProvider)
        {
        }
        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="selectedNodes">Selected nodes</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute(IBaseNode[] selectedNodes)
        {
            // If several link lines are selected, only the first is deleted; the rest are ignored.
            var colorLink = selectedNodes.OfType<LinkLineViewModel>().FirstOrDefault();
            SequenceLink link = colorLink?.ParentLink?.Model;
            // The owning container is found through the destination's parent. If the link, its
            // destination or that parent is missing, the chain yields null, the type test fails,
            // and nothing is removed.
            var block = link?.Destination?.Parent;
            if (block is ProjectComponentContainer container)
            {
                container.RemoveChild(colorLink?.ParentLink?.Model);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // This replaces the base rule. The entry is shown whenever at least one link line is
            // selected, even when block nodes or other nodes are selected with it.
            return selectedNodes.Any(n => n is LinkLineViewModel);
        }
    }
}
