using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation;
using Cognex.InSight.Controls;
using Cognex.InSight.Validation.Resources;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
    /// <summary>
    /// Dialog box that allows the user to specify validation setup and
    /// execution including: setup actions, assertions, and named images to
    /// feed the validation process.
    /// </summary>
    public class ValidationDialog : Dialog
    {
        /// <summary>
        /// Each tab control is created once in the constructor and lives as long as the dialog; the
        /// tab pages hold them as child controls.
        /// </summary>
        private readonly ImagesControl ctlImages;
        private readonly SetupActionsControl ctlSetup;
        private readonly TestActionsControl ctlAssertions;
        private readonly TestCasesControl ctlTestCases;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.TabControl tabControl;
        private OkayCancelPanel pnlOkayCancel;
        private ImageList imageList;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Constructs a default validation dialog instance with all panels
        /// sized to default and initialized to contain no actions or images.
        /// </summary>
        public ValidationDialog()
        {
            // InitializeComponent must run before any AddTab call, because AddTab adds pages to
            // tabControl, which it creates.
            InitializeComponent();

            // Tabs appear in the order they are added here: test cases, images, setup actions,
            // then test actions.
            ctlTestCases = new TestCasesControl();
            AddTab(Resources.Validation.TestCases, ctlTestCases);

            ctlImages = new ImagesControl();
            AddTab(Resources.Validation.ImageActions, ctlImages);

            ctlSetup = new SetupActionsControl();
            AddTab(Resources.Validation.SetupActions, ctlSetup);

            ctlAssertions = new TestActionsControl();
            AddTab(Resources.Validation.TestActions, ctlAssertions);
        }

        /// <summary>
        /// Wraps a tab's control in a new page that it fills, so the control resizes with the
        /// dialog.
        /// </summary>
        private void AddTab(string text, Control ctl)
        {
            var page = new RadPageViewPage(text);
            ctl.Dock = DockStyle.Fill;
            page.Controls.Add(ctl);
            tabControl.Pages.Add(page);

        }

        /// <summary>
        /// Gets or sets the SolmetorInSight instance used to back setup actions
        /// and run images through asserted tests.
        /// </summary>
        public SolmetorInSight InSight
        {
            // Reads back only from the test actions tab. This matches the other tabs only because
            // the setter always gives all four tabs the same instance.
            get { return ctlAssertions.InSight; }

            set
            {
                // The same instance, including null, goes to every tab so that they all work
                // against one connected camera.
                ctlImages.InSight = value;
                ctlSetup.InSight = value;
                ctlAssertions.InSight = value;
                ctlTestCases.InSight = value;
            }
        }

        /// <summary>
        /// Gets or sets the SolmetorInSightDisplay which this dialog should use
        /// to load images and display black box test results.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            // Reads back from the images tab. The setter keeps the images and test actions tabs in
            // step; the other two tabs never receive a display.
            get { return ctlImages.Display; }

            set
            {
                // Images loads pictures into the display and test actions shows results on it, so
                // both must share one display.
                ctlImages.Display = value;
                ctlAssertions.Display = value;
            }
        }

        /// <summary>
        /// Gets or sets the TelvarenValidationInfo represented by this dialog box.
        /// </summary>
        public TelvarenValidationInfo ValidationInfo
        {
            // As with InSight, the getter reads from one tab and relies on the setter having given
            // every tab the same object.
            get { return ctlAssertions.ValidationInfo; }

            set
            {
                // Every tab edits parts of one shared validation object, so replacing it here
                // changes what all four tabs edit.
                ctlImages.ValidationInfo = value;
                ctlSetup.ValidationInfo = value;
                ctlAssertions.ValidationInfo = value;
                ctlTestCases.ValidationInfo = value;
            }
        }

        /// <summary>
        /// Sets the list of available assertion types from which the user
        /// can create new assertions.
        /// </summary>
        /// <param name="types">types is the list of assertion types from which
        /// the user can create new assertions.</param>
        public void SetAssertionTypes(List<string> types) { }

        /// <summary>
        /// Gets or sets the selected index in the list of supported assertion types.
        /// </summary>
        /// <remarks>
        /// This corresponds to the list provided by the user when SetAssertionTypes was called.
        /// </remarks>
        public int AssertionTypeIndex
        {
            get { return -1; }
            set { }
        }

        /// <summary>
        /// Sets the action nodes list to contain the given setup nodes.
        /// </summary>
        /// <param name="nodes"></param>
        public void SetNodes(List<TreeNode> nodes) { }

        /// <summary>
        /// Sets the assertions currently in place, and selects whichever one is
        /// currently selected (most recently edited.)
        /// </summary>
        /// <param name="nodes">The nodes representing assertions to display in the dialog.</param>
        /// <param name="selectedNode">The node instance within the previous array that should be displayed for editing</param>
        public void SetAssertions(List<TreeNode> nodes, TreeNode selectedNode) { }

        /// <summary>
        /// Clears the user selected assertion, if any.
        /// </summary>
        public void ClearAssertionSelection() { }

        /// <summary>
        /// Clears the user selected symbol, if any.
        /// </summary>
        public void ClearSymbolSelection() { }

        /// <summary>
        /// Sets the edit control that should display assertion details.
        /// </summary>
        /// <param name="editCtl"></param>
        public void SetAssertionEditControl(Control editCtl) { }

        /// <summary>
        /// Gets or sets a value indicating whether the Add Assertion action should
        /// be enabled or disabled.
        /// </summary>
        /// <value><c>true</c> to enable, <c>false</c> to disable.</value>
        /// <remarks>
        /// This value does not indicate whether the Add Assertion button is visible or
        /// not, only whether or not it is active and can be clicked.
        /// </remarks>
        public bool AddAssertionEnabled { get { return false; } set { } }

        /// <summary>
        /// Gets or sets a value indicating whether the Delete Assertion action should
        /// be enabled or disabled.
        /// </summary>
        /// <value><c>true</c> to enable, <c>false</c> to disable.</value>
        /// <remarks>
        /// This value does not indicate whether the Delete Assertion button is visible or
        /// not, only whether or not it is active and can be clicked.
        /// </remarks>
        public bool DeleteAssertionEnabled { get { return false; } set { } }

        /// <summary>
        /// Gets or sets a value indicating whether the Assertion Type list should be
        /// enabled or disabled.
        /// </summary>
        /// <value><c>true</c> to enable, <c>false</c> to disable.</value>
        /// <remarks>
        /// This value does not indicate whether the Assertion Type list is visible or
        /// not, only whether or not the user can modify the currently selected type.
        /// </remarks>
        public bool AssertionTypeEnabled { get { return false; } set { } }

        /// <summary>
        /// Sets the image files image source nodes to contain the given image file nodes
        /// </summary>
        /// <param name="fileNodes"></param>
        public void SetImageFiles(List<TreeNode> fileNodes) { }

        /// <summary>
        /// Runs on FormClosing, before the form is gone, so these tabs can still reach their
        /// controls and shared data while they finish up. Only the images, setup and test actions
        /// tabs are told here.
        /// </summary>
        private void ValidationDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            ctlImages.OnClosing();
            ctlSetup.OnClosing();
            ctlAssertions.OnClosing();
        }

        protected override SpecificDialogOptions GetDialogOptions()
        {
            // Lets the dialog be minimized and maximized through the base Dialog's options.
            return new SpecificDialogOptions {AllowMinimizeAndMaximize = true};
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and owns designer parts such as
            // imageList. The null check covers disposal when construction never got that far.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationDialog));
            this.tabControl = new Cognex.InSight.Controls.UI.TabControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.StripButtons = ((Telerik.WinControls.UI.StripViewButtons)((((Telerik.WinControls.UI.StripViewButtons.Forward | Telerik.WinControls.UI.StripViewButtons.Backward) 
            | Telerik.WinControls.UI.StripViewButtons.Up) 
            | Telerik.WinControls.UI.StripViewButtons.Down)));
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ValidationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.Name = "ValidationDialog";
            this.RootElement.ApplyShapeToControl = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ValidationDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
