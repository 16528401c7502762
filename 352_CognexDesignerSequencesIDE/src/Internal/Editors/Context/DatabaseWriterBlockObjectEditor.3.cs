/*
 * Edits a database writer block's selected table through a modal dialog, exported via MEF as the
 * IObjectEditor for that block type. Open seeds the dialog with the current table and writes a new
 * value back only on confirmation.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using UI.Utils;
    using Utils;

    #region using directives

    #endregion

    [Export(typeof(IObjectEditor))]
    internal class DatabaseWriterBlockObjectEditor : ObjectEditor<DataBaseWriterBlock>
    {
        #region Methods

        /// <summary>
        /// Opens the specified subject.
        /// </summary>
        public override void Open(Core.IApplicationComponent subject, string path = "")
        {
            var previousTable = ((DataBaseWriterBlock)subject).SelectedTable;
            var currentTable = previousTable;

            var dialog = new DatabaseWriterConfiguration { SelectedTable = previousTable };
            var result = WindowManager.ShowCenteredDialog(dialog);

            // A false or null result, such as a cancel or close, keeps currentTable equal to
            // previousTable.
            if (result == true)
            {
                currentTable = (string)dialog.SelectedTable;
            }

            // string.Equals compares ordinally and treats null as equal to null, so an unchanged
            // choice never writes the property.
            if (!string.Equals(previousTable, currentTable))
            {
                ((DataBaseWriterBlock)subject).SelectedTable = currentTable;
            }
        }

        #endregion
    }
}
