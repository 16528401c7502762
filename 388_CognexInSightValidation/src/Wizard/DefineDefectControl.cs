/*
 * A wizard page for defining defect tests: a checkable, editable tree lists the defects, a picture
 * box with first, previous, next and last buttons shows the current image, and a lower group edits
 * the selected defect's test type. The control acts as a passive view, and each control event
 * handler except the paint handler forwards to the DefineDefectController built in the
 * constructor. The controller pushes state back through the IDefineDefectView members. Members
 * that repopulate a list detach that list's change handler while they work, so programmatic
 * updates do not echo back to the controller. Lock state and pass/fail status live here: lock
 * changes raise LockChanged, and status changes repaint a colored border around the picture.
 */
namespace Cognex.InSight.Validation.Wizard {
    using Cognex.Telvaren.JobValidation;
    using Cognex.Explorer;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Cognex.Telvaren.JobValidation.ImageActions;
    using Cognex.InSight.Validation;
    using Cognex.InSight.Validation.Resources;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System;
    using Control = System.Windows.Forms.Control;
    using DockStyle = System.Windows.Forms.DockStyle;
    using Form = System.Windows.Forms.Form;
    using ImageList = System.Windows.Forms.ImageList;
    using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
    using Label = System.Windows.Forms.Label;
    using Panel = System.Windows.Forms.Panel;
    using PaintEventArgs = System.Windows.Forms.PaintEventArgs;
    using Pen = System.Drawing.Pen;
    using PictureBox = System.Windows.Forms.PictureBox;
    using RadDropDownList = Telerik.WinControls.UI.RadDropDownList;
    using RadTreeNode = Telerik.WinControls.UI.RadTreeNode;
    using SplitContainer = System.Windows.Forms.SplitContainer;
    using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;
    using ToolTip = System.Windows.Forms.ToolTip;
    using TreeView = Cognex.InSight.Controls.UI.TreeView;
    using TreeNodeCheckedEventArgs = Telerik.WinControls.UI.TreeNodeCheckedEventArgs;
    using TreeNodeValueChangingEventArgs = Telerik.WinControls.UI.TreeNodeValueChangingEventArgs;
    using RadTreeViewEventArgs = Telerik.WinControls.UI.RadTreeViewEventArgs;
    using TextBox=Cognex.InSight.Controls.UI.TextBox;
    using UserControl = System.Windows.Forms.UserControl;

    /// <summary>
    /// This class is responsible for implementing the visual components of the Define Defects
    /// Image Validation UI.
    /// </summary>
    public class DefineDefectControl : UserControl, IWizardControl, ILockWizardControl, IDefineDefectView, IHaveLayoutConstraints {
        /// <summary>
        /// Created after every child control exists, so any view call the controller makes
        /// afterwards finds the controls built; all public state below is stored in the controller,
        /// not here.
        /// </summary>
        private readonly DefineDefectController mController;
        /// <summary>
        /// Holds BeginEditDeferred as a typed delegate so SetDefects can hand it to BeginInvoke
        /// with the node as its argument.
        /// </summary>
        private readonly Action<RadTreeNode> actBeginEditDeferred;

        /// <summary>
        /// Shared backing value for both Lock members: IDefineDefectView.Lock writes it and raises
        /// LockChanged, and ILockWizardControl.Lock only reads it.
        /// </summary>
        private bool mLock;

        /// <summary>
        /// Owns the ImageList and ToolTip created in InitializeComponent; Dispose releases it.
        /// </summary>
        private IContainer components = null;
        private DropDownList cboImageFiles;
        private ToolTip toolTip;
        private ImageList imgDefectTests;
        private GroupBox grpDefect;
        private Label lblAssertionType;
        private Label lblDefectHelp;
        private DropDownList cboTestActionType;
        private Panel pnlEditControl;
        private SplitContainer splitContainer1;
        private GroupBox grpDefects;
        private Button btnRename;
        private Button btnDeleteDefect;
        private Button btnAddDefect;
        private TreeView treeDefects;
        private GroupBox grpImage;
        private Button btnFirstImage;
        private Button btnLastImage;
        private Button btnPreviousImage;
        private Button btnNextImage;
        private PictureBox pictureBox;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tblDefineDefectControl;

