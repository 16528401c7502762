/*
 * Adds a Rename command for one selected block that opens a rename popup on the block's element in
 * the current editor. The item is enabled only in edit mode. It is shown for blocks other than
 * sub-task in/out blocks and tasks. A sub-task is shown unless it is the subject of the document
 * currently open, which is found through the injected document manager.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;
using System.Windows.Controls.Primitives;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_Rename", IconSet = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png", CategorySet = "2New", OrderSet = 1)]
    [Shared]
    class RenameBlockMenuItem : SingleSelectionMenuItem
    {
        /// <summary>
        /// Supplied through the importing constructor and read only when deciding whether a
        /// sub-task is shown.
        /// </summary>
        private IDocumentManager _documentManager;

        [ImportingConstructor]
        public RenameBlockMenuItem(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : 
            base(modeProvider)
        {
            _documentManager = documentManager;
        }

        protected override void ExecuteDefault(IBaseNode node)
        {
            // The view model is needed both to look up its element on the canvas and to reach the
            // model that gets renamed.
            var blockViewModel = (IBlockViewModel)node;

            Popup popup = RenamePopup.CreateNew(BlockSelectionManager.CurrentEditor.GetElement(blockViewModel), blockViewModel.Model, null);

            // The popup is displayed only when IsOpen is set.
            popup.IsOpen = true;
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            // Outside edit mode the item can still be visible but cannot be clicked.
            return this.ModeProvider.Mode == DevEnvMode.Edit;
        }

        protected override bool GetIsVisible(IBaseNode node)
        {
            if (!(node.Subject is IBlock))
            {
                return false;
            }

            // In/out blocks and tasks are blocks too, so they must be ruled out after the IBlock
            // test.
            if (node.Subject is SubTaskInOutBlock || node.Subject is Task)
            {
                return false;
            }

            if (node.Subject is SubTask)
            {
                // Compares the sub-task with the subject of the open editor, so a sub-task cannot
                // be renamed while its own editor is the current document.
                return ((DocumentEditor)_documentManager.CurrentDocument).Subject != node.Subject;
            }

            return true;
        }
    }
}
