/*
 * Defines the Copy and Cut context-menu entries for blocks, which call Edit.Copy or Edit.Cut
 * without using the nodes passed to Execute. Each entry is hidden when every selected node's
 * subject is a SubTaskInOutBlock, and otherwise follows BlockMenuItem's visibility rule. The two
 * entries differ only in the order these two checks run.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.IDE.Internal.Actions;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using System.Composition;
    using System.Linq;

    [ExportContextMenuEntry(typeof(Resources), "_Copy", OrderSet =1.0, CategorySet ="4", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png")]
    [Shared]
    internal class CopyBlockMenuItem : BlockMenuItem
    {
        [ImportingConstructor]
        public CopyBlockMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {

        }

        /// <summary>
        /// The selection argument is ignored; what gets copied is up to Edit.Copy.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
             Edit.Copy();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All is true for an empty array, so an empty selection hides Copy. A mixed selection,
            // such as one SubTaskInOutBlock and one other block, leaves the decision to the base
            // check.
            if (selectedNodes.All(n => n.Subject is SubTaskInOutBlock))
            {
                return false;
            }
            return base.IsVisible(selectedNodes);
        }
    }

    [ExportContextMenuEntry(typeof(Resources), "_Cut", OrderSet = 0.0, CategorySet = "4", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/14-scissors_16xLG.png")]
    [Shared]
    internal class CutBlockMenuItem : BlockMenuItem
    {
        [ImportingConstructor]
        public CutBlockMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {

        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            Edit.Cut();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Here the base check runs first, so the SubTaskInOutBlock test is reached only when
            // the base would show the entry; the combined result is the same as Copy's.
            if (!base.IsVisible(selectedNodes))
            {
                return false;
            }
            return !selectedNodes.All(p => p.Subject is SubTaskInOutBlock);
        }
    }
}
