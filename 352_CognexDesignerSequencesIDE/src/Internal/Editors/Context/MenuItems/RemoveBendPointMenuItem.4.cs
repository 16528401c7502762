/*
 * Adds a context-menu entry for the block editor that removes every selected bend point. Execute
 * picks the BendPointViewModel nodes out of the selection and calls RemoveBendPoint on each one,
 * skipping all other node kinds. The entry is visible whenever at least one selected node is a
 * bend point.
 */
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [System.Composition.Shared]
    [Cognex.Designer.IDE.Explorer.ContextMenu.ExportContextMenuEntry(
        typeof(Resources),
        designerFacility: null,
        resourceKey: "_RemoveBendPoint",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png",
        CategorySet = "3Standard",
        OrderSet = 10)
    ]
    internal class RemoveBendPointMenuItem : BlockMenuItem
    {
        /// <summary>
        /// The composition container supplies the mode provider, which is passed to BlockMenuItem.
        /// </summary>
        [System.Composition.ImportingConstructor]
        public RemoveBendPointMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// ToList materialises the filtered nodes first so that ForEach can run over them, and a
        /// selection with no bend points does nothing.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            //Select some or all bendpoints, remove them simultaneously
            selectedNodes.OfType<BendPointViewModel>().ToList().ForEach(p => p.RemoveBendPoint());
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // An empty selection yields false, so the entry is hidden.
            return selectedNodes.Any(n => n is BendPointViewModel);
        }
    }
}
