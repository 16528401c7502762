/*
 * Adds a Rename entry to the context menu of a selected node, which opens a rename popup anchored
 * to the node's element in the current sequence editor. The entry is enabled only while the
 * environment is in Edit mode. Its visibility comes from a chain of subject checks: non-blocks,
 * input/output blocks and tasks are hidden, and a sub task is hidden only when it is the subject
 * of the current document. Every other block is shown.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System.Composition;
    using System.Windows;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.IDE.Internal.Editors;
    using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

    
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Rename", "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png", CategorySet = "2New", OrderSet = 1)]
    class RenameBlockMenuItem : SingleSelectionMenuItem
    {
        protected override void ExecuteDefault(IBaseNode node)
        {
            SequenceEditor editor = BlockSelectionManager.CurrentEditor;
            // The node is cast directly, so a node that is not a block view model throws here; the
            // popup edits the view model's Model.
            IBlockViewModel model = (IBlockViewModel)node;

            RenamePopup renamePopup = RenamePopup.CreateNew(editor.GetElement(model), model.Model, null);

            renamePopup.IsOpen = true;
        }
        protected override bool GetIsEnabled(IBaseNode node)
        {
            return ModeProvider.Mode == Editor.Modes.DevEnvMode.Edit;
        }

        protected override bool GetIsVisible(IBaseNode node)
        {
            // Only blocks can be renamed
            if (!(node.Subject is IBlock))
                return false;

            // Don't rename InputOutputBlock
            if (((node.Subject) as SubTaskInOutBlock) != null)
                return false;

            if (node.Subject is Cognex.Designer.Sequences.Internal.Task)
                return false;

            var engine = ((node.Subject) as SubTask);
            if (engine == null)
                return true;

            // Do not rename the sub task shown in the current document
            IDocumentManager da = GetService<IDocumentManager>();
            var task = da.CurrentDocument.Subject;
            return !ReferenceEquals(task, engine);
        }
    }
}
