/*
 * Opens a modal configuration dialog pre-filled with the database writer block's selected table,
 * and writes the dialog's selection back to the block only when the dialog is accepted and the
 * selection has changed. The class is exported through System.Composition as an IObjectEditor for
 * DataBaseWriterBlock.
 */
using System;
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal.Blocks;

using Cognex.Designer.IDE.Documents;
using Core = Cognex.Designer.Core;
using UIUtils = Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    internal class DatabaseWriterBlockObjectEditor : ObjectEditor<DataBaseWriterBlock>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(Core.IApplicationComponent subject, string path = "")
        {
            DatabaseWriterConfiguration databaseWriterConfiguration;
            string savedTableSelection;
            bool? result;
            string configTableSelection;

            databaseWriterConfiguration = new DatabaseWriterConfiguration();
            // The direct cast throws InvalidCastException if the subject is not a
            // DataBaseWriterBlock.
            savedTableSelection = ((DataBaseWriterBlock)subject).SelectedTable;
            databaseWriterConfiguration.SelectedTable = savedTableSelection;

            result = UIUtils.WindowManager.ShowCenteredDialog(databaseWriterConfiguration);
            // Both false and null, a dialog closed without a result, leave the block untouched.
            if (result != true)
            {
                return;
            }

            configTableSelection = (string)databaseWriterConfiguration.SelectedTable;
            // The static string.Equals accepts nulls and treats two nulls as equal, so an
            // unchanged selection skips the assignment.
            if (string.Equals(savedTableSelection, configTableSelection))
            {
                return;
            }

            ((DataBaseWriterBlock)subject).SelectedTable = configTableSelection;
        }
    }
}
