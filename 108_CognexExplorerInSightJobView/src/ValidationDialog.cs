/*
 * Validation dialog that holds no state of its own. Each user event is forwarded to a
 * ValidationController built in the constructor. The controller drives the controls back through
 * the IValidationView members: it fills the symbol tree, the assertion list, the type combo and
 * the image tree, and sets which buttons are enabled. InSight and ValidationInfo are stored only
 * in the controller. Display is kept here, and only its playback folder is handed on.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren.Controls.Edit;
using Cognex.Explorer.Framework.Application;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.QuickBuild;
using Cognex.InSight.Resources;
using Cognex.InSight.Norbelor;

namespace Cognex.Explorer.InSight.JobView
{
  public class ValidationDialog : Form, IValidationView
  {
    #region Private Fields
    /// <summary>
    /// Owns the dialog's state and logic; every event handler below calls into it.
    /// </summary>
    private ValidationController mController;
    private SolmetorInSightDisplay mDisplay;
    /// <summary>
    /// Editor currently hosted in grpAssertion. The dialog owns it and disposes it when it is
    /// replaced.
    /// </summary>
    private Control mAssertionEditControl;

    /// <summary>
    /// Container for non-control components; imageList is created inside it, so Dispose releases
    /// it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabAssertions;
    private System.Windows.Forms.TabPage tabResults;
    private System.Windows.Forms.GroupBox grpAssertion;
    private System.Windows.Forms.Button btnBrowse;
    private System.Windows.Forms.ComboBox cboImageFolder;
    private Cognex.InSight.Controls.Edit.OkCancelPanel okCancelPanel;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.ComboBox cboAssertionType;
    private System.Windows.Forms.ListView listViewAssertions;
    private System.Windows.Forms.ColumnHeader hdrName;
    private System.Windows.Forms.ColumnHeader hdrAssertion;
    private System.Windows.Forms.Button btnAddImages;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TreeView treeView;
    private System.Windows.Forms.TreeView treeViewImages;
    /// <summary>
    /// Status icons for treeViewImages, in the order the constructor adds them (0, 1, 2); index 0
    /// is the tree's default image.
    /// </summary>
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.Label lblExpectedResults;
    private System.Windows.Forms.Button btnRemoveImage;
    #endregion

    #region Public Methods
    //-------------------------------------------------------------------------
    public ValidationDialog()
    {
      InitializeComponent();

      // The order of these three Add calls fixes the icon indices; index 0 must stay the no-result
      // image because treeViewImages uses ImageIndex and SelectedImageIndex 0.
      imageList.Images.Add(Bitmap.FromStream(System.Reflection.Assembly.GetAssembly(typeof(JobViewForm)).GetManifestResourceStream("Cognex.InSight.JobView.Resources.NOResultLED.png")));
      imageList.Images.Add(Bitmap.FromStream(System.Reflection.Assembly.GetAssembly(typeof(JobViewForm)).GetManifestResourceStream("Cognex.InSight.JobView.Resources.PassResult16x16.png")));
      imageList.Images.Add(Bitmap.FromStream(System.Reflection.Assembly.GetAssembly(typeof(JobViewForm)).GetManifestResourceStream("Cognex.InSight.JobView.Resources.FailResult16x16.png")));

      // Built last, so every control and icon already exists when the view is handed to the
      // controller.
      mController = new ValidationController(this);
    }

    //-------------------------------------------------------------------------
    public SolmetorInSight InSight
    {
      get
      {
        return mController.InSight;
      }
      set
      {
        mController.InSight = value;
      }
    }

    //-------------------------------------------------------------------------
    public SolmetorInSightDisplay Display
    {
      get
      {
        return mDisplay;
      }
      set
      {
        mDisplay = value;
        // A null Display is stored but leaves the controller's earlier playback folder unchanged.
        if (mDisplay != null)
        {
          mController.PlaybackFolder = mDisplay.Recorder.PlaybackFolder;
        }
      }
    }

    //-------------------------------------------------------------------------
    public ValidationInfo ValidationInfo
    {
      get
      {
        return mController.ValidationInfo;
      }
      set
      {
        mController.ValidationInfo = value;
      }
    }
    #endregion

    #region IValidationView Members
    //-------------------------------------------------------------------------
    public void SetAssertionTypes(List<string> types)
    {
      // Clearing replaces the four designer-time entries, so the index passed to
      // AssertionTypeIndex refers to this list.
      cboAssertionType.Items.Clear();
      cboAssertionType.Items.AddRange(types.ToArray());
    }

    //-------------------------------------------------------------------------
    public int AssertionTypeIndex
    {
      get
      {
        return cboAssertionType.SelectedIndex;
      }
      set
      {
        // The handler is detached while the index is set in code, so OnAssertionTypeChanged fires
        // only for user choices. Removing a fresh delegate works because delegates compare equal
        // by target and method.
        cboAssertionType.SelectedIndexChanged -= new System.EventHandler(this.cboAssertionType_SelectedIndexChanged);
        cboAssertionType.SelectedIndex = value;
        cboAssertionType.SelectedIndexChanged += new System.EventHandler(this.cboAssertionType_SelectedIndexChanged);
      }
    }

    //-------------------------------------------------------------------------
    public void SetNodes(List<TreeNode> nodes)
    {
      treeView.Nodes.Clear();
      treeView.Nodes.AddRange(nodes.ToArray());
    }

    //-------------------------------------------------------------------------
    public void SetAssertions(List<ListViewItem> items, int selectedIndex)
    {
      // Clearing a list that has a selected item raises SelectedIndexChanged, so the controller
      // gets OnAssertionSelected(null) first.
      listViewAssertions.Items.Clear();
      listViewAssertions.Items.AddRange(items.ToArray());
      // An index out of range, such as -1, leaves nothing selected. A valid index selects that
      // item, which again raises SelectedIndexChanged and reports its name to the controller.
      if (selectedIndex >= 0 && selectedIndex < listViewAssertions.Items.Count)
      {
        listViewAssertions.Items[selectedIndex].Selected = true;
      }
    }

    //-------------------------------------------------------------------------
    public void ClearAssertionListSelection() 
    {
      // This also raises SelectedIndexChanged when items were selected, reporting null to the
      // controller.
      listViewAssertions.SelectedItems.Clear();
    }

    //-------------------------------------------------------------------------
    public void ClearTreeViewSelection()
    {
      treeView.SelectedNode = null;
    }
    //-------------------------------------------------------------------------
    public void SetAssertionEditControl(Control editCtl)
    {
      // The previous editor is removed and disposed before the new one is placed, so a control
      // passed in earlier must not be reused.
      if (mAssertionEditControl != null)
      {
        grpAssertion.Controls.Remove(mAssertionEditControl);
        mAssertionEditControl.Dispose();
        mAssertionEditControl = null;
      }
      if (editCtl != null)
      {
        mAssertionEditControl = editCtl;
        // The editor sits 3 pixels below the type combo. With the combo at (12, 19) and height 21,
        // it goes to (12, 43) in grpAssertion's coordinates.
        Point ptLocation = cboAssertionType.Location;        
        ptLocation.Y += cboAssertionType.Height + 3;
        mAssertionEditControl.Location = ptLocation;
        grpAssertion.Controls.Add(editCtl);
      }
    }

    //-------------------------------------------------------------------------
    public void UpdateAssertionListItem(string name, string subItemText)
    {
      // Matching is on the exact, case-sensitive item text, and only the first match is
      // considered.
      foreach (ListViewItem lvi in listViewAssertions.Items)
      {
        if (lvi.Text.Equals(name))
        {
          // Only rows with exactly two columns are updated. The designer rows have three strings
          // and are left unchanged.
          if (lvi.SubItems.Count != 2)
          {
            break;
          }
          lvi.SubItems[1].Text = subItemText;
          break;
        }
      }
    }

    //-------------------------------------------------------------------------
    public bool AddAssertionEnabled
    {
      get
      {
        return btnAdd.Enabled;
      }
      set
      {
        btnAdd.Enabled = value;
      }
    }

    //-------------------------------------------------------------------------
    public bool DeleteAssertionEnabled
    {
      get
      {
        return btnDelete.Enabled;
      }
      set
      {
        btnDelete.Enabled = value;
      }
    }

    //-------------------------------------------------------------------------
    public bool AssertionTypeEnabled
    {
      get
      {
        return cboAssertionType.Enabled;
      }
      set
      {
        cboAssertionType.Enabled = value;
      }
    }

    //-------------------------------------------------------------------------
    public void EditAssertionName(int index)
    {
      // BeginEdit starts in-place editing because LabelEdit is true; an out-of-range index does
      // nothing. The result comes back through listViewAssertions_AfterLabelEdit.
      if (index >= 0 && index < listViewAssertions.Items.Count)
      {
        listViewAssertions.Items[index].BeginEdit();
      }
    }

    //-------------------------------------------------------------------------
    public void SetImageFiles(List<TreeNode> fileNodes)
    {
        treeViewImages.Nodes.Clear();
        treeViewImages.Nodes.AddRange(fileNodes.ToArray());
    }

    //-------------------------------------------------------------------------
    public string ImageFolderPath
    {
        get
        {
            // The raw combo text is returned as typed, without any path check.
            return cboImageFolder.Text;
        }
        set
        {
            cboImageFolder.Text = value;
        }
    }

    //-------------------------------------------------------------------------
    public bool RemoveImageEnabled
    {
        get
        {
            return btnRemoveImage.Enabled;
        }
        set
        {
            btnRemoveImage.Enabled = value;
        }
    }

    #endregion 
    #region Event Handling
    //-------------------------------------------------------------------------
    private void treeView_Enter(object sender, System.EventArgs e)
    {
      mController.OnTreeViewEnter();
    }

    //-------------------------------------------------------------------------
    private void listViewAssertions_Enter(object sender, System.EventArgs e)
    {
      mController.OnAssertionListEnter();
    }

    //-------------------------------------------------------------------------
    private void listViewAssertions_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only a single selection passes a name; no selection or a multiple selection passes null.
      if (listViewAssertions.SelectedItems.Count == 1)
      {
        mController.OnAssertionSelected(listViewAssertions.SelectedItems[0].Text);
      }
      else
      {
        mController.OnAssertionSelected(null);
      }
    }

    //-------------------------------------------------------------------------
    private void cboAssertionType_SelectedIndexChanged(object sender, EventArgs e)
    {
      mController.OnAssertionTypeChanged(cboAssertionType.SelectedIndex);
    }

    //-------------------------------------------------------------------------
    private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // AfterSelect also fires when the selection is set in code, for example through AddRange or
      // SelectedNode.
      mController.OnSymbolNodeSelected(e.Node);
    }

    //-------------------------------------------------------------------------
    private void btnAdd_Click(object sender, EventArgs e)
    {
      mController.OnAssertionAdd();
    }

    //-------------------------------------------------------------------------
    private void btnDelete_Click(object sender, EventArgs e)
    {
      mController.OnAssertionDelete();
    }

    //-------------------------------------------------------------------------
    private void listViewAssertions_AfterLabelEdit(object sender, LabelEditEventArgs e)
    {
      // AfterLabelEdit fires before the new text is committed, so Items[e.Item].Text is still the
      // old name. e.Label is null when the user cancels or leaves the text unchanged.
      mController.OnAssertionRename(listViewAssertions.Items[e.Item].Text, e.Label);
    }

    //-------------------------------------------------------------------------
    private void treeViewImages_AfterCheck(object sender, TreeViewEventArgs e)
    {
        // AfterCheck also fires when Checked is changed in code, so the controller sees its own
        // check updates too.
        mController.OnResultsNodeCheckChanged(e.Node);
    }

    //-------------------------------------------------------------------------
    private void treeViewImages_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        mController.OnResultsNodeDoubleClick(e.Node);
    }

    //-------------------------------------------------------------------------
    private void btnBrowse_Click(object sender, EventArgs e)
    {
        mController.OnBrowseForImages();
    }

    //-------------------------------------------------------------------------
    private void btnAddImages_Click(object sender, EventArgs e)
    {
        mController.OnAddImages();
    }

    //-------------------------------------------------------------------------
    private void treeViewImages_AfterSelect(object sender, TreeViewEventArgs e)
    {
        mController.OnResultsNodeSelected(e.Node);
    }

    //-------------------------------------------------------------------------
    private void btnRemoveImage_Click(object sender, EventArgs e)
    {
        // SelectedNode is null when no image node is selected, and the controller receives that
        // null.
        mController.OnRemoveImage(treeViewImages.SelectedNode);
    }
    #endregion Event Handling

    #region Windows Form Designer generated code
    //-------------------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
      // components is null only if InitializeComponent did not run; the base call disposes the
      // child controls, including a hosted assertion editor.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    //-------------------------------------------------------------------------
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Pass");
      System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Execution_Time");
      System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Pattern_1", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
      System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Number_Of_Blobs");
      System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Execution_Time");
      System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Blobs_1", new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5});
      System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Fixturing",
            "Pattern_1.Pass = True",
            "Is True"}, -1);
      System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Holes",
            "5.000 <= Blobs_1.Number_Of_Blobs <= 10.000",
            "Is In Range (5,10)"}, -1);
      System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Fixturing Time",
            "Pattern_1.Execution_Time < 10.000",
            "Is Less Than 10"}, -1);
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tabAssertions = new System.Windows.Forms.TabPage();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.treeView = new System.Windows.Forms.TreeView();
      this.listViewAssertions = new System.Windows.Forms.ListView();
      this.hdrName = new System.Windows.Forms.ColumnHeader();
      this.hdrAssertion = new System.Windows.Forms.ColumnHeader();
      this.btnDelete = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.grpAssertion = new System.Windows.Forms.GroupBox();
      this.cboAssertionType = new System.Windows.Forms.ComboBox();
      this.tabResults = new System.Windows.Forms.TabPage();
      this.btnRemoveImage = new System.Windows.Forms.Button();
      this.lblExpectedResults = new System.Windows.Forms.Label();
      this.treeViewImages = new System.Windows.Forms.TreeView();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.btnAddImages = new System.Windows.Forms.Button();
      this.btnBrowse = new System.Windows.Forms.Button();
      this.cboImageFolder = new System.Windows.Forms.ComboBox();
      this.okCancelPanel = new Cognex.InSight.Controls.Edit.OkCancelPanel();
      this.tabControl.SuspendLayout();
      this.tabAssertions.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.grpAssertion.SuspendLayout();
      this.tabResults.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl.Controls.Add(this.tabAssertions);
      this.tabControl.Controls.Add(this.tabResults);
      this.tabControl.Location = new System.Drawing.Point(0, 0);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      this.tabControl.Size = new System.Drawing.Size(665, 413);
      this.tabControl.TabIndex = 0;
      // 
      // tabAssertions
      // 
      this.tabAssertions.Controls.Add(this.groupBox1);
      this.tabAssertions.Controls.Add(this.listViewAssertions);
      this.tabAssertions.Controls.Add(this.btnDelete);
      this.tabAssertions.Controls.Add(this.btnAdd);
      this.tabAssertions.Controls.Add(this.grpAssertion);
      this.tabAssertions.Location = new System.Drawing.Point(4, 22);
      this.tabAssertions.Name = "tabAssertions";
      this.tabAssertions.Padding = new System.Windows.Forms.Padding(3);
      this.tabAssertions.Size = new System.Drawing.Size(657, 387);
      this.tabAssertions.TabIndex = 0;
      this.tabAssertions.Text = "Tests";
      this.tabAssertions.UseVisualStyleBackColor = true;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.treeView);
      this.groupBox1.Location = new System.Drawing.Point(9, 6);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(175, 374);
      this.groupBox1.TabIndex = 11;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Symbols";
      // 
      // treeView
      // 
      this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.treeView.HideSelection = false;
      this.treeView.Location = new System.Drawing.Point(6, 19);
      this.treeView.Name = "treeView";
      treeNode1.Name = "Node1";
      treeNode1.Text = "Pass";
      treeNode2.Name = "Node4";
      treeNode2.Text = "Execution_Time";
      treeNode3.Name = "Node0";
      treeNode3.Text = "Pattern_1";
      treeNode4.Name = "Node3";
      treeNode4.Text = "Number_Of_Blobs";
      treeNode5.Name = "Node5";
      treeNode5.Text = "Execution_Time";
      treeNode6.Name = "Node2";
      treeNode6.Text = "Blobs_1";
      this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode6});
      this.treeView.PathSeparator = ".";
      this.treeView.Size = new System.Drawing.Size(163, 349);
      this.treeView.TabIndex = 2;
      this.treeView.Enter += new System.EventHandler(this.treeView_Enter);
      this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
      // 
      // listViewAssertions
      // 
      this.listViewAssertions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
      this.listViewAssertions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrName,
            this.hdrAssertion});
      this.listViewAssertions.FullRowSelect = true;
      this.listViewAssertions.HideSelection = false;
      this.listViewAssertions.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
      this.listViewAssertions.LabelEdit = true;
      this.listViewAssertions.Location = new System.Drawing.Point(190, 222);
      this.listViewAssertions.Name = "listViewAssertions";
      this.listViewAssertions.Size = new System.Drawing.Size(460, 159);
      this.listViewAssertions.TabIndex = 10;
      this.listViewAssertions.UseCompatibleStateImageBehavior = false;
      this.listViewAssertions.View = System.Windows.Forms.View.Details;
      this.listViewAssertions.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewAssertions_AfterLabelEdit);
      this.listViewAssertions.SelectedIndexChanged += new System.EventHandler(this.listViewAssertions_SelectedIndexChanged);
      this.listViewAssertions.Enter += new System.EventHandler(this.listViewAssertions_Enter);
      // 
      // hdrName
      // 
      this.hdrName.Text = "Name";
      this.hdrName.Width = 163;
      // 
      // hdrAssertion
      // 
      this.hdrAssertion.Text = "Assertion";
      this.hdrAssertion.Width = 257;
      // 
      // btnDelete
      // 
      this.btnDelete.Location = new System.Drawing.Point(307, 193);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(111, 23);
      this.btnDelete.TabIndex = 9;
      this.btnDelete.Text = "Delete";
      this.btnDelete.UseVisualStyleBackColor = true;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnAdd
      // 
      this.btnAdd.Location = new System.Drawing.Point(190, 193);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(111, 23);
      this.btnAdd.TabIndex = 7;
      this.btnAdd.Text = "Add";
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // grpAssertion
      // 
      this.grpAssertion.Controls.Add(this.cboAssertionType);
      this.grpAssertion.Location = new System.Drawing.Point(190, 6);
      this.grpAssertion.Name = "grpAssertion";
      this.grpAssertion.Size = new System.Drawing.Size(460, 181);
      this.grpAssertion.TabIndex = 3;
      this.grpAssertion.TabStop = false;
      this.grpAssertion.Text = "Assertion";
      // 
      // cboAssertionType
      // 
      this.cboAssertionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cboAssertionType.FormattingEnabled = true;
      this.cboAssertionType.Items.AddRange(new object[] {
            "Is True",
            "Is Less Than",
            "Is Greater Than",
            "Is In Range"});
      this.cboAssertionType.Location = new System.Drawing.Point(12, 19);
      this.cboAssertionType.Name = "cboAssertionType";
      this.cboAssertionType.Size = new System.Drawing.Size(94, 21);
      this.cboAssertionType.TabIndex = 6;
      this.cboAssertionType.SelectedIndexChanged += new System.EventHandler(this.cboAssertionType_SelectedIndexChanged);
      // 
      // tabResults
      // 
      this.tabResults.Controls.Add(this.btnRemoveImage);
      this.tabResults.Controls.Add(this.lblExpectedResults);
      this.tabResults.Controls.Add(this.treeViewImages);
      this.tabResults.Controls.Add(this.btnAddImages);
      this.tabResults.Controls.Add(this.btnBrowse);
      this.tabResults.Controls.Add(this.cboImageFolder);
      this.tabResults.Location = new System.Drawing.Point(4, 22);
      this.tabResults.Name = "tabResults";
      this.tabResults.Padding = new System.Windows.Forms.Padding(3);
      this.tabResults.Size = new System.Drawing.Size(657, 387);
      this.tabResults.TabIndex = 1;
      this.tabResults.Text = "Results";
      this.tabResults.UseVisualStyleBackColor = true;
      // 
      // btnRemoveImage
      // 
      this.btnRemoveImage.Location = new System.Drawing.Point(338, 55);
      this.btnRemoveImage.Name = "btnRemoveImage";
      this.btnRemoveImage.Size = new System.Drawing.Size(102, 23);
      this.btnRemoveImage.TabIndex = 11;
      this.btnRemoveImage.Text = "Remove Image";
      this.btnRemoveImage.UseVisualStyleBackColor = true;
      this.btnRemoveImage.Click += new System.EventHandler(this.btnRemoveImage_Click);
      // 
      // lblExpectedResults
      // 
      this.lblExpectedResults.AutoSize = true;
      this.lblExpectedResults.Location = new System.Drawing.Point(7, 38);
      this.lblExpectedResults.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.lblExpectedResults.Name = "lblExpectedResults";
      this.lblExpectedResults.Size = new System.Drawing.Size(90, 13);
      this.lblExpectedResults.TabIndex = 10;
      this.lblExpectedResults.Text = "Expected Results";
      // 
      // treeViewImages
      // 
      this.treeViewImages.CheckBoxes = true;
      this.treeViewImages.HideSelection = false;
      this.treeViewImages.ImageIndex = 0;
      this.treeViewImages.ImageList = this.imageList;
      this.treeViewImages.Location = new System.Drawing.Point(9, 55);
      this.treeViewImages.Name = "treeViewImages";
      this.treeViewImages.SelectedImageIndex = 0;
      this.treeViewImages.ShowNodeToolTips = true;
      this.treeViewImages.Size = new System.Drawing.Size(323, 326);
      this.treeViewImages.TabIndex = 9;
      this.treeViewImages.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewImages_NodeMouseDoubleClick);
      this.treeViewImages.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewImages_AfterCheck);
      this.treeViewImages.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewImages_AfterSelect);
      // 
      // imageList
      // 
      this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageList.ImageSize = new System.Drawing.Size(16, 16);
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // btnAddImages
      // 
      this.btnAddImages.Location = new System.Drawing.Point(578, 5);
      this.btnAddImages.Name = "btnAddImages";
      this.btnAddImages.Size = new System.Drawing.Size(75, 23);
      this.btnAddImages.TabIndex = 8;
      this.btnAddImages.Text = "Add Images";
      this.btnAddImages.UseVisualStyleBackColor = true;
      this.btnAddImages.Click += new System.EventHandler(this.btnAddImages_Click);
      // 
      // btnBrowse
      // 
      this.btnBrowse.Location = new System.Drawing.Point(547, 5);
      this.btnBrowse.Name = "btnBrowse";
      this.btnBrowse.Size = new System.Drawing.Size(26, 23);
      this.btnBrowse.TabIndex = 1;
      this.btnBrowse.Text = "...";
      this.btnBrowse.UseVisualStyleBackColor = true;
      this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
      // 
      // cboImageFolder
      // 
      this.cboImageFolder.FormattingEnabled = true;
      this.cboImageFolder.Location = new System.Drawing.Point(9, 7);
      this.cboImageFolder.Name = "cboImageFolder";
      this.cboImageFolder.Size = new System.Drawing.Size(533, 21);
      this.cboImageFolder.TabIndex = 0;
      this.cboImageFolder.Text = "C:\\Sample Images";
      // 
      // okCancelPanel
      // 
      this.okCancelPanel.CancelEnabled = true;
      this.okCancelPanel.CancelVisible = true;
      this.okCancelPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.okCancelPanel.Location = new System.Drawing.Point(0, 419);
      this.okCancelPanel.Name = "okCancelPanel";
      this.okCancelPanel.OkEnabled = true;
      this.okCancelPanel.OkVisible = true;
      this.okCancelPanel.Size = new System.Drawing.Size(666, 45);
      this.okCancelPanel.TabIndex = 1;
      // 
      // ValidationDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(666, 464);
      this.Controls.Add(this.okCancelPanel);
      this.Controls.Add(this.tabControl);
      this.MaximizeBox = false;
      this.Name = "ValidationDialog";
      this.Text = "Validation";
      this.tabControl.ResumeLayout(false);
      this.tabAssertions.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.grpAssertion.ResumeLayout(false);
      this.tabResults.ResumeLayout(false);
      this.tabResults.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