        public DefineDefectControl() {
            this.InitializeComponent();
            // Must run after InitializeComponent, because it fills cboTestActionType, which only
            // exists once that method has built it.
            this.InitializeDropDowns();

            // Do not use designer otherwise it gets overwritten by image from designer file.
            this.btnFirstImage.Image = ExplorerImageList.GetIcon(ExplorerIcons.Bookmark, false, true);
            this.btnPreviousImage.Image = ExplorerImageList.GetIcon(ExplorerIcons.CameraCapturePrevious, false, true);
            this.btnNextImage.Image = ExplorerImageList.GetIcon(ExplorerIcons.CameraCapture, false, true);
            this.btnLastImage.Image = ExplorerImageList.GetIcon(ExplorerIcons.CameraCaptureNext, false, true);
            this.actBeginEditDeferred = BeginEditDeferred;
            // The controller receives this view, so it can drive the IDefineDefectView members
            // from here on.
            this.mController = new DefineDefectController(this);
        }

        /// <summary>
        /// This function is passed to Invoke in treeDefects_NodeCheckedChanged
        /// so that it can put a node into editing mode following a check. Calling 
        /// RadTreeNode.BeginEdit on a control more than once can lead to an unhandled
        /// exception, so this gets called once at end of bulk processing rather than 
        /// once per each NodeChecked event.
        /// </summary>
        /// <param name="node">Tree node to put into editing mode</param>
        private void BeginEditDeferred(RadTreeNode node) {
            node.BeginEdit();
        }
        
        /// <summary>
        /// Loads four default assertion names. SetTestActionTypes may later replace them. The
        /// change handler is attached only after the items are in, because InitializeComponent does
        /// not wire it for this dropdown.
        /// </summary>
        private void InitializeDropDowns() {
            // Load options for actions.
            this.cboTestActionType.Items.Add(Validation.Is_True);
            this.cboTestActionType.Items.Add(Validation.Is_Less_Than);
            this.cboTestActionType.Items.Add(Validation.Is_Greater_Than);
            this.cboTestActionType.Items.Add(Validation.Is_In_Range);
            this.cboTestActionType.SelectedIndexChanged += this.cboTestActionType_SelectedIndexChanged;
        }

        /// <summary>
        /// This function is responsible for setting and getting the validation info 
        /// for the user control. The validation info is passed between different 
        /// controls in the ImageValidationWizard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TelvarenValidationInfo ValidationInfo {
            // Pass-through to the controller; the control keeps no copy of the validation info.
            get { return this.mController.ValidationInfo; }
            set { this.mController.ValidationInfo = value; }
        }

