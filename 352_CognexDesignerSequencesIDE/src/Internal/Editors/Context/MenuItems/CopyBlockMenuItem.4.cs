/*
 * Adds a Copy command to the block context menu that calls the edit action and does not pass it
 * the selected nodes. The item is hidden when every selected subject is a sub-task in/out block;
 * otherwise the base check decides.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_Copy", IconSet = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png", CategorySet = "4", OrderSet = 1)]
    [Shared]
    class CopyBlockMenuItem : BlockMenuItem
    {
        [ImportingConstructor]
        public CopyBlockMenuItem(IDevEnvModeProvider modeProvider) :
            base(modeProvider)
        {
        }
        
        public override void Execute(IBaseNode[] selectedNodes)
        {
            Edit.Copy();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All is true on an empty array, so an empty selection hides the item, while one
            // in/out block together with an ordinary block passes.
            return
                !selectedNodes.All(p => p.Subject is SubTaskInOutBlock)
                && base.IsVisible(selectedNodes);
        }
    }
}
