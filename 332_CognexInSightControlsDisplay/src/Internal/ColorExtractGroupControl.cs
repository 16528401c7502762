/*
 * WinForms view for the color-group page: a sorted, multi-column checked list whose items wrap a
 * display name and the group object they stand for. All logic lives in
 * ColorExtractGroupController, which the constructor creates with this control as its view.
 * Properties, refresh and the argument-updates event pass straight through, and the controller
 * fills the list via AddColorGroupItem and RemoveAllColorGroupItems. Checking a box reports that
 * item's tag and new state back to the controller.
 */
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
  internal class ColorExtractGroupControl : UserControl, IColorExtractorGroupEditView {
    /// <summary>
    /// Pairs list text with the group object; the list displays ToString, and Tag is handed back to
    /// the controller when the box changes.
    /// </summary>
    private class ColorGroupListItem {
      public ColorGroupListItem(string name, object itemTag) {
        mName = name;
        mTagObject = itemTag;
      }

      public override string ToString() { return mName; }

      public object Tag { get { return mTagObject; } }

      private readonly string mName;
      private readonly object mTagObject;
    }

    private readonly ColorExtractGroupController mController;

    public ColorExtractGroupControl() {
      // The list box is built before the controller exists, so the controller can fill it from its
      // first call.
      InitializeComponent();
      mController = new ColorExtractGroupController(this);
    }

    public void Initialize(SolmetorCellLocation currentCell) {
      mController.Initialize(currentCell);
    }

    public void RefreshGroupList() {
      mController.RefreshGroupList();
    }

    public SolmetorInSight InSight {
      get { return mController.InSight; }
      set { mController.InSight = value; }
    }
    public SolmetorInSightDisplay Display {
      get { return mController.Display; }
      set { mController.Display = value; }
    }

    /// <summary>
    /// Forwarding add and remove attaches handlers to the controller's own event, so the controller
    /// raises them directly.
    /// </summary>
    public event System.EventHandler ProcessArgumentUpdatesEvent {
      add { mController.ProcessArgumentUpdatesEvent += value; }
      remove { mController.ProcessArgumentUpdatesEvent -= value; }
    }

    public void AddColorGroupItem(string itemText, bool itemChecked, object itemTag) {
      ColorGroupListItem item = new ColorGroupListItem(itemText, itemTag);
      mGroupListCtrl.Items.Add(item, itemChecked);
    }

    public void RemoveAllColorGroupItems() {
      mGroupListCtrl.Items.Clear();
    }

    /// <summary>
    /// ItemCheck fires before the box changes, so NewValue is the state being applied. The item is
    /// fetched by index from the list itself, which stays correct even though the list is sorted.
    /// </summary>
    private void mGroupListCtrl_ItemCheck(object sender, ItemCheckEventArgs e) {
      ColorGroupListItem item = (ColorGroupListItem)mGroupListCtrl.Items[e.Index];
      mController.OnColorGroupChecked(item.Tag, e.NewValue == CheckState.Checked);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorExtractGroupControl));
            this.mGroupListCtrl = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mGroupListCtrl
            // 
            resources.ApplyResources(this.mGroupListCtrl, "mGroupListCtrl");
            this.mGroupListCtrl.CheckOnClick = true;
            this.mGroupListCtrl.FormattingEnabled = true;
            this.mGroupListCtrl.MultiColumn = true;
            this.mGroupListCtrl.Name = "mGroupListCtrl";
            this.mGroupListCtrl.Sorted = true;
            this.mGroupListCtrl.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.mGroupListCtrl_ItemCheck);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ColorExtractGroupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mGroupListCtrl);
            this.Name = "ColorExtractGroupControl";
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckedListBox mGroupListCtrl;
    private System.Windows.Forms.Label label1;
  }
}