        /// <summary>
        /// This function is responsible for getting and setting the cognex insight object 
        /// for the current insight. The InSight object is passed along to the various 
        /// controls that manipulate data in the ImageValidationWizard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight {
            get { return this.mController.InSight; }
            set { this.mController.InSight = value; }
        }

        /// <summary>
        /// This function is responsible for getting and setting the display object 
        /// relating to the image validation wizard. The Display object is passed now, 
        /// so that you know which display is associated to the wizard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display {
            get { return mController.Display; }
            set { this.mController.Display = value; }
        }

        /// <summary>
        /// Forwards the action the wizard should start on; the controller decides how it maps to
        /// defects and images.
        /// </summary>
        public void SetStartingAction(TelvarenValidationActionBase actionBase) {
            this.mController.SetStartingAction(actionBase);
        }
        
        #region IWizardControl Implementation

        /// <summary>
        /// Maps the wizard's visibility onto the control's own Visible property, so hiding the page
        /// hides the whole control.
        /// </summary>
        bool IWizardControl.Visible {
            get {
                return this.Visible;
            }
            set {
                this.Visible = value;
            }
        }

        /// <summary>
        /// Editing state is managed entirely by the controller; the control only relays the
        /// wizard's begin and end calls.
        /// </summary>
        void IWizardControl.BeginEdit() {
            this.mController.BeginEdit();
        }

        void IWizardControl.EndEdit() {
            this.mController.EndEdit();
        }

        /// <summary>
        /// The variant text fills the placeholder in the localized title format string.
        /// </summary>
        string IWizardControl.GetTitleString(string variant) {
            return string.Format(Validation.ImageTestSetup, variant);
        }

        string IWizardControl.GetHelpString() {
            return Validation.DefineDefectsHelp;
        }

        #endregion

        #region System.Control events

        /// <summary>
        /// Wired to btnFirstImage in InitializeComponent despite the name; btnPlayLast_Click below
        /// is likewise wired to btnLastImage.
        /// </summary>
        private void btnPlayFirst_Click(object sender, EventArgs e) {
            mController.OnFirstImage();
        }

        private void btnPreviousImage_Click(object sender, EventArgs e) {
            mController.OnPreviousImage();
        }

        private void btnNextImage_Click(object sender, EventArgs e) {
            mController.OnNextImage();
        }

        private void btnPlayLast_Click(object sender, EventArgs e) {
            mController.OnLastImage();
        }

        private void btnAddDefect_Click(object sender, EventArgs e) {
            this.mController.OnAddDefect();
        }

        private void btnDeleteDefect_Click(object sender, EventArgs e) {
            // Passes the tree's current selection as it stands, which may be null when nothing is
            // selected; the controller decides what to delete.
            this.mController.OnDeleteDefect(this.treeDefects.SelectedNode);
        }

        private void cboImageFiles_SelectedIndexChanged(object sender, EventArgs e) {
            this.mController.OnImageFileSelected(this.cboImageFiles.SelectedIndex);
        }

        private void treeDefects_ValueChanging(object sender, TreeNodeValueChangingEventArgs e) {
            // The controller's return value becomes Cancel, so true rejects the edit and the node
            // keeps its old text. A non-string new value reaches the controller as null through
            // the as cast.
            e.Cancel = this.mController.OnDefectRenamed(e.Node, e.NewValue as string);
        }

        private void treeDefects_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e) {
            // This handler stays attached while SetDefects rebuilds the tree; only
            // SelectedNodeChanged is detached there.
            this.mController.OnDefectChecked(e.Node);
        }

        private void treeDefects_SelectedNodeChanged(object sender, RadTreeViewEventArgs e) {
            this.mController.OnDefectSelected(e.Node);
        }

        private void cboTestActionType_SelectedIndexChanged(object sender, EventArgs e) {
            this.mController.OnTestActionTypeChanged(this.cboTestActionType.SelectedIndex);
        }

        private void treeDefects_KeyDown(object sender, KeyEventArgs e) {
            // Only the key code is passed on, so modifier state is not visible to the controller.
            this.mController.OnKeyDown(e.KeyCode);
        }

        private void btnRename_Click(object sender, EventArgs e) {
            this.mController.OnRenameDefect();
        }

        #endregion

        #region IDefineDefectView Implementation

        /// <summary>
        /// Setting ImageLocation makes the picture box load the image from that path; the border
        /// painted by pictureBox_Paint is drawn on top of it.
        /// </summary>
        string IDefineDefectView.LocalImageFile {
            get {
                return this.pictureBox.ImageLocation;
            }
            set {
                this.pictureBox.ImageLocation = value;
            }
        }

        string IDefineDefectView.CurrentImageFile {
            get {
                return this.cboImageFiles.SelectedText;
            }
            set {
                // Detaching the handler keeps a programmatic selection by the controller from
                // calling OnImageFileSelected back into the controller.
                this.cboImageFiles.SelectedIndexChanged -= this.cboImageFiles_SelectedIndexChanged;

                this.cboImageFiles.SelectedText = value;

                this.cboImageFiles.SelectedIndexChanged += this.cboImageFiles_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Replaces the whole file list. A null list throws on ToArray, and duplicate names become
        /// separate items. The handler is detached so clearing and refilling raises no selection
        /// callback.
        /// </summary>
        void IDefineDefectView.SetImageFiles(List<string> files) {
            this.cboImageFiles.SelectedIndexChanged -= this.cboImageFiles_SelectedIndexChanged;

            // Populate the image filename dropdown.
            this.cboImageFiles.Items.SafeClear();
            this.cboImageFiles.Items.AddRange(files.ToArray());

            this.cboImageFiles.SelectedIndexChanged += this.cboImageFiles_SelectedIndexChanged;
        }

        /// <summary>
        /// Each navigation button's enabled state is set by the controller, for example to disable
        /// First and Previous on the first image.
        /// </summary>
        bool IDefineDefectView.FirstImageEnabled {
            get {
                return this.btnFirstImage.Enabled;
            }
            set {
                this.btnFirstImage.Enabled = value;
            }
        }

        bool IDefineDefectView.PreviousImageEnabled {
            get {
                return this.btnPreviousImage.Enabled;
            }
            set {
                this.btnPreviousImage.Enabled = value;
            }
        }

        bool IDefineDefectView.NextImageEnabled {
            get {
                return this.btnNextImage.Enabled;
            }
            set {
                this.btnNextImage.Enabled = value;
            }
        }

        bool IDefineDefectView.LastImageEnabled {
            get {
                return this.btnLastImage.Enabled;
            }
            set {
                this.btnLastImage.Enabled = value;
            }
        }

        /// <summary>
        /// Rebuilds the tree from the given nodes with SelectedNodeChanged detached, so clearing
        /// and re-selecting does not report back to the controller. If defects is null, the tree is
        /// left empty and selected is ignored. For three nodes with the second selected and edit
        /// true, the tree shows all three, selects the second, and starts editing it after this
        /// call returns.
        /// </summary>
        void IDefineDefectView.SetDefects(List<RadTreeNode> defects, RadTreeNode selected, bool edit) {
            this.treeDefects.SelectedNodeChanged -= this.treeDefects_SelectedNodeChanged;

            // Clear any checkmarks on the defects.
            this.treeDefects.ResetSelectedNodes();

            // Remove old Defects
            this.treeDefects.Nodes.Clear();

            if(defects != null) {
                // Set the new test defects.
                this.treeDefects.Nodes.AddRange(defects.ToArray());
                this.treeDefects.SelectedNode = selected;

                if(selected != null && edit) {
                    // BeginInvoke queues the edit to run after the current message finishes, so
                    // each SetDefects call begins editing at most once.
                    BeginInvoke(this.actBeginEditDeferred, selected);
                }
            }

            this.treeDefects.SelectedNodeChanged += this.treeDefects_SelectedNodeChanged;
        }

        bool IDefineDefectView.DeleteDefectEnabled {
            get {
                return this.btnDeleteDefect.Enabled;
            }
            set {
                this.btnDeleteDefect.Enabled = value;
            }
        }

        /// <summary>
        /// Swaps the editor shown for the selected defect. Only the first child is disposed, so the
        /// panel is expected to hold at most one editor. The old editor is disposed and must not be
        /// reused by the caller, and passing null just empties the panel.
        /// </summary>
        void IDefineDefectView.SetTestControl(Control editControl) {
            if(this.pnlEditControl.Controls.Count >= 1) {
                Control c = this.pnlEditControl.Controls[0];
                this.pnlEditControl.Controls.Clear();
                c.Dispose();
            }
            if(editControl != null) {
                editControl.Dock = DockStyle.Fill;
                this.pnlEditControl.Controls.Add(editControl);
            }
        }

        /// <summary>
        /// Replaces the assertion names, including the four defaults from InitializeDropDowns; a
        /// null list throws on ToArray.
        /// </summary>
        void IDefineDefectView.SetTestActionTypes(List<string> testActionTypes) {
            this.cboTestActionType.SelectedIndexChanged -= this.cboTestActionType_SelectedIndexChanged;

            this.cboTestActionType.Items.SafeClear();
            this.cboTestActionType.Items.AddRange(testActionTypes.ToArray());

            this.cboTestActionType.SelectedIndexChanged += this.cboTestActionType_SelectedIndexChanged;
        }

        void IDefineDefectView.SetTestActionType(int index) {
            // The index is applied silently, since the controller supplying it already knows the
            // choice and needs no OnTestActionTypeChanged call.
            this.cboTestActionType.SelectedIndexChanged -= this.cboTestActionType_SelectedIndexChanged;

            this.cboTestActionType.SelectedIndex = index;

            this.cboTestActionType.SelectedIndexChanged += this.cboTestActionType_SelectedIndexChanged;
        }

        bool IDefineDefectView.TestActionTypeEnabled {
            get {
                return this.cboTestActionType.Enabled;
            }
            set {
                this.cboTestActionType.Enabled = value;
            }
        }

        void IDefineDefectView.SetDefectHelp(string text) {
            this.lblDefectHelp.Text = text;
        }

        /// <summary>
        /// Walks up the parent chain to the nearest enclosing Form and returns null if the control
        /// is not yet hosted in one.
        /// </summary>
        Form IDefineDefectView.GetForm() {
            Form form = null;

            for(Control control = this; control != null; control = control.Parent) {
                if(control is Form) {
                    form = control as Form;

                    break;
                }
            }

            return form;
        }

        /// <summary>
        /// The tooltip is attached to the picture box, so it shows when the pointer is over the
        /// image.
        /// </summary>
        string IDefineDefectView.ImageFileToolTip {
            get { return this.toolTip.GetToolTip(this.pictureBox); }
            set { this.toolTip.SetToolTip(this.pictureBox, value); }
        }

        /// <summary>
        /// Replaces the tree's icon list, and null leaves it empty. The tree's ImageIndex is 0, so
        /// the first image is the default node icon.
        /// </summary>
        void IDefineDefectView.SetTreeIcons(List<Image> images) {
            this.imgDefectTests.Images.Clear();
            if(images != null) {
                this.imgDefectTests.Images.AddRange(images.ToArray());
            }
        }

        bool IDefineDefectView.RenameDefectEnabled {
            get {
                return this.btnRename.Enabled;
            }

            set {
                this.btnRename.Enabled = value;
            }
        }

        #endregion

        #region Image Status

        /// <summary>
        /// Starts as Pending, which pictureBox_Paint treats as no border.
        /// </summary>
        private ImagePassFailStatus mImageStatus = ImagePassFailStatus.Pending;

        ImagePassFailStatus IDefineDefectView.ImageStatus {
            get {
                return this.mImageStatus;
            }
            set {
                // Invalidates only on a real change, so repeated assignments of the same status
                // cause no repaint.
                if(this.mImageStatus != value) {
                    this.mImageStatus = value;
                
                    // Show the new border color for tested
                    this.pictureBox.Invalidate();
                }
            }
        }

        /// <summary>
        /// The setter raises LockChanged on every assignment, even when the value is unchanged.
        /// </summary>
        bool IDefineDefectView.Lock {
            get {
                return this.mLock;
            }
            set {
                this.mLock = value;
                FireLockChanged();
            }
        }

        /// <summary>
        /// Pass draws a lime border, Fail and Error draw red, and any other status draws none.
        /// Width and height are reduced by one because DrawRectangle covers one extra pixel: for a
        /// 200 by 100 box, the rectangle 0,0,199,99 spans pixels 0 to 199 and 0 to 99, keeping the
        /// right and bottom edges visible.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e) {
            Pen pen = null;

            // Draw the border around the image
            switch(this.mImageStatus) {
            case ImagePassFailStatus.Pass:
                pen = Pens.Lime;
                break;
            case ImagePassFailStatus.Fail:
            case ImagePassFailStatus.Error:
                pen = Pens.Red;
                break;
            }

            if(pen != null) {
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, this.pictureBox.Width - 1, this.pictureBox.Height - 1));
            }
        }
        #endregion

        #region ILockWizardControl Implementation

        /// <summary>
        /// This function implements the bool getter for
        /// the Cognex.InSight.Controls.UI.ILockWizardControl.Lock
        /// interface
        /// </summary>
        bool ILockWizardControl.Lock {
            // Reads the same field that IDefineDefectView.Lock writes.
            get { return this.mLock; }
        }

        /// <summary>
        /// This event handler implements the Cognex.InSight.
        /// Controls.UI.ILockWizardControl.LockChanged events
        /// </summary>
        event EventHandler ILockWizardControl.LockChanged {
            // Subscriptions made through the interface are stored on the private LockChanged
            // event, so FireLockChanged reaches them.
            add {
                this.LockChanged += value;
            }
            remove {
                this.LockChanged -= value;
            }
        }

        /// <summary>
        /// This function implements the event handler for the
        /// Cognex.InSight.Controls.UI.ILockWizardControl.LockChanged
        /// event
        /// </summary>
        private event EventHandler LockChanged;

        /// <summary>
        /// This function fires the Cognex.InSight.Controls.
        /// UI.ILockWizardControl.LockChanged
        /// </summary>
        private void FireLockChanged() {
            // The null check skips raising the event when no one has subscribed.
            if(this.LockChanged != null) {
                this.LockChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Tells the hosting wizard to autosize its buttons for this page.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
            return new LayoutConstraints{
                ButtonsShouldAutosize = true,
            };
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposing the components container releases the image list and tooltip; child controls
        /// are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: tblDefineDefectControl holds the image dropdown in row 0, the split
        /// container in row 1, and the defect group in row 2. The split container holds the defect
        /// tree and its three buttons on the left, and the image and navigation buttons on the
        /// right. Layout is suspended and initialization begun for every control before properties
        /// are applied, then resumed at the end. Sizes and text come from the resource manager.
        /// cboTestActionType gets no change handler here; InitializeDropDowns attaches it.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DefineDefectControl));
            this.splitContainer1 = new SplitContainer();
            this.grpDefects = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.treeDefects = new TreeView();
            this.imgDefectTests = new ImageList(this.components);
            this.btnDeleteDefect = new Button();
            this.btnRename = new Button();
            this.btnAddDefect = new Button();
            this.grpImage = new GroupBox();
            this.btnFirstImage = new Button();
            this.btnLastImage = new Button();
            this.btnPreviousImage = new Button();
            this.btnNextImage = new Button();
            this.pictureBox = new PictureBox();
            this.cboImageFiles = new DropDownList();
            this.toolTip = new ToolTip(this.components);
            this.grpDefect = new GroupBox();
            this.pnlEditControl = new Panel();
            this.cboTestActionType = new DropDownList();
            this.lblAssertionType = new Label();
            this.lblDefectHelp = new Label();
            this.tblDefineDefectControl = new TableLayoutPanel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.grpDefects)).BeginInit();
            this.grpDefects.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.treeDefects)).BeginInit();
            ((ISupportInitialize)(this.btnDeleteDefect)).BeginInit();
            ((ISupportInitialize)(this.btnRename)).BeginInit();
            ((ISupportInitialize)(this.btnAddDefect)).BeginInit();
            ((ISupportInitialize)(this.grpImage)).BeginInit();
            this.grpImage.SuspendLayout();
            ((ISupportInitialize)(this.btnFirstImage)).BeginInit();
            ((ISupportInitialize)(this.btnLastImage)).BeginInit();
            ((ISupportInitialize)(this.btnPreviousImage)).BeginInit();
            ((ISupportInitialize)(this.btnNextImage)).BeginInit();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            ((ISupportInitialize)(this.cboImageFiles)).BeginInit();
            ((ISupportInitialize)(this.grpDefect)).BeginInit();
            this.grpDefect.SuspendLayout();
            ((ISupportInitialize)(this.cboTestActionType)).BeginInit();
            this.tblDefineDefectControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.grpDefects);
            this.splitContainer1.Panel2.Controls.Add(this.grpImage);
            // 
            // grpDefects
            // 
            this.grpDefects.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpDefects.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpDefects, "grpDefects");
            this.grpDefects.Name = "grpDefects";
            this.grpDefects.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpDefects.RootElement.Padding")));
            this.grpDefects.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.treeDefects, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDeleteDefect, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnRename, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnAddDefect, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // treeDefects
            // 
            this.treeDefects.AllowEdit = true;
            resources.ApplyResources(this.treeDefects, "treeDefects");
            this.treeDefects.CheckBoxes = true;
            this.tableLayoutPanel1.SetColumnSpan(this.treeDefects, 4);
            this.treeDefects.HideSelection = false;
            this.treeDefects.ImageIndex = 0;
            this.treeDefects.ImageList = this.imgDefectTests;
            this.treeDefects.Name = "treeDefects";
            this.treeDefects.ShowRootLines = false;
            this.treeDefects.SpacingBetweenNodes = -1;
            this.treeDefects.ValueChanging += new Telerik.WinControls.UI.TreeNodeValueChangingEventHandler(this.treeDefects_ValueChanging);
            this.treeDefects.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeDefects_SelectedNodeChanged);
            this.treeDefects.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.treeDefects_NodeCheckedChanged);
            this.treeDefects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeDefects_KeyDown);
            // 
            // imgDefectTests
            // 
            this.imgDefectTests.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgDefectTests, "imgDefectTests");
            this.imgDefectTests.TransparentColor = Color.Transparent;
            // 
            // btnDeleteDefect
            // 
            resources.ApplyResources(this.btnDeleteDefect, "btnDeleteDefect");
            this.btnDeleteDefect.Name = "btnDeleteDefect";
            this.btnDeleteDefect.RootElement.MinSize = new Size(74, 24);
            this.btnDeleteDefect.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDeleteDefect.RootElement.Padding")));
            this.btnDeleteDefect.Click += new EventHandler(this.btnDeleteDefect_Click);
            // 
            // btnRename
            // 
            resources.ApplyResources(this.btnRename, "btnRename");
            this.btnRename.Name = "btnRename";
            this.btnRename.RootElement.MinSize = new Size(74, 24);
            this.btnRename.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRename.RootElement.Padding")));
            this.btnRename.Click += new EventHandler(this.btnRename_Click);
            // 
            // btnAddDefect
            // 
            resources.ApplyResources(this.btnAddDefect, "btnAddDefect");
            this.btnAddDefect.Name = "btnAddDefect";
            this.btnAddDefect.RootElement.MinSize = new Size(74, 24);
            this.btnAddDefect.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddDefect.RootElement.Padding")));
            this.btnAddDefect.Click += new EventHandler(this.btnAddDefect_Click);
            // 
            // grpImage
            // 
            this.grpImage.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpImage.Controls.Add(this.btnFirstImage);
            this.grpImage.Controls.Add(this.btnLastImage);
            this.grpImage.Controls.Add(this.btnPreviousImage);
            this.grpImage.Controls.Add(this.btnNextImage);
            this.grpImage.Controls.Add(this.pictureBox);
            resources.ApplyResources(this.grpImage, "grpImage");
            this.grpImage.Name = "grpImage";
            this.grpImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpImage.RootElement.Padding")));
            this.grpImage.TabStop = false;
            // 
            // btnFirstImage
            // 
            resources.ApplyResources(this.btnFirstImage, "btnFirstImage");
            this.btnFirstImage.Name = "btnFirstImage";
            this.btnFirstImage.RootElement.MaxSize = new Size(24, 24);
            this.btnFirstImage.RootElement.MinSize = new Size(24, 24);
            this.btnFirstImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnFirstImage.RootElement.Padding")));
            this.btnFirstImage.Click += new EventHandler(this.btnPlayFirst_Click);
            // 
            // btnLastImage
            // 
            resources.ApplyResources(this.btnLastImage, "btnLastImage");
            this.btnLastImage.Name = "btnLastImage";
            this.btnLastImage.RootElement.MaxSize = new Size(24, 24);
            this.btnLastImage.RootElement.MinSize = new Size(24, 24);
            this.btnLastImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnLastImage.RootElement.Padding")));
            this.btnLastImage.Click += new EventHandler(this.btnPlayLast_Click);
            // 
            // btnPreviousImage
            // 
            resources.ApplyResources(this.btnPreviousImage, "btnPreviousImage");
            this.btnPreviousImage.Name = "btnPreviousImage";
            this.btnPreviousImage.RootElement.MaxSize = new Size(24, 24);
            this.btnPreviousImage.RootElement.MinSize = new Size(24, 24);
            this.btnPreviousImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnPreviousImage.RootElement.Padding")));
            this.btnPreviousImage.Click += new EventHandler(this.btnPreviousImage_Click);
            // 
            // btnNextImage
            // 
            resources.ApplyResources(this.btnNextImage, "btnNextImage");
            this.btnNextImage.Name = "btnNextImage";
            this.btnNextImage.RootElement.MaxSize = new Size(24, 24);
            this.btnNextImage.RootElement.MinSize = new Size(24, 24);
            this.btnNextImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnNextImage.RootElement.Padding")));
            this.btnNextImage.Click += new EventHandler(this.btnNextImage_Click);
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            // 
            // cboImageFiles
            // 
            resources.ApplyResources(this.cboImageFiles, "cboImageFiles");
            this.cboImageFiles.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboImageFiles.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboImageFiles.Name = "cboImageFiles";
            this.cboImageFiles.RootElement.MinSize = new Size(60, 20);
            this.cboImageFiles.SelectedTextValue = null;
            this.cboImageFiles.SuspendSelectionEvents = false;
            this.cboImageFiles.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboImageFiles_SelectedIndexChanged);
            // 
            // grpDefect
            // 
            this.grpDefect.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpDefect.Controls.Add(this.pnlEditControl);
            this.grpDefect.Controls.Add(this.cboTestActionType);
            this.grpDefect.Controls.Add(this.lblAssertionType);
            this.grpDefect.Controls.Add(this.lblDefectHelp);
            resources.ApplyResources(this.grpDefect, "grpDefect");
            this.grpDefect.Name = "grpDefect";
            this.grpDefect.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpDefect.RootElement.Padding")));
            this.grpDefect.TabStop = false;
            // 
            // pnlEditControl
            // 
            resources.ApplyResources(this.pnlEditControl, "pnlEditControl");
            this.pnlEditControl.Name = "pnlEditControl";
            // 
            // cboTestActionType
            // 
            this.cboTestActionType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboTestActionType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.cboTestActionType, "cboTestActionType");
            this.cboTestActionType.Name = "cboTestActionType";
            this.cboTestActionType.RootElement.MinSize = new Size(60, 20);
            this.cboTestActionType.SelectedTextValue = null;
            this.cboTestActionType.SuspendSelectionEvents = false;
            // 
            // lblAssertionType
            // 
            resources.ApplyResources(this.lblAssertionType, "lblAssertionType");
            this.lblAssertionType.Name = "lblAssertionType";
            // 
            // lblDefectHelp
            // 
            resources.ApplyResources(this.lblDefectHelp, "lblDefectHelp");
            this.lblDefectHelp.Name = "lblDefectHelp";
            // 
            // tblDefineDefectControl
            // 
            resources.ApplyResources(this.tblDefineDefectControl, "tblDefineDefectControl");
            this.tblDefineDefectControl.Controls.Add(this.cboImageFiles, 0, 0);
            this.tblDefineDefectControl.Controls.Add(this.grpDefect, 0, 2);
            this.tblDefineDefectControl.Controls.Add(this.splitContainer1, 0, 1);
            this.tblDefineDefectControl.Name = "tblDefineDefectControl";
            // 
            // DefineDefectControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblDefineDefectControl);
            this.Name = "DefineDefectControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.grpDefects)).EndInit();
            this.grpDefects.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.treeDefects)).EndInit();
            ((ISupportInitialize)(this.btnDeleteDefect)).EndInit();
            ((ISupportInitialize)(this.btnRename)).EndInit();
            ((ISupportInitialize)(this.btnAddDefect)).EndInit();
            ((ISupportInitialize)(this.grpImage)).EndInit();
            this.grpImage.ResumeLayout(false);
            ((ISupportInitialize)(this.btnFirstImage)).EndInit();
            ((ISupportInitialize)(this.btnLastImage)).EndInit();
            ((ISupportInitialize)(this.btnPreviousImage)).EndInit();
            ((ISupportInitialize)(this.btnNextImage)).EndInit();
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            ((ISupportInitialize)(this.cboImageFiles)).EndInit();
            ((ISupportInitialize)(this.grpDefect)).EndInit();
            this.grpDefect.ResumeLayout(false);
            this.grpDefect.PerformLayout();
            ((ISupportInitialize)(this.cboTestActionType)).EndInit();
            this.tblDefineDefectControl.ResumeLayout(false);
            this.tblDefineDefectControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
