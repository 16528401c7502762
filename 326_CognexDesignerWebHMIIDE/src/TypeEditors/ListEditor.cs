/*
 * Type editor for list values stored as TableData. The field shows the placeholder text "(List)",
 * and clicking expand opens ListEditorWindow on the current value.
 */
using Cognex.Designer.Database;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    [ExportTypeEditor("webhmi_listeditor")]
	class ListEditor : AdvancedTypeEditor
	{
		public ListEditor()
		{  
			base.Editor.ExpandClicked += new EventHandler(this.ListEditor_ExpandClicked);
		}

		protected override void SetControlProperties()
		{
			base.SetControlProperties();
			base.Editor.HostedContent = "(List)";
		}

		private void ListEditor_ExpandClicked(object sender, EventArgs e)
		{
			TableData tableData = (TableData)base.GetValue();
			ListEditorWindow listEditorWindow = new ListEditorWindow();
			listEditorWindow.Value = tableData;
			bool? flag = WindowManager.ShowCenteredDialog(listEditorWindow);
			bool? nullable = flag;
			// Only a true dialog result writes back a new TableData; false or null leaves the
			// editor's value unchanged.
			if (!((nullable.GetValueOrDefault() == true) & (nullable != null)))
			{
				return;
			}
			base.Editor.Value = new TableData(listEditorWindow.Value);
		}
	}
}
