using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    /// <summary>Dialog used to import data for the network grid.</summary>
    public class ImportNetworkGridDataDialog : Dialog
    {
        /// <summary>Represents a groupings item in the combo box.</summary>
        private class ImportNetworkGridDataItem
        {
            /// <summary>Initializes a new instance of the ImportNetworkGridDataItem class. </summary>
            /// <param name="name">The name of the grouping options.</param>
            /// <param name="data">The grouping options.</param>
            public ImportNetworkGridDataItem(String name, ExplorerOptions data)
            {
                Name = name;
                Data = data;
            }

            /// <summary>Gets the name of the grouping options.</summary>
            public String Name { get; }

            /// <summary>Gets the grouping options.</summary>
            public ExplorerOptions Data { get; }

            /// <inheritdoc/>
            public override String ToString()
            {
                return Name;
            }
        }

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.Controls.Label label1;
        private Cognex.InSight.Controls.UI.DropDownList cboRelease;
        private Cognex.Controls.TreeView treeGroups;
        private Cognex.InSight.Controls.UI.OkayCancelPanel okayCancelPanel1;
        private Cognex.Controls.TextBox txtFilters;
        private Cognex.Controls.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel pnlColumns;
        private Cognex.Controls.Label label2;
        private Cognex.Controls.Label label3;
        private Cognex.Controls.Label label4;

        /// <summary>Mapping of column names to check boxes for the network grid.</summary>
        private readonly Dictionary<String, Cognex.Controls.CheckBox> mCheckBoxMapping = new Dictionary<String, Cognex.Controls.CheckBox>();

        /// <summary>Initializes a new instance of the ImportNetworkGridDataDialog class. </summary>
        /// <param name="columns">The network grid columns.</param>
        public ImportNetworkGridDataDialog(
            System.Collections.Generic.IEnumerable<GridViewDataColumn> columns)
        {
            // Designer controls must exist before the column checkboxes are added to pnlColumns.
            InitializeComponent();

            // Layout is suspended so the panel lays out once after all checkboxes are added, not
            // once per checkbox.
            pnlColumns.SuspendLayout();

            // Create checkbox for each column and ensure disabled since Job and Value columns can't be
            // disabled.
            foreach (var column in columns)
            {
                var checkBox = new Cognex.Controls.CheckBox();
                checkBox.AutoSize = true;
                checkBox.Text = column.HeaderText;
                // The checkboxes only display which columns the selected settings include; the
                // user never toggles them.
                checkBox.Enabled = false;
                checkBox.Margin = new Padding(3);
                checkBox.Padding = new Padding(3);

                // Keyed by field name, so a column with a repeated field name replaces the earlier
                // mapping while both checkboxes stay in the panel.
                mCheckBoxMapping[column.FieldName] = checkBox;

                pnlColumns.Controls.Add(checkBox);
            }

            pnlColumns.ResumeLayout(false);
        }

        /// <summary>Gets a value indicating whether any data has been added. </summary>
        public bool IsDataAvailable { get { return cboRelease.Items.Count > 0; } }

        /// <summary>Gets the current selection as <see cref="ExplorerOptions"/>.</summary>
        public ExplorerOptions SelectedOptions
        {
            // Null when nothing is selected or the selected item is not an import item.
            get { return (cboRelease.SelectedValue as ImportNetworkGridDataItem)?.Data; }
        }

        /// <summary>Adds a displaed name and set of grouping options.</summary>
        /// <param name="header">The displayed name.</param>
        /// <param name="options">The grouping options.</param>
        /// <returns>true if the options were added.</returns>
        public Boolean Add(String header, ExplorerOptions options)
        {
            // Just select groups that are either custom defined or have at least one filter or column
            Boolean groupsDefined = options.Groups.Any(g => g.IsCustomGroup);
            // Filters and columns count if there is at least one entry; groups count only if at
            // least one top-level group is custom.
            Boolean filtersDefined = options.NetworkFilters.Any();
            Boolean columnsDefined = options.NetworkColumns.Any();

            // If any options are defined then create an import item
            if(groupsDefined || filtersDefined || columnsDefined)
            {
                // The combo box item stores the whole option set, and ToString supplies the text
                // shown in the list.
                cboRelease.Items.Add(new RadListDataItem(header, new ImportNetworkGridDataItem(header, options)));

                // At least one item has been added
                return true;
            }

            return false;
        }

        /// <summary>Adds the set of specified options as tree nodes.</summary>
        /// <param name="target">The destination collection for the nodes.</param>
        /// <param name="options">The grouping options.</param>
        private void AddGroups(RadTreeNodeCollection target, List<GroupOptions> options)
        {
            foreach (var option in options)
            {
                // Only custom groups are shown, and a non-custom group hides all of its children,
                // even custom ones.
                if (option.IsCustomGroup)
                {
                    RadTreeNode node = new RadTreeNode(option.Name);

                    // Recursion builds the nested group tree, one level per call.
                    AddGroups(node.Nodes, option.Groups);

                    target.Add(node);
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Attached before the default selection so that selecting index 0 fills the filters,
            // columns and groups.
            cboRelease.SelectedIndexChanged += cboRelease_SelectedIndexChanged;

            // Select default item
            cboRelease.SelectedIndex = 0;

            // Configure to look like a disabled text box
            txtFilters.Enabled = false;
            // A disabled text box would normally turn gray; the window color keeps it readable.
            txtFilters.BackColor = SystemColors.Window;
        }

        /// <summary>Event handler when the selected item changes.</summary>
        private void cboRelease_SelectedIndexChanged(object sender, EventArgs e)
        {
            var option = SelectedOptions;

            // Update control UI
            if(option != null)
            {
                // Create a comma separated list of the filter names
                txtFilters.Text = String.Join(", ", option.NetworkFilters);

                var columns = option.NetworkColumns;

                foreach(var kvp in mCheckBoxMapping)
                {
                    // The column list is matched against field names, so every checkbox is set,
                    // cleared or kept checked for each selection.
                    kvp.Value.Checked = columns.Contains(kvp.Key);
                }

                // The tree is rebuilt from scratch on each selection, inside one update so it
                // repaints once.
                treeGroups.BeginUpdate();
                treeGroups.Nodes.Clear();

                // Create a cascade tree of the grouping options
                AddGroups(treeGroups.Nodes, option.Groups);
                treeGroups.EndUpdate();
            }
        }

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support.</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportNetworkGridDataDialog));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new Cognex.Controls.Label();
            cboRelease = new Cognex.InSight.Controls.UI.DropDownList();
            okayCancelPanel1 = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            groupBox1 = new Cognex.Controls.GroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            txtFilters = new Cognex.Controls.TextBox();
            treeGroups = new Cognex.Controls.TreeView();
            pnlColumns = new System.Windows.Forms.FlowLayoutPanel();
            label2 = new Cognex.Controls.Label();
            label3 = new Cognex.Controls.Label();
            label4 = new Cognex.Controls.Label();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cboRelease)).BeginInit();
            groupBox1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(cboRelease, 0, 1);
            tableLayoutPanel1.Controls.Add(okayCancelPanel1, 0, 3);
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.BackColor = Color.Transparent;
            label1.Name = "label1";
            // 
            // cboRelease
            // 
            resources.ApplyResources(cboRelease, "cboRelease");
            cboRelease.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
            cboRelease.DropDownStyle = RadDropDownStyle.DropDownList;
            cboRelease.Name = "cboRelease";
            cboRelease.RootElement.MinSize = new Size(60, 20);
            cboRelease.SelectedTextValue = null;
            cboRelease.SuspendSelectionEvents = false;
            // 
            // okayCancelPanel1
            // 
            resources.ApplyResources(okayCancelPanel1, "okayCancelPanel1");
            okayCancelPanel1.Name = "okayCancelPanel1";
            okayCancelPanel1.OkayErrorProviderMessage = "";
            okayCancelPanel1.OkayWarningProviderMessage = "";
            okayCancelPanel1.OkErrorProviderMessage = "";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanel2);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(txtFilters, 0, 1);
            tableLayoutPanel2.Controls.Add(treeGroups, 0, 5);
            tableLayoutPanel2.Controls.Add(pnlColumns, 0, 3);
            tableLayoutPanel2.Controls.Add(label2, 0, 0);
            tableLayoutPanel2.Controls.Add(label3, 0, 2);
            tableLayoutPanel2.Controls.Add(label4, 0, 4);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // txtFilters
            // 
            resources.ApplyResources(txtFilters, "txtFilters");
            txtFilters.BackColor = Color.FromArgb(231, 231, 231);
            txtFilters.ForeColor = Color.Black;
            txtFilters.Multiline = false;
            txtFilters.Name = "txtFilters";
            txtFilters.ReadOnly = true;
            // 
            // treeGroups
            // 
            resources.ApplyResources(treeGroups, "treeGroups");
            treeGroups.FullRowSelect = true;
            treeGroups.HideSelection = true;
            treeGroups.HotTracking = true;
            treeGroups.Name = "treeGroups";
            treeGroups.ShowBorder = true;
            treeGroups.ShowNodeToolTips = false;
            // 
            // pnlColumns
            // 
            resources.ApplyResources(pnlColumns, "pnlColumns");
            pnlColumns.BackColor = SystemColors.Window;
            pnlColumns.Name = "pnlColumns";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.BackColor = Color.Transparent;
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.BackColor = Color.Transparent;
            label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.BackColor = Color.Transparent;
            label4.Name = "label4";
            // 
            // ImportNetworkGridDataDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "ImportNetworkGridDataDialog";
            RootElement.ApplyShapeToControl = true;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cboRelease)).EndInit();
            groupBox1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }
    }
}
