/*
 * A dialog that shows SymbolicTagSelectableItem objects in a grid grouped by GroupName, where the
 * user ticks each item's IsSelected checkbox. Setting Items replaces the bound list in one
 * deferred refresh and then collapses every group. On Load, every column is hidden except Name,
 * DataType and IsSelected. Every column is made read-only except IsSelected. Each checkbox change
 * is committed to its bound item at once and then raises SelectionsChanged, so listeners can read
 * the live IsSelected values while the dialog is still open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using ControlExtensions = Cognex.ControlExtensions;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class SelectSymbolicTagsDialog : Dialog, IEasyViewSelectionDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.GridView grdSymbolicItems;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

        /// <summary>
        /// Bound to the grid as its data source, so each Clear and Add on this list shows up as
        /// grid rows.
        /// </summary>
        private readonly BindingList<SymbolicTagSelectableItem> mItems = new BindingList<SymbolicTagSelectableItem>();

        public SelectSymbolicTagsDialog()
        {
            InitializeComponent();
            InitializeGrid();
            // Taken after InitializeComponent has applied the resource size, so the window can
            // grow with the size grip but never shrink below its designed size.
            MinimumSize = Size;
            grdSymbolicItems.DataSource = mItems;
            grdSymbolicItems.SetStandardGroupHeaderFormat("(none)");
            grdSymbolicItems.UseSmallStyleGridView();
            // Groups rows by each item's GroupName property in ascending order.
            grdSymbolicItems.GroupDescriptors.Add("GroupName", ListSortDirection.Ascending);
        }

        private void DoDispose()
        {
            
        }

        private void InitializeGrid()
        {
            grdSymbolicItems.AllowAddNewRow = false;
            grdSymbolicItems.AllowCellContextMenu = false;
            grdSymbolicItems.AllowColumnChooser = false;
            grdSymbolicItems.AllowColumnHeaderContextMenu = false;
            grdSymbolicItems.AllowColumnReorder = false;
            grdSymbolicItems.AllowDeleteRow = false;
            grdSymbolicItems.AllowDragToGroup = false;
            // Row editing stays on so the IsSelected checkbox can be toggled. Load keeps every
            // other column read-only.
            grdSymbolicItems.AllowEditRow = true;
            grdSymbolicItems.AllowRowResize = false;
            grdSymbolicItems.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            // Editing can begin when a key is typed, without a prior click.
            grdSymbolicItems.BeginEditMode = Telerik.WinControls.RadGridViewBeginEditMode.BeginEditOnKeystroke;
            grdSymbolicItems.EnableHotTracking = false;
            grdSymbolicItems.ShowCellToolTips = false;
            grdSymbolicItems.ShowFilteringRow = false;
            grdSymbolicItems.ShowGroupPanel = false;
            grdSymbolicItems.ShowRowHeaderColumn = false;
        }

        /// <summary>
        /// Raised after a checkbox edit and after a bulk change made through UpdateSelectedItemsTo.
        /// </summary>
        public event EventHandler SelectionsChanged;

        #region Public Properties

        public string DisplayTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        #endregion

        #region IEasyViewSelectionDialog Members

        public Form Dialog
        {
            get { return this; }
        }


        /// <summary>
        /// Forwards the interface property to the Form's own DialogResult.
        /// </summary>
        DialogResult IEasyViewSelectionDialog.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        public IEnumerable<SymbolicTagSelectableItem> Items
        {
            get
            {
                // Yields lazily from the live list, so changing Items while this enumeration runs
                // makes the underlying list enumerator throw.
                foreach (SymbolicTagSelectableItem item in mItems)
                {
                    yield return item;
                }
            }
            set
            {
                // Defers the grid refresh until the block ends, so clearing and refilling the list
                // produces one redraw instead of one per item.
                using (grdSymbolicItems.DeferRefresh())
                {
                    mItems.Clear();
                    // A null value simply leaves the list empty.
                    if (value != null)
                    {
                        foreach (SymbolicTagSelectableItem item in value)
                        {
                            mItems.Add(item);
                        }
                    }
                }
                // Runs after the deferred refresh has finished, so the grid rows and groups for
                // the new items already exist.
                CollapseGroups();
            }
        }

        private void UpdateSelectedItemsTo(bool isSelected)
        {
            // Applies the same value to every highlighted row. The bound item is cast back from
            // the row, and the row is invalidated so the checkbox redraws.
            foreach (GridViewRowInfo info in grdSymbolicItems.SelectedRows)
            {
                ((SymbolicTagSelectableItem)info.DataBoundItem).IsSelected = isSelected;
                info.InvalidateRow();
            }
            // Raised once for the whole batch, not once per row.
            FireSelectionsChanged();
        }

        private void FireSelectionsChanged()
        {
            if (SelectionsChanged != null)
            {
                SelectionsChanged(this, EventArgs.Empty);
            }
        }

        private void CollapseGroups()
        {
            foreach (GridViewRowInfo info in grdSymbolicItems.Rows)
            {
                // Collapses each row. For grouped rows, it also collapses the group that the row
                // belongs to.
                info.IsExpanded = false;
                if (info.Group != null)
                {
                    info.Group.Collapse();
                }
            }
        }

        #endregion

        #region UI Event Handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        private void grdSymbolicItems_ValueChanged(object sender, EventArgs e)
        {
            // Commits the pending checkbox edit to the bound item before the event fires, so
            // handlers see the new IsSelected value.
            grdSymbolicItems.EndEdit();
            FireSelectionsChanged();
        }

        private void SelectSymbolicTagsDialog_Load(object sender, EventArgs e)
        {
            foreach (GridViewDataColumn column in grdSymbolicItems.Columns)
            {
                // Shows a column only if its field name is one of these three. Every other
                // property of the item stays hidden.
                column.IsVisible = (new[]{ "Name", "DataType", "IsSelected"}).Contains(column.FieldName);
                // Every column is first made read-only. The IsSelected column is made writable
                // again below, so this order must stay.
                column.ReadOnly = true;
            }
            // Fixes the checkbox column at 40 pixels, while the fill mode sizes the other columns.
            grdSymbolicItems.Columns.LockColumnWidth("IsSelected", 40, true);
            grdSymbolicItems.Columns["IsSelected"].HeaderText = "";
            grdSymbolicItems.Columns["IsSelected"].ReadOnly = false;
            grdSymbolicItems.Columns["Name"].HeaderText = InSightDisplay.Name;
            grdSymbolicItems.Columns["DataType"].HeaderText = InSightDisplay.DataType;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs before the container is disposed and before the base class cleans up.
                DoDispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectSymbolicTagsDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grdSymbolicItems = new Cognex.InSight.Controls.UI.GridView();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSymbolicItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSymbolicItems.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grdSymbolicItems, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grdSymbolicItems
            // 
            resources.ApplyResources(this.grdSymbolicItems, "grdSymbolicItems");
            this.grdSymbolicItems.MasterTemplate.AllowCellContextMenu = false;
            this.grdSymbolicItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdSymbolicItems.Name = "grdSymbolicItems";
            this.grdSymbolicItems.ShowCellToolTips = false;
            this.grdSymbolicItems.ShowNoDataText = false;
            this.grdSymbolicItems.ValueChanged += new System.EventHandler(this.grdSymbolicItems_ValueChanged);
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            // 
            // SelectSymbolicTagsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectSymbolicTagsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.SelectSymbolicTagsDialog_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSymbolicItems.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSymbolicItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
