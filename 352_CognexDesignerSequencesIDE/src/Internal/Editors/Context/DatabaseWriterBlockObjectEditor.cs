/*
 * Edits a DataBaseWriterBlock through a DatabaseWriterConfiguration dialog. The block's selected
 * table and async flag are copied into the dialog, and they are copied back only when the dialog
 * returns true.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    class DatabaseWriterBlockObjectEditor : ObjectEditor<DataBaseWriterBlock>
    {
        [ImportingConstructor]
        public DatabaseWriterBlockObjectEditor(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
        {

        }
        public override void Open(Core.IApplicationComponent subject, string path = "")
        {
            // A direct cast, so a subject of any other type throws InvalidCastException instead of
            // being skipped.
            var block = (DataBaseWriterBlock)subject;
            var cfg = new DatabaseWriterConfiguration();
            
            cfg.SelectedTable = block.SelectedTable;
            cfg.IsWriteAsync = block.IsAsync;
            // Comparing with true treats both false and a null result as cancel, so the block
            // keeps its old values.
            if (WindowManager.ShowCenteredDialog(cfg) == true)
            {
                block.SelectedTable = cfg.SelectedTable;
                block.IsAsync = cfg.IsWriteAsync;
            }
        }
    }
}
