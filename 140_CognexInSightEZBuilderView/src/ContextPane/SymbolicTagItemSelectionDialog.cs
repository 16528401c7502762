/*
 * Shows symbolic tag items in a grid that is grouped and sorted by group name. The user can tick
 * items one by one or use the add and remove buttons to tick or untick every highlighted row.
 * Callers fill Items, which replaces the bound list and collapses the groups. On load, the last
 * group is expanded and its first row is highlighted. Button updates and cell edits each raise
 * SelectionsChanged. The editing controls follow the "IS.EDITJOB" modify permission, which is read
 * once at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane {
  /// <summary>
  ///   Select symbolic tag items using this dialog.
  /// </summary>
  internal class SymbolicTagItemSelectionDialog : Dialog, IEasyViewSelectionDialog, IFenvavelPermissionBased, IHaveLayoutConstraints {
    #region Members

    private IContainer components;
    private Cognex.InSight.Controls.UI.Label label1;
    private Cognex.InSight.Controls.UI.Button btnRemove;
    private Cognex.InSight.Controls.UI.Button btnAdd;
    private Cognex.InSight.Controls.UI.Button btnOK;
    private Cognex.InSight.Controls.UI.Button btnCancel;
    private BindingSource symbolicTagSelectableItemBindingSource;
    private Cognex.InSight.Controls.UI.GridView grdSymbolicItems;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel panel1;

    /// <summary>
    ///   Tools in binding list
    /// </summary>
    private readonly BindingList<SymbolicTagSelectableItem> mTools = new BindingList<SymbolicTagSelectableItem>();

    #endregion Members

    #region Construction

    /// <summary>
    ///   Initializes the instance.
    /// </summary>
    public SymbolicTagItemSelectionDialog(SolmetorInSight insight) {
      InitializeComponent();
      // The designer size becomes the smallest size the user can shrink the dialog to.
      MinimumSize = Size;

      // Binding to mTools itself means that clearing and refilling it in Items is reflected in the
      // grid.
      grdSymbolicItems.DataSource = mTools;
      grdSymbolicItems.SetStandardGroupHeaderFormat("(none)");
      grdSymbolicItems.UseSmallStyleGridView();
      this.UpdatePermissionsFromInSight(insight);
    }

    #endregion Construction

    #region Properties

    /// <summary>
    /// Yields the live bound objects, so each IsSelected value includes the user's edits.
    /// </summary>
    public IEnumerable<SymbolicTagSelectableItem> Items {
      get {
        foreach (var t in mTools) {
          yield return t;
        }
      }
      set {
        // Binding is suspended while the list is rebuilt and resumed afterwards. A null value just
        // leaves the list empty. The groups are collapsed afterwards.
        symbolicTagSelectableItemBindingSource.SuspendBinding();
        mTools.Clear();
        if (value != null) {
          foreach (var t in value) {
            mTools.Add(t);
          }
        }
        symbolicTagSelectableItemBindingSource.ResumeBinding();
        CollapseGroups();
      }
    }

    public string DisplayTitle {
      get { return Text; }
      set { Text = value; }
    }

    public string SelectionColumnText {
      // Depends on the designer column named "IsSelected"; if that column is renamed, this lookup
      // breaks.
      get { return grdSymbolicItems.Columns["IsSelected"].HeaderText; }
      set { grdSymbolicItems.Columns["IsSelected"].HeaderText = value; }
    }

    public Form Dialog {
      get { return this; }
    }

    DialogResult IEasyViewSelectionDialog.DialogResult {
      get { return DialogResult; }
      set { DialogResult = value; }
    }

    public event EventHandler SelectionsChanged;

    #endregion Properties

    #region Private

    /// <summary>
    /// Acts on the highlighted rows, not the ticked ones. The event fires once, even if no row is
    /// highlighted.
    /// </summary>
    private void UpdateSelectedItemsTo(bool isSelected) {
      foreach (var row in grdSymbolicItems.SelectedRows) {
        var data = (SymbolicTagSelectableItem)row.DataBoundItem;
        data.IsSelected = isSelected;
        // The bound object changed outside the grid, so the row must be repainted to show the new
        // check state.
        row.InvalidateRow();
      }
      FireSelectionsChanged();
    }

    private void FireSelectionsChanged() {
      if (SelectionsChanged != null) {
        SelectionsChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    ///   Collapses all groups
    /// </summary>
    private void CollapseGroups() {
      // For each row, both the row's expanded flag and its group are collapsed.
      foreach (var group in grdSymbolicItems.Rows) {
        group.IsExpanded = false;
        group.Group.Collapse();
      }
    }

    #endregion Private

    #region Event Handlers

    private void btnAdd_Click(object sender, EventArgs e) {
      UpdateSelectedItemsTo(true);
    }

    private void btnRemove_Click(object sender, EventArgs e) {
      UpdateSelectedItemsTo(false);
    }

    private void grdSymbolicItems_ValueChanged(object sender, EventArgs e) {
      // Commits the pending checkbox edit to the bound item, so SelectionsChanged handlers read
      // the new value.
      grdSymbolicItems.EndEdit();
      FireSelectionsChanged();
    }

    /// <summary>
    /// OK and Cancel share this handler; the DialogResult each button sets in the designer decides
    /// the outcome.
    /// </summary>
    private void ControlButton_Click(object sender, EventArgs e) {
      Close();
    }

    private void SelectSymbolicTagsDialog_Load(object sender, EventArgs e) {
      try {
        // Any failure is only logged, so the column sizing below still runs.
        var group = grdSymbolicItems.ChildRows.OfType<Telerik.WinControls.UI.GridViewGroupRowInfo>().LastOrDefault();
        if (group != null) {
          var firstItem = group.ChildRows.FirstOrDefault();
          if (firstItem != null) {
            group.IsExpanded = true;
            grdSymbolicItems.ClearSelection();
            grdSymbolicItems.CurrentRow = firstItem;
            firstItem.EnsureVisible(true);
            firstItem.IsSelected = true;
          }
        }
      }
      catch (Exception ex) {
        ExceptionHelper.Log(ex);
      }

      // Fits the DataType column to its widest cell or header, then pins the checkbox column at
      // 80.
      grdSymbolicItems.Columns["DataType"].AutoSizeMode = Telerik.WinControls.UI.BestFitColumnMode.AllCells | Telerik.WinControls.UI.BestFitColumnMode.HeaderCells;
      grdSymbolicItems.Columns["DataType"].BestFit();

      grdSymbolicItems.Columns.LockColumnWidth("IsSelected", 80, true);
    }

    #endregion Event Handlers

    #region Implementation of IFenvavelPermissionBased

    public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser) {
      var editInSight = inSightUser.HasModifyPermission("IS.EDITJOB");
      // OK is disabled together with add and remove, and grid rows become read-only.
      btnAdd.Enabled = btnRemove.Enabled = btnOK.Enabled = editInSight;
      grdSymbolicItems.AllowEditRow = editInSight;
    }

    #endregion Implementation of IFenvavelPermissionBased

    #region Implementation of IHaveLayoutConstraints

    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
      return new LayoutConstraints { ButtonsShouldAutosize = true };
    }

    #endregion Implementation of IHaveLayoutConstraints

    #region Designer

    /// <summary>
    /// Disposes the designer components, which include the binding source.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: rows are grouped and sorted by GroupName, the Tag column is hidden, and
    /// MultiSelect lets the add and remove buttons act on several rows.
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      var resources = new ComponentResourceManager(typeof(SymbolicTagItemSelectionDialog));
      var gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      var gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      var gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      var gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
      var gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      var groupDescriptor1 = new Telerik.WinControls.Data.GroupDescriptor();
      var sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
      var sortDescriptor2 = new Telerik.WinControls.Data.SortDescriptor();
      label1 = new Cognex.InSight.Controls.UI.Label();
      btnRemove = new Cognex.InSight.Controls.UI.Button();
      btnAdd = new Cognex.InSight.Controls.UI.Button();
      btnOK = new Cognex.InSight.Controls.UI.Button();
      btnCancel = new Cognex.InSight.Controls.UI.Button();
      symbolicTagSelectableItemBindingSource = new BindingSource(components);
      grdSymbolicItems = new Cognex.InSight.Controls.UI.GridView();
      tableLayoutPanel1 = new TableLayoutPanel();
      panel1 = new TableLayoutPanel();
      ((ISupportInitialize)label1).BeginInit();
      ((ISupportInitialize)btnRemove).BeginInit();
      ((ISupportInitialize)btnAdd).BeginInit();
      ((ISupportInitialize)btnOK).BeginInit();
      ((ISupportInitialize)btnCancel).BeginInit();
      ((ISupportInitialize)symbolicTagSelectableItemBindingSource).BeginInit();
      ((ISupportInitialize)grdSymbolicItems).BeginInit();
      ((ISupportInitialize)grdSymbolicItems.MasterTemplate).BeginInit();
      tableLayoutPanel1.SuspendLayout();
      panel1.SuspendLayout();
      ((ISupportInitialize)this).BeginInit();
      SuspendLayout();
      //
      // label1
      //
      resources.ApplyResources(label1, "label1");
      label1.BackColor = Color.Transparent;
      label1.Name = "label1";
      //
      // btnRemove
      //
      resources.ApplyResources(btnRemove, "btnRemove");
      btnRemove.Name = "btnRemove";
      btnRemove.RootElement.MinSize = new Size(74, 24);
      btnRemove.Click += btnRemove_Click;
      //
      // btnAdd
      //
      resources.ApplyResources(btnAdd, "btnAdd");
      btnAdd.Name = "btnAdd";
      btnAdd.RootElement.MinSize = new Size(74, 24);
      btnAdd.Click += btnAdd_Click;
      //
      // btnOK
      //
      resources.ApplyResources(btnOK, "btnOK");
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Name = "btnOK";
      btnOK.RootElement.MinSize = new Size(74, 24);
      btnOK.Click += ControlButton_Click;
      //
      // btnCancel
      //
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Name = "btnCancel";
      btnCancel.RootElement.MinSize = new Size(74, 24);
      btnCancel.Click += ControlButton_Click;
      //
      // symbolicTagSelectableItemBindingSource
      //
      symbolicTagSelectableItemBindingSource.DataSource = typeof(SymbolicTagSelectableItem);
      //
      // grdSymbolicItems
      //
      grdSymbolicItems.BackColor = SystemColors.Control;
      grdSymbolicItems.BeginEditMode = Telerik.WinControls.RadGridViewBeginEditMode.BeginEditOnKeystroke;
      grdSymbolicItems.Cursor = Cursors.Default;
      resources.ApplyResources(grdSymbolicItems, "grdSymbolicItems");
      grdSymbolicItems.EnableHotTracking = false;
      grdSymbolicItems.ForeColor = SystemColors.ControlText;
      grdSymbolicItems.MasterTemplate.AllowAddNewRow = false;
      grdSymbolicItems.MasterTemplate.AllowCellContextMenu = false;
      grdSymbolicItems.MasterTemplate.AllowColumnChooser = false;
      grdSymbolicItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
      grdSymbolicItems.MasterTemplate.AllowColumnReorder = false;
      grdSymbolicItems.MasterTemplate.AllowDeleteRow = false;
      grdSymbolicItems.MasterTemplate.AllowDragToGroup = false;
      grdSymbolicItems.MasterTemplate.AllowRowResize = false;
      grdSymbolicItems.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
      gridViewTextBoxColumn1.EnableExpressionEditor = false;
      gridViewTextBoxColumn1.FieldName = "GroupName";
      resources.ApplyResources(gridViewTextBoxColumn1, "gridViewTextBoxColumn1");
      gridViewTextBoxColumn1.IsAutoGenerated = true;
      gridViewTextBoxColumn1.Name = "GroupName";
      gridViewTextBoxColumn1.ReadOnly = true;
      gridViewTextBoxColumn1.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
      gridViewTextBoxColumn1.Width = 44;
      gridViewTextBoxColumn2.EnableExpressionEditor = false;
      gridViewTextBoxColumn2.FieldName = "Name";
      resources.ApplyResources(gridViewTextBoxColumn2, "gridViewTextBoxColumn2");
      gridViewTextBoxColumn2.IsAutoGenerated = true;
      gridViewTextBoxColumn2.Name = "Name";
      gridViewTextBoxColumn2.ReadOnly = true;
      gridViewTextBoxColumn2.Width = 284;
      gridViewTextBoxColumn3.EnableExpressionEditor = false;
      gridViewTextBoxColumn3.FieldName = "DataType";
      resources.ApplyResources(gridViewTextBoxColumn3, "gridViewTextBoxColumn3");
      gridViewTextBoxColumn3.IsAutoGenerated = true;
      gridViewTextBoxColumn3.Name = "DataType";
      gridViewTextBoxColumn3.ReadOnly = true;
      gridViewTextBoxColumn3.Width = 132;
      gridViewCheckBoxColumn1.EnableExpressionEditor = false;
      gridViewCheckBoxColumn1.FieldName = "IsSelected";
      resources.ApplyResources(gridViewCheckBoxColumn1, "gridViewCheckBoxColumn1");
      gridViewCheckBoxColumn1.IsAutoGenerated = true;
      gridViewCheckBoxColumn1.MinWidth = 20;
      gridViewCheckBoxColumn1.Name = "IsSelected";
      gridViewCheckBoxColumn1.Width = 102;
      gridViewTextBoxColumn4.DataType = typeof(SolmetorSymbolicTag);
      gridViewTextBoxColumn4.EnableExpressionEditor = false;
      gridViewTextBoxColumn4.FieldName = "Tag";
      resources.ApplyResources(gridViewTextBoxColumn4, "gridViewTextBoxColumn4");
      gridViewTextBoxColumn4.IsAutoGenerated = true;
      gridViewTextBoxColumn4.IsVisible = false;
      gridViewTextBoxColumn4.Name = "Tag";
      gridViewTextBoxColumn4.Width = 91;
      grdSymbolicItems.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
        gridViewTextBoxColumn1,
        gridViewTextBoxColumn2,
        gridViewTextBoxColumn3,
        gridViewCheckBoxColumn1,
        gridViewTextBoxColumn4
      });
      grdSymbolicItems.MasterTemplate.DataSource = symbolicTagSelectableItemBindingSource;
      sortDescriptor1.PropertyName = "GroupName";
      groupDescriptor1.GroupNames.AddRange(new Telerik.WinControls.Data.SortDescriptor[] { sortDescriptor1 });
      grdSymbolicItems.MasterTemplate.GroupDescriptors.AddRange(new Telerik.WinControls.Data.GroupDescriptor[] { groupDescriptor1 });
      grdSymbolicItems.MasterTemplate.MultiSelect = true;
      grdSymbolicItems.MasterTemplate.ShowFilteringRow = false;
      grdSymbolicItems.MasterTemplate.ShowRowHeaderColumn = false;
      sortDescriptor2.PropertyName = "GroupName";
      grdSymbolicItems.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] { sortDescriptor2 });
      grdSymbolicItems.Name = "grdSymbolicItems";
      grdSymbolicItems.ShowGroupPanel = false;
      grdSymbolicItems.ShowNoDataText = false;
      grdSymbolicItems.ValueChanged += grdSymbolicItems_ValueChanged;
      //
      // tableLayoutPanel1
      //
      resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
      tableLayoutPanel1.Controls.Add(label1, 0, 0);
      tableLayoutPanel1.Controls.Add(grdSymbolicItems, 0, 1);
      tableLayoutPanel1.Controls.Add(panel1, 0, 2);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      //
      // panel1
      //
      resources.ApplyResources(panel1, "panel1");
      panel1.Controls.Add(btnRemove, 1, 0);
      panel1.Controls.Add(btnOK, 3, 0);
      panel1.Controls.Add(btnAdd, 0, 0);
      panel1.Controls.Add(btnCancel, 4, 0);
      panel1.Name = "panel1";
      //
      // SymbolicTagItemSelectionDialog
      //
      AcceptButton = btnOK;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      Controls.Add(tableLayoutPanel1);
      Name = "SymbolicTagItemSelectionDialog";
      RootElement.ApplyShapeToControl = true;
      ShowIcon = false;
      ShowInTaskbar = false;
      Load += SelectSymbolicTagsDialog_Load;
      ((ISupportInitialize)label1).EndInit();
      ((ISupportInitialize)btnRemove).EndInit();
      ((ISupportInitialize)btnAdd).EndInit();
      ((ISupportInitialize)btnOK).EndInit();
      ((ISupportInitialize)btnCancel).EndInit();
      ((ISupportInitialize)symbolicTagSelectableItemBindingSource).EndInit();
      ((ISupportInitialize)grdSymbolicItems.MasterTemplate).EndInit();
      ((ISupportInitialize)grdSymbolicItems).EndInit();
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      ((ISupportInitialize)this).EndInit();
      ResumeLayout(false);
    }

    #endregion Designer
  }
}
