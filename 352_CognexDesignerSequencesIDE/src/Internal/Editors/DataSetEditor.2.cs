/*
 * Shows a modal dialog for editing a DataSet value and, when it is confirmed, builds a new DataSet
 * from the dialog's column names, column types and rows, then assigns it to the editor. Focus then
 * returns to the enclosing ValueEditor.
 */
using Cognex.Designer.Core.Behavior;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
	
	[ExportTypeEditor("dataset", typeof(DataSet))]
	internal class DataSetEditor : AdvancedTypeEditor
	{
		
		private void OnExpandClicked(object sender, EventArgs args)
		{
			DataSetEditorWindow window = new DataSetEditorWindow(Locator.Current.GetInstance<global::Cognex.Designer.Editor.Modes.IDevEnvModeProvider>((string)null), base.Editor.Value as DataSet);
			// Looked up before the dialog opens, so focus can be restored whether it was confirmed
			// or cancelled.
			ValueEditor valueEditor = base.Editor.FindAncestor<ValueEditor>();
			bool? result = WindowManager.ShowCenteredDialog(window);
			// A false or null result leaves the current value unchanged.
			if (result == true)
			{
				DataSet dataSet = new DataSet
				{
					Schema = new DataSchema
					{
						Columns = new List<DataColumnDefinition>()
					},
					Rows = new List<DataSetDataRow>()
				};
				int columnIndex = 0;
				// The column count comes from the first names list, so the first types list must
				// have at least that many entries.
				while (columnIndex < window.ColumnNames.First<List<string>>().Count)
				{
					DataColumnDefinition column = new DataColumnDefinition
					{
						Name = window.ColumnNames.First<List<string>>()[columnIndex],
						DataType = SystemTypeResolver.TypeToName(window.ColumnTypes.First<List<Type>>()[columnIndex])
					};
					dataSet.Schema.Columns.Add(column);
					columnIndex++;
				}
				foreach (List<object> cells in window.Data)
				{
					List<DataSetDataRow> rows = dataSet.Rows;
					DataSetDataRow row = new DataSetDataRow();
					// Every row gets a fresh GUID string ID each time the dialog is confirmed.
					Guid id = Guid.NewGuid();
					row.ID = id.ToString();
					row.Cells = cells;
					rows.Add(row);
				}
				// The edited value is replaced with a new DataSet rather than modified in place.
				base.Editor.Value = dataSet;
			}
			if (valueEditor != null)
			{
				valueEditor.Focus();
			}
		}
	}
}
