namespace Cognex.InSight.Controls.Display.Internal
{
  partial class SolmetorBeadInspectDefectListControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorBeadInspectDefectListControl));
      this.gridView = new Cognex.InSight.Controls.UI.GridView();
      this.commandBar1 = new Cognex.InSight.Controls.UI.CommandBar();
      this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
      this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
      this.commandBarButtonExpandAll = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarButtonCollapseAll = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.commandBarToggleButtonGroupByDefectType = new Telerik.WinControls.UI.CommandBarToggleButton();
      this.commandBarToggleButtonGroupByDefectIndex = new Telerik.WinControls.UI.CommandBarToggleButton();
      this.commandBarToggleButtonGroupByNone = new Telerik.WinControls.UI.CommandBarToggleButton();
      this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.commandBarToggleButtonZoomToDefect = new Telerik.WinControls.UI.CommandBarToggleButton();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.commandBar1)).BeginInit();
      this.SuspendLayout();
      // 
      // gridView
      // 
      resources.ApplyResources(this.gridView, "gridView1");
      this.gridView.MasterTemplate.AllowAddNewRow = false;
      this.gridView.MasterTemplate.AllowCellContextMenu = false;
      this.gridView.MasterTemplate.AllowColumnChooser = false;
      this.gridView.MasterTemplate.AllowColumnHeaderContextMenu = false;
      this.gridView.MasterTemplate.AllowDeleteRow = false;
      this.gridView.MasterTemplate.AllowDragToGroup = false;
      this.gridView.MasterTemplate.AllowEditRow = false;
      this.gridView.MasterTemplate.AllowRowResize = false;
      this.gridView.Name = "gridView1";
      this.gridView.ReadOnly = true;
      this.gridView.ShowNoDataText = false;
            // 
            // commandBar1
            // 
            resources.ApplyResources(this.commandBar1, "commandBar1");
      this.commandBar1.Name = "commandBar1";
      this.commandBar1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
      this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
      this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
      this.commandBarStripElement1.AutoToolTip = true;
      this.commandBarStripElement1.BackColor = System.Drawing.SystemColors.ControlLightLight;
      resources.ApplyResources(this.commandBarStripElement1, "commandBarStripElement1");
      this.commandBarStripElement1.EnableDragging = false;
      this.commandBarStripElement1.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
      this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.commandBarButtonExpandAll,
            this.commandBarButtonCollapseAll,
            this.commandBarSeparator1,
            this.commandBarToggleButtonGroupByDefectType,
            this.commandBarToggleButtonGroupByDefectIndex,
            this.commandBarToggleButtonGroupByNone,
            this.commandBarSeparator2,
            this.commandBarToggleButtonZoomToDefect});
      this.commandBarStripElement1.Name = "commandBarStripElement1";
            this.commandBarStripElement1.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
      this.commandBarStripElement1.StretchHorizontally = true;
      ((Telerik.WinControls.RadElement)(this.commandBarStripElement1.GetChildAt(0))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
      ((Telerik.WinControls.RadElement)(this.commandBarStripElement1.GetChildAt(2))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // commandBarButtonExpandAll
            // 
            resources.ApplyResources(this.commandBarButtonExpandAll, "commandBarButtonExpandAll");
            this.commandBarButtonExpandAll.AutoToolTip = true;
            this.commandBarButtonExpandAll.Name = "commandBarButtonExpandAll";
            this.commandBarButtonExpandAll.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
            // commandBarButtonCollapseAll
            // 
            resources.ApplyResources(this.commandBarButtonCollapseAll, "commandBarButtonCollapseAll");
            this.commandBarButtonCollapseAll.AutoToolTip = true;
            this.commandBarButtonCollapseAll.Name = "commandBarButtonCollapseAll";
            this.commandBarButtonCollapseAll.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator1
      // 
      resources.ApplyResources(this.commandBarSeparator1, "commandBarSeparator1");
      this.commandBarSeparator1.Name = "commandBarSeparator1";
      this.commandBarSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator1.VisibleInOverflowMenu = false;
            // 
            // commandBarToggleButtonGroupByDefectType
            // 
            resources.ApplyResources(this.commandBarToggleButtonGroupByDefectType, "commandBarToggleButtonGroupByDefectType");
            this.commandBarToggleButtonGroupByDefectType.AutoToolTip = true;
            this.commandBarToggleButtonGroupByDefectType.Name = "commandBarToggleButtonGroupByDefectType";
            this.commandBarToggleButtonGroupByDefectType.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
            // commandBarToggleButtonGroupByDefectIndex
            // 
            resources.ApplyResources(this.commandBarToggleButtonGroupByDefectIndex, "commandBarToggleButtonGroupByDefectIndex");
            this.commandBarToggleButtonGroupByDefectIndex.AutoToolTip = true;
            this.commandBarToggleButtonGroupByDefectIndex.Name = "commandBarToggleButtonGroupByDefectIndex";
            this.commandBarToggleButtonGroupByDefectIndex.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
            // commandBarToggleButtonGroupByNone
            // 
            resources.ApplyResources(this.commandBarToggleButtonGroupByNone, "commandBarToggleButtonGroupByNone");
            this.commandBarToggleButtonGroupByNone.AutoToolTip = true;
            this.commandBarToggleButtonGroupByNone.DisableHTMLRendering = true;
      this.commandBarToggleButtonGroupByNone.Name = "commandBarToggleButtonGroupByNone";
      this.commandBarToggleButtonGroupByNone.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator2
      // 
      resources.ApplyResources(this.commandBarSeparator2, "commandBarSeparator2");
      this.commandBarSeparator2.Name = "commandBarSeparator2";
      this.commandBarSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator2.VisibleInOverflowMenu = false;
            // 
            // commandBarToggleButtonZoomToDefect
            // 
            resources.ApplyResources(this.commandBarToggleButtonZoomToDefect, "commandBarToggleButtonZoomToDefect");
            this.commandBarToggleButtonZoomToDefect.AutoToolTip = true;
            this.commandBarToggleButtonZoomToDefect.Name = "commandBarToggleButtonZoomToDefect";
            this.commandBarToggleButtonZoomToDefect.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
            // SolmetorBeadInspectDefectListControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gridView);
      this.Controls.Add(this.commandBar1);
      this.Name = "SolmetorBeadInspectDefectListControl";
      ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.commandBar1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private UI.GridView gridView;
    private UI.CommandBar commandBar1;
    private Telerik.WinControls.UI.CommandBarToggleButton commandBarToggleButtonZoomToDefect;
    private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
    private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
    private Telerik.WinControls.UI.CommandBarToggleButton commandBarToggleButtonGroupByDefectType;
    private Telerik.WinControls.UI.CommandBarToggleButton commandBarToggleButtonGroupByDefectIndex;
    private Telerik.WinControls.UI.CommandBarToggleButton commandBarToggleButtonGroupByNone;
    private Telerik.WinControls.UI.CommandBarButton commandBarButtonExpandAll;
    private Telerik.WinControls.UI.CommandBarButton commandBarButtonCollapseAll;
    private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
    private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
  }
}
