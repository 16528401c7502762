/*
 * Edits a TableData value as a name/value list. The editor shows (List), and its expand button
 * opens ListEditorWindow on the current value.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Database;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    [ExportTypeEditor("webhmi_listeditor")]
    class ListEditor : AdvancedTypeEditor
    {
        public ListEditor()
        {
            Editor.ExpandClicked += Expand_Clicked;
        }
        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            Editor.HostedContent = "(List)";
        }

        private void Expand_Clicked(object sender, EventArgs e)
        {
            var dlg = new ListEditorWindow();
            // The current value must be a TableData or null, or the cast throws.
            dlg.Value = (TableData)GetValue();
            if (WindowManager.ShowCenteredDialog(dlg) == true)
            {
                // Only an accepted dialog changes the value, which is then wrapped in a new
                // TableData.
                Editor.Value = new TableData(dlg.Value);
            }
        }

    }
}
