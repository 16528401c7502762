/*
 * Shows a dialog grid of the tools in a VisionPro tool group, each with a "Log Statistics" and a
 * "Critical Failure" checkbox, and keeps one settings entry per grid row. setToolGroup flattens
 * the group into a new settings list, copies flags from the caller's previous settings by matching
 * group and tool name, and then redraws the grid. Checkbox clicks write into the list by row
 * index, so the list order and the grid row order must stay the same. The two filtered properties
 * return fresh copies of only the flagged entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.OmniView.LogSelector
{
    /// <summary>
    /// Represents the UI in which the user selects whether statistics are included in the diagnostics reporting
    /// package.
    /// </summary>
    [Serializable]
    public class StatisticsLoggingSelector : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by setToolGroup, updateData, the click handler and the properties; entry i is
        /// shown as grid row i.
        /// </summary>
        List<Cognex.OmniBuild.ToolPropertySettings> listOfToolPropertySettings;
        DataGrid dataGridStatisticsLogging = new DataGrid();
        System.ComponentModel.IContainer components;
        private DataGridView dataGridViewStatisticsLogging;

        /// <summary>
        /// The constructor for the StatisticsLoggingSelector class which sets up the initial layout of the
        /// form for selecting statistics logs.
        /// </summary>
        public StatisticsLoggingSelector()
        {
            // Must run first because it creates the DataGridView that the following lines
            // configure; before it the field is null.
            InitializeComponent();
            
            // Starts empty so that the properties and updateData work even if setToolGroup is
            // never called.
            listOfToolPropertySettings = new List<Cognex.OmniBuild.ToolPropertySettings>();

            dataGridViewStatisticsLogging.RowHeadersVisible = false;

            // Adds the columns to the table
            DataGridViewColumn myDataColumn = new DataGridViewTextBoxColumn();
            myDataColumn.Name = "Tool Name";
            myDataColumn.ReadOnly = true;
            // Uses the grid width set in InitializeComponent, so 447 / 3 gives a name column 149
            // pixels wide.
            myDataColumn.Width = dataGridViewStatisticsLogging.Width / 3;
            dataGridViewStatisticsLogging.Columns.Add(myDataColumn);
            myDataColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Columns are added in a fixed order, and updateData and the click handler address
            // them by index: 0 is the name, 1 is statistics and 2 is critical failure.
            myDataColumn = new DataGridViewCheckBoxColumn();
            myDataColumn.Name = "Log Statistics";
            myDataColumn.ReadOnly = false;
            dataGridViewStatisticsLogging.Columns.Add(myDataColumn);
            myDataColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            myDataColumn = new DataGridViewCheckBoxColumn();
            myDataColumn.Name = "Critical Failure";
            myDataColumn.ReadOnly = false;
            dataGridViewStatisticsLogging.Columns.Add(myDataColumn);
            myDataColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Sets up the logging selector's tool group to the one that is passed in.
        /// Called by the application when it opens up the diagnostics dialog.
        /// </summary>
        /// <param name="toolGroup"> The tool group of the running VMS. </param>
        public void setToolGroup(CogToolGroup toolGroup, List<Cognex.OmniBuild.ToolPropertySettings> currToolPropertySettings)
        {
            // The caller's list serves only as the source of previous flags. It is read but not
            // modified, and it is replaced at the end of this method.
            listOfToolPropertySettings = currToolPropertySettings;

            // Create a tool property settings instance here so we don't need to remove things from the regular
            // list of tool property settings 
            List<Cognex.OmniBuild.ToolPropertySettings> toolPropertySettingsForVP = new List<Cognex.OmniBuild.ToolPropertySettings>();
            // Only a starting size: the list grows past it when groups add their member entries.
            toolPropertySettingsForVP.Capacity = toolGroup.Tools.Count;

            // Flattens in order: each top-level tool is followed immediately by its members if it
            // is a group. Only one level is expanded, so a group nested inside a group is listed
            // by name but its members are not. A group's own entry has a null groupName, like any
            // top-level tool.
            foreach (CogToolBase tool in toolGroup.Tools)
            {
                CogToolGroup toolAsGroup = tool as CogToolGroup;
                Cognex.OmniBuild.ToolPropertySettings toolPropertySetting = new Cognex.OmniBuild.ToolPropertySettings();
                toolPropertySetting.toolName = tool.Name;
                toolPropertySetting.statisticsLoggingEnabled = false;
                toolPropertySetting.flagCriticalFailure = false;
                toolPropertySettingsForVP.Add(toolPropertySetting);

                // If the tool is a group
                if (toolAsGroup != null)
                {
                    foreach (CogToolBase toolInGroup in toolAsGroup.Tools)
                    {
                        toolPropertySetting = new Cognex.OmniBuild.ToolPropertySettings();
                        // Member entries carry the enclosing group's name, which keeps a member
                        // apart from a top-level tool with the same name.
                        toolPropertySetting.groupName = toolAsGroup.Name;
                        toolPropertySetting.toolName = toolInGroup.Name;
                        toolPropertySetting.statisticsLoggingEnabled = false;
                        toolPropertySetting.flagCriticalFailure = false;
                        toolPropertySettingsForVP.Add(toolPropertySetting);
                    }
                }
            }

            // Now synch it with the regular properties (which may not have the right number of tools.)

            int indexOfPrevSetting = 0;
            // For each previous setting, this scans the new list for an entry with the same group
            // and tool name and copies both flags to it. Previous settings whose tool no longer
            // exists are dropped, and new tools keep false. Example: a previous "Blob" (no group)
            // with statistics on marks the new top-level "Blob" entry, but not a "Blob" inside
            // group "G1".
            foreach (Cognex.OmniBuild.ToolPropertySettings prevToolPropertySetting in this.listOfToolPropertySettings)
            {
                int indexOfCurrentTool = 0;
                foreach (Cognex.OmniBuild.ToolPropertySettings currToolPropertySetting in toolPropertySettingsForVP)
                {
                    // Skips pairs where exactly one side belongs to a group, so a top-level tool
                    // never matches a group member.
                    if (( (prevToolPropertySetting.groupName == null )
                        && (currToolPropertySetting.groupName != null) )
                        || ((prevToolPropertySetting.groupName != null)
                        && (currToolPropertySetting.groupName == null)))
                    {
                        // Don't do anything because we don't have anything for the tool
                        continue;
                    }

                    // String == compares by value and treats two nulls as equal, so this accepts
                    // two top-level entries or two members of the same group.
                    if ( ((prevToolPropertySetting.groupName == null)
                        && (currToolPropertySetting.groupName == null))
                        || (prevToolPropertySetting.groupName == currToolPropertySetting.groupName))
                    {
                        if (prevToolPropertySetting.toolName == currToolPropertySetting.toolName)
                        {
                            currToolPropertySetting.statisticsLoggingEnabled = prevToolPropertySetting.statisticsLoggingEnabled;
                            currToolPropertySetting.flagCriticalFailure = prevToolPropertySetting.flagCriticalFailure;
                            // Stops at the first match, so if a name appears twice in the same
                            // group, only the first entry inherits the flags.
                            break;
                        }
                    }
                    indexOfCurrentTool++;
                }
                indexOfPrevSetting++;   // Move to the next previous tool setting
            }

            // The freshly built list becomes the state, and the grid is rebuilt from it.
            this.listOfToolPropertySettings = toolPropertySettingsForVP;
            updateData();
        }

        /// <summary>
        /// Returns the names of the tools whose statistics are being logged, and indicates to build mode
        /// to gather those statistics.
        /// </summary>
        public List<Cognex.OmniBuild.ToolPropertySettings> toolsWhoseStatsHaveToBeGathered
        {
            get
            {
                // Builds new objects, so changes made by the caller do not reach the form. Only
                // group, name and the statistics flag are copied, so flagCriticalFailure is always
                // false in the result.
                List<Cognex.OmniBuild.ToolPropertySettings> toolsToBeGathered = new List<Cognex.OmniBuild.ToolPropertySettings>();
                toolsToBeGathered.Capacity = this.listOfToolPropertySettings.Count;

                foreach (Cognex.OmniBuild.ToolPropertySettings  currToolsPropertySettings in this.listOfToolPropertySettings)
                {
                    if (currToolsPropertySettings.statisticsLoggingEnabled)
                    {
                        Cognex.OmniBuild.ToolPropertySettings newToolPropertySetting = new Cognex.OmniBuild.ToolPropertySettings();
                        newToolPropertySetting.groupName = currToolsPropertySettings.groupName;
                        newToolPropertySetting.toolName = currToolsPropertySettings.toolName;
                        newToolPropertySetting.statisticsLoggingEnabled = currToolsPropertySettings.statisticsLoggingEnabled;

                        toolsToBeGathered.Add(newToolPropertySetting);
                    }
                }
                return toolsToBeGathered;
            }
        }

        /// <summary>
        /// Returns a list of tools whose failures indicate the whole run is a failed run.
        /// </summary>
        public List<Cognex.OmniBuild.ToolPropertySettings> toolsThatFlagCriticalFailureWhenFailing
        {
            get
            {
                // Mirrors the statistics property, but copies the critical-failure flag and leaves
                // statisticsLoggingEnabled false.
                List<Cognex.OmniBuild.ToolPropertySettings> toolsToBeGathered = new List<Cognex.OmniBuild.ToolPropertySettings>();
                toolsToBeGathered.Capacity = this.listOfToolPropertySettings.Count;

                foreach (Cognex.OmniBuild.ToolPropertySettings currToolsPropertySettings in this.listOfToolPropertySettings)
                {
                    if (currToolsPropertySettings.flagCriticalFailure)
                    {
                        Cognex.OmniBuild.ToolPropertySettings newToolPropertySetting = new Cognex.OmniBuild.ToolPropertySettings();
                        newToolPropertySetting.toolName = currToolsPropertySettings.toolName;
                        newToolPropertySetting.groupName = currToolsPropertySettings.groupName;
                        newToolPropertySetting.flagCriticalFailure = currToolsPropertySettings.flagCriticalFailure;

                        toolsToBeGathered.Add(newToolPropertySetting);
                    }
                }
                return toolsToBeGathered;
            }
        }

        /// <summary>
        /// Sets or gets all of the tools in the property settings.
        /// </summary>
        public List<Cognex.OmniBuild.ToolPropertySettings> toolPropertySettings
        {
            // Replaces the list without calling updateData, so the grid keeps its old rows until
            // setToolGroup runs. After that, clicks index into the new list.
            set { this.listOfToolPropertySettings = value;}
            get { return this.listOfToolPropertySettings; }
        }

        /// <summary>
        /// Updates the values on this diagnostics form
        /// </summary>
        private void updateData()
        {
            // Rebuilds every row from the list so that the row indices line up with the list
            // indices again.
            dataGridViewStatisticsLogging.Rows.Clear();
            int currRow = 0;

            foreach (Cognex.OmniBuild.ToolPropertySettings currToolPropertySettings in this.listOfToolPropertySettings)
            {
                // Each increment appends one empty row at index currRow, which the next lines
                // fill.
                dataGridViewStatisticsLogging.RowCount++;
                string currName;
                currName = null;

                if (currToolPropertySettings.groupName == null)
                {
                    currName = currToolPropertySettings.toolName;
                }
                else
                {
                    // Group members are shown as "[Group].Tool"; for example, group "G1" with tool
                    // "Blob" gives "[G1].Blob".
                    currName = currToolPropertySettings.groupName.Insert(0, "[");
                    currName= currName.Insert(currName.Length, "].");
                    currName = currName.Insert(currName.Length, currToolPropertySettings.toolName);
                }
                dataGridViewStatisticsLogging.Rows[currRow].Cells[0].Value = currName;
                dataGridViewStatisticsLogging.Rows[currRow].Cells[1].Value = currToolPropertySettings.statisticsLoggingEnabled;
                dataGridViewStatisticsLogging.Rows[currRow].Cells[2].Value = currToolPropertySettings.flagCriticalFailure;
                currRow++;
            }
        }

        /// <summary>
        /// Copies a clicked checkbox's new state into the list entry at the same row index. Header
        /// clicks report a negative RowIndex and are ignored. EditedFormattedValue is read instead
        /// of Value because the cell value is not committed until editing ends. The row-to-list
        /// mapping holds because users cannot add, delete or sort rows.
        /// </summary>
        private void dataGridViewStatisticsLogging_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking on the checkbox.
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                // The "as" cast guards against a column that is not a checkbox column; the cast
                // bool would throw if the value were not a bool.
                DataGridViewCheckBoxCell checkedCell = dataGridViewStatisticsLogging.Rows[e.RowIndex].Cells[1] as DataGridViewCheckBoxCell;
                if (checkedCell != null)
                {
                    this.listOfToolPropertySettings[e.RowIndex].statisticsLoggingEnabled = (bool)checkedCell.EditedFormattedValue;
                }
            }

            // Clicking on the checkbox.
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                DataGridViewCheckBoxCell checkedCell = dataGridViewStatisticsLogging.Rows[e.RowIndex].Cells[2] as DataGridViewCheckBoxCell;
                if (checkedCell != null)
                {
                    this.listOfToolPropertySettings[e.RowIndex].flagCriticalFailure = (bool)checkedCell.EditedFormattedValue;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only for an explicit dispose and only when the
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's layout. The grid is anchored on all four sides, so it resizes with the
        /// form. The user cannot add, delete or resize rows. The click handler is registered here,
        /// and TopMost keeps the dialog above other windows.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatisticsLoggingSelector));
            this.dataGridViewStatisticsLogging = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatisticsLogging)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewStatisticsLogging
            // 
            this.dataGridViewStatisticsLogging.AllowUserToAddRows = false;
            this.dataGridViewStatisticsLogging.AllowUserToDeleteRows = false;
            this.dataGridViewStatisticsLogging.AllowUserToResizeColumns = true;
            this.dataGridViewStatisticsLogging.AllowUserToResizeRows = false;
            this.dataGridViewStatisticsLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewStatisticsLogging.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewStatisticsLogging.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewStatisticsLogging.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewStatisticsLogging.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewStatisticsLogging.Name = "dataGridViewStatisticsLogging";
            this.dataGridViewStatisticsLogging.Size = new System.Drawing.Size(447, 258);
            this.dataGridViewStatisticsLogging.TabIndex = 0;
            this.dataGridViewStatisticsLogging.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewStatisticsLogging_CellContentClick);
            // 
            // StatisticsLoggingSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 282);
            this.Controls.Add(this.dataGridViewStatisticsLogging);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StatisticsLoggingSelector";
            this.Text = "Statistics and Critical Failures";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatisticsLogging)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
