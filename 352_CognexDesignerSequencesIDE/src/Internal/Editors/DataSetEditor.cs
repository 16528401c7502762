/*
 * Edits DataSet values through a modal dialog opened by the editor's expand button. When the
 * dialog is confirmed, a new DataSet is built from the window's column names, column types and row
 * data, and it replaces the edited value. Focus then returns to the enclosing value editor,
 * whether or not the dialog was confirmed.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Imaging;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
    [ExportTypeEditor("dataset", new[] { typeof(DataSet) })]
    internal class DataSetEditor : AdvancedTypeEditor
    {
        public DataSetEditor()
        {
            this.Editor.ExpandClicked += 
                this.OnExpandClicked;
        }

        private void OnExpandClicked(object sender, EventArgs e)
        {
            // Init Win
            var win = new DataSetEditorWindow(Locator.Current.GetInstance<IDevEnvModeProvider>(null), this.Editor.Value as DataSet);
            // Looked up before the dialog opens so focus can be restored afterwards. It may be
            // null, which is why the final call is null-conditional.
            var valueEditor = this.Editor.FindAncestor<ValueEditor>();
            bool? result = WindowManager.ShowCenteredDialog(win);

            // The dialog result is nullable, so false or null leaves the current value untouched.
            if (result == true)
            {
                // Create DataSet
                var ds = new DataSet
                {
                    Schema = new DataSchema
                    {
                        Columns = new List<DataColumnDefinition>()
                    }
                };
                // Only the first name list sets the column count. ColumnTypes.First() needs at
                // least as many entries, and an empty ColumnNames makes First() throw.
                for (int i = 0; i < win.ColumnNames.First().Count; ++i)
                {
                    // The column type is stored as a name string produced by SystemTypeResolver,
                    // not as the Type itself.
                    DataColumnDefinition ci = new DataColumnDefinition {Name = win.ColumnNames.First()[i], DataType = SystemTypeResolver.TypeToName(win.ColumnTypes.First()[i])};
                    ds.Schema.Columns.Add(ci);
                }
                ds.Rows = new List<DataSetDataRow>();
                foreach (var row in win.Data)
                {
                    // Each row gets a fresh GUID string as its ID, so row IDs from the previous
                    // value are not kept.
                    ds.Rows.Add(new DataSetDataRow { ID = Guid.NewGuid().ToString(), Cells = row });
                }
                this.Editor.Value = ds;
            }

            valueEditor?.Focus();
        }

    }
}
