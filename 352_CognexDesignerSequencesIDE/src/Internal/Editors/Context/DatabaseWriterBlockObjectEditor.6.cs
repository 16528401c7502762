/*
 * Edits a database writer block's selected table through a modal configuration dialog. The window
 * starts with the block's current table, and the block is written back only when the dialog is
 * confirmed and the selection has changed.
 */
using System;
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    internal class DatabaseWriterBlockObjectEditor : ObjectEditor<DataBaseWriterBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var configurationWindow = new DatabaseWriterConfiguration();
            
            var originalTableName = ((DataBaseWriterBlock)subject).SelectedTable;
            configurationWindow.SelectedTable = originalTableName;

            var result = WindowManager.ShowCenteredDialog(configurationWindow);

            if (result == true)
            {
                // String.Equals compares the text by value and treats two nulls as equal, so
                // leaving the selection as it was never assigns the property.
                if (!String.Equals(originalTableName, configurationWindow.SelectedTable))
                {
                    ((DataBaseWriterBlock)subject).SelectedTable = configurationWindow.SelectedTable;
                }
            }
        }
    }
}
