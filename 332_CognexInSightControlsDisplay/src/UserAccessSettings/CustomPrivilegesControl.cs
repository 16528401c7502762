/*
 * Shows a sortable, filterable grid of custom privileges and serves as the view that
 * CustomPrivilegesController drives. The constructor creates the controller, configures the grid
 * and builds a four-column DataTable, and OnLoad binds that table and hides all but the text and
 * assigned-status columns. Settings must be set before BeginEdit, which has the controller fill
 * the table through the Privileges setter; EndEdit or Flush sends the table's privileges back
 * through the controller. Button clicks and selection changes go to the controller, which calls
 * back into this view to add, update or remove rows and to enable the Edit and Remove buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    internal partial class CustomPrivilegesControl : UserControl, IWizardControl, ICustomPrivilegesView, IHaveLayoutConstraints
    {
        private readonly CustomPrivilegesController mController;
        /// <summary>
        /// Holds the rows behind the grid. The grid binds to its DefaultView, which is sorted by
        /// Text and filtered by txtFilter, while the Privileges getter reads the unsorted,
        /// unfiltered Rows.
        /// </summary>
        private DataTable mDataTable;

        public CustomPrivilegesControl()
        {
            InitializeComponent();
            mController = new CustomPrivilegesController(this);
            InitializeGrid();
            InitializeDataTable();
        }

        public SolmetorInSightDisplay Display { get; set; }

        private void InitializeDataTable()
        {
            // Rows are added by position, so this column order must match ToItemArray: display
            // text, the assigned flag used for logic and colouring, its localized display string,
            // and the privilege object itself.
            mDataTable = new DataTable("CustomPrivileges");
            mDataTable.Columns.Add("Text", typeof(string));
            mDataTable.Columns.Add("IsAssigned", typeof(bool));
            mDataTable.Columns.Add("Assigned", typeof(string));
            mDataTable.Columns.Add("Privilege", typeof(Cognex.InSight.UserAccess.Internal.SolmetorPrivilege));

            // Keeps the grid alphabetical by Text whatever order rows are added in; the Rows
            // collection itself keeps insertion order.
            mDataTable.DefaultView.Sort = "Text ASC";
        }

        private void InitializeGrid()
        {
            gridPrivileges.AllowUserToAddRows = false;
            gridPrivileges.AllowUserToDeleteRows = false;
            gridPrivileges.AllowUserToOrderColumns = false;
            gridPrivileges.AllowUserToResizeColumns = false;
            gridPrivileges.AllowUserToResizeRows = false;
            // Generates one grid column per table column, and OnLoad then hides the IsAssigned and
            // Privilege columns.
            gridPrivileges.AutoGenerateColumns = true;
            gridPrivileges.AutoSize = false;
            gridPrivileges.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridPrivileges.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            gridPrivileges.BackgroundColor = Color.White;
            gridPrivileges.BorderStyle = BorderStyle.Fixed3D;
            gridPrivileges.CellBorderStyle = DataGridViewCellBorderStyle.None;
            gridPrivileges.ColumnHeadersVisible = false;
            // Multiple full-row selection lets Remove act on several privileges at once. Because
            // the grid is read-only, every change goes through the dialogs.
            gridPrivileges.MultiSelect = true;
            gridPrivileges.ReadOnly = true;
            gridPrivileges.RowHeadersVisible = false;
            gridPrivileges.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridPrivileges.StandardTab = true;

            gridPrivileges.CellFormatting += gridPrivileges_CellFormatting;
        }

        /// <summary>
        /// Builds a row in the table's column order. The Assigned string is derived from
        /// IsAssigned, so the two always agree when a row is created.
        /// </summary>
        private object[] ToItemArray(DisplayableCustomPrivilege privilege)
        {
            return new object[]
            {
                privilege.Text, 
                privilege.IsAssigned,
                privilege.IsAssigned
                    ? Resources.InSightDisplay.PrivilegeIsAssigned
                    : Resources.InSightDisplay.PrivilegeIsUnassigned,
                privilege.Privilege
            };
        }

        private DisplayableCustomPrivilege CreatePrivilege(DataRow row)
        {
            // Text is not read from the row; the DisplayableCustomPrivilege constructor rebuilds
            // it from the privilege.
            return new DisplayableCustomPrivilege(row["Privilege"] as Cognex.InSight.UserAccess.Internal.SolmetorPrivilege, (bool)row["IsAssigned"]);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal UserAccessSettings Settings
        {
            get { return mController.Settings; }
            set { mController.Settings = value; }
        }

        internal void Flush()
        {
            EndEdit();
        }

        public void BeginEdit()
        {
            // Replaces all rows through the Privileges setter.
            mController.Load();
        }

        public void EndEdit()
        {
            mController.Save();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLocal { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<DisplayableCustomPrivilege> Privileges
        {
            get
            {
                // The loop runs lazily each time the property is enumerated. It therefore sees
                // rows added since the last load, including rows hidden by the filter.
                foreach (DataRow row in mDataTable.Rows)
                {
                    yield return CreatePrivilege(row);
                }
            }
            set
            {
                // Clearing first means repeated loads never duplicate rows.
                mDataTable.Rows.Clear();
                foreach (DisplayableCustomPrivilege privilege in value)
                {
                    mDataTable.Rows.Add(ToItemArray(privilege));
                }
                // Recomputes the Edit and Remove states for the new contents even if the grid
                // raises no SelectionChanged.
                mController.SelectedPrivilegeChanged();
            }
        }

        public void AddPrivilege(DisplayableCustomPrivilege privilege)
        {
            mDataTable.Rows.Add(ToItemArray(privilege));
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionCount { get { return gridPrivileges.SelectedRows.Count; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditEnabled { get { return btnEdit.Enabled; } set { btnEdit.Enabled = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RemoveEnabled { get { return btnRemove.Enabled; } set { btnRemove.Enabled = value; } }

        public void RemoveSelectedPrivileges()
        {
            // ToArray takes a snapshot of the selection first, because deleting rows changes
            // SelectedRows while the loop is running.
            foreach (var r in gridPrivileges.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as DataRowView).ToArray())
            {
                r.Delete();
            }
        }

        public void UpdateSelected(DisplayableCustomPrivilege privilege)
        {
            // Uses CurrentRow. The controller enables Edit only when exactly one row is selected.
            // Only Text and Privilege are replaced, so IsAssigned and the Assigned string keep
            // their old values; EndEdit commits the change so the sorted view re-sorts the row.
            var row = gridPrivileges.CurrentRow.DataBoundItem as DataRowView;
            row["Text"] = privilege.Text;
            row["Privilege"] = privilege.Privilege;
            row.EndEdit();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<DisplayableCustomPrivilege> SelectedPrivileges
        {
            // Evaluated lazily on each enumeration, including every time SelectedPrivilegeChanged
            // runs.
            get { return gridPrivileges.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as DataRowView).Select(r => CreatePrivilege(r.Row)); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DialogResult ShowModalDialog(Form dialog)
        {
            // Returns the dialog's DialogResult property once OpenDialog returns, so Display must
            // be set before Add or Edit is used.
            Display.OpenDialog(dialog, true, true);
            return dialog.DialogResult;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            txtFilter.CueText = Resources.InSightDisplay.SearchPrompt;

            // Binding here auto-generates the columns, so the loop below can set their visibility
            // straight away.
            gridPrivileges.DataSource = mDataTable;

            foreach (DataGridViewColumn col in gridPrivileges.Columns)
            {
                col.Visible = string.Equals(col.DataPropertyName, "Text") || string.Equals(col.DataPropertyName, "Assigned");
            }

            // Fixes the Assigned column width to the wider of the two localized strings plus 8
            // pixels; for example, widths of 60 and 72 give 80. The Fill-mode Text column takes
            // the rest.
            var textwidth = Math.Max(TextRenderer.MeasureText(Resources.InSightDisplay.PrivilegeIsAssigned, Font).Width, TextRenderer.MeasureText(Resources.InSightDisplay.PrivilegeIsUnassigned, Font).Width);
            var col1 = gridPrivileges.Columns["Assigned"];
            col1.Width = textwidth + 8;
            col1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col1.Resizable = DataGridViewTriState.False;
        }

        private void gridPrivileges_SelectionChanged(object sender, EventArgs e)
        {
            mController.SelectedPrivilegeChanged();
        }

        private void gridPrivileges_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Skips the header row, which has index -1, and any index past the last row.
                var valid = -1 < e.RowIndex && e.RowIndex < gridPrivileges.RowCount;
                if (!valid)
                {
                    return;
                }
                var row = gridPrivileges.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (row == null)
                {
                    return;
                }
                // The as cast yields null for DBNull, so such rows keep their default colour.
                var isAssigned = row["IsAssigned"] as bool?;
                if (!isAssigned.HasValue)
                {
                    return;
                }
                // Applies to every cell in the row: purple for assigned privileges, goldenrod for
                // unassigned ones.
                e.CellStyle.ForeColor = isAssigned.Value ? Color.Purple : Color.Goldenrod;
            }
            catch (Exception)
            {
                
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // Matches Text that contains the typed value anywhere. Empty text gives '%%', which
            // matches every row; typing a'b gives Text LIKE '%a''b%'.
            mDataTable.DefaultView.RowFilter = string.Format("Text LIKE '%{0}%'", EscapeFilterValue(txtFilter.Text));
        }

        /// <summary>
        /// Wraps the expression wildcards * and % and the brackets in brackets so they match
        /// literally, and doubles single quotes so the value stays inside the quoted literal; for
        /// example, 50% becomes 50[%]. Null is treated as empty.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            var builder = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    builder.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    builder.Append("''");
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            mController.AddPrivilege();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            var row = gridPrivileges.CurrentRow.DataBoundItem as DataRowView;
            // Passes the stored privilege and its assigned flag, so the edit dialog starts from
            // the row's current data.
            mController.EditPrivilege(row["Privilege"] as Cognex.InSight.UserAccess.Internal.SolmetorPrivilege, (bool)row["IsAssigned"]);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            mController.RemovePrivileges();
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the hosting layout to size the buttons automatically.
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true,
            };
        }
    }
}
