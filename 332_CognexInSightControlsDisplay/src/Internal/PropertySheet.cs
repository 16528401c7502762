namespace Cognex.InSight.Controls.Display.Internal 
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Diagnostics;

	using Cognex.Telvaren.Framework;
	using Cognex.Telvaren.Controls;
	using Cognex.Telvaren.Common;
	using Cognex.InSight;
	using Cognex.InSight.Graphic;
	using Cognex.InSight.Internal;	/* For SolmetorUndoHandler */
	using Cognex.InSight.Controls.Internal;
	using Cognex.InSight.Controls.Display.Resources;
	using Cognex.Common;
	using System.Collections.Generic;
	using Cognex.InSight.Controls.UI;
	using Cognex.InSight.Controls.UI.Behavior;
	using Telerik.WinControls.Primitives;

	/// <summary>Form that edits the arguments of a cell's function.  The work is done
	/// by a <c>PropertySheetController</c>; this form supplies the menus, tool bar,
	/// argument panel, help text and the OK, Cancel and Run buttons.
	///</summary>
	public class PropertySheet : PropertySheetBase, IPropertySheetView, IHaveLayoutConstraints
	{
		private static TraceSwitch mSwitch = new TraceSwitch("PropertySheet", "Trace Level");

		private String mStatusText = "";

		private String mErrorText = "";

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The image source for the menu and tool bar.
		/// </summary>
		private Cognex.Explorer.ExplorerImageList mImageSource;

		private Cognex.InSight.Controls.UI.Button btnCancel;
		
		private Cognex.InSight.Controls.UI.Button btnOK;
		
		private Cognex.InSight.Controls.UI.Button btnRun;
		
		private System.Windows.Forms.ErrorProvider errorProvider;

		private System.Windows.Forms.ErrorProvider statusProvider;

		private Cognex.InSight.Controls.UI.GroupBox mgrpHelp;

		private System.Windows.Forms.Label lblArgumentName;

		private System.Windows.Forms.Label lblHelp;

		private String mHelpKeyword = InSightDisplay.PropertySheetHelpTopic;

		private System.Windows.Forms.ToolTip toolTip1;

		private Cognex.InSight.Controls.UI.Controls.MenuBar menuBar1;

		private Telerik.WinControls.UI.RadMenuItem mnuEdit;

		private Telerik.WinControls.UI.RadMenuItem mnuHelp;

		private Telerik.WinControls.UI.RadMenuItem mnuInsert;

		private Telerik.WinControls.UI.RadMenuItem mnuEditGraphic;
		
		private Telerik.WinControls.UI.RadMenuItem mnuHelpPropertySheet;
		
		private Telerik.WinControls.UI.RadMenuItem mnuInsertAbsoluteRef;
		
		private Telerik.WinControls.UI.RadMenuItem mnuInsertFunction;
		
		private Telerik.WinControls.UI.RadMenuItem mnuInsertRelativeRef;
		
		private Telerik.WinControls.UI.RadMenuItem mnuMaximizeRegion;

		private CommandBar mToolBar;

		private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;

		private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;

		private Telerik.WinControls.UI.CommandBarButton tbbEditGraphic;
		
		private Telerik.WinControls.UI.CommandBarButton tbbHelp;
		
		private Telerik.WinControls.UI.CommandBarButton tbbInsertAbsoluteRef;
		
		private Telerik.WinControls.UI.CommandBarToggleButton tbbInsertFunction;
		
		private Telerik.WinControls.UI.CommandBarButton tbbInsertRelativeRef;
		
		private Telerik.WinControls.UI.CommandBarButton tbbMaximizeRegion;
		
		private SizeF mScaleFactor = new SizeF(1, 1);

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

		private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;
		
		private System.Windows.Forms.TableLayoutPanel mpnlBottom;

		private readonly PropertySheetController mController;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PropertySheet()
		{
			InitializeComponent();

			// This will help eliminate a lot of the flicker.
			DoubleBuffered = true;

			// This sets it so that all character input
			// will go to the this control first
			KeyPreview = true;

			// Remove the grips
			commandBarStripElement1.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
			commandBarStripElement1.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

			// Intitialize the controller.
			mController = new PropertySheetController(this);
			// The field still holds 1,1 unless ScaleControl ran during InitializeComponent. In
			// that case the scale already applied is carried over.
			mController.FormScaleFactor = mScaleFactor;

			// We want the toolbar buttons to have the same click behavior has the menu items
			tbbInsertAbsoluteRef.Tag = mnuInsertAbsoluteRef;
			tbbInsertRelativeRef.Tag = mnuInsertRelativeRef;
			tbbInsertFunction.Tag = mnuInsertFunction;
			tbbEditGraphic.Tag = mnuEditGraphic;
			tbbMaximizeRegion.Tag = mnuMaximizeRegion;

			// The controller of this UI will manually manage the state we don't want anything controlling it.
			// If we don't do this, we get really confusingState management issues.
			tbbInsertFunction.ToggleOnClick = false;
		}
		

        /// <summary>
        /// InSight and Display are set to null first so their setters pass null to the controller
        /// and unhook ResultsChanged. Only after that is the controller disposed, then the designer
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.InSight = null;
                this.Display = null;
                if (this.mController != null) this.mController.Dispose(false);
				if (components != null)
					components.Dispose();
            }
            base.Dispose (disposing);
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertySheet));
			this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
			this.mgrpHelp = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lblHelp = new System.Windows.Forms.Label();
			this.lblArgumentName = new System.Windows.Forms.Label();
			this.btnRun = new Cognex.InSight.Controls.UI.Button();
			this.btnCancel = new Cognex.InSight.Controls.UI.Button();
			this.btnOK = new Cognex.InSight.Controls.UI.Button();
			this.menuBar1 = new Cognex.InSight.Controls.UI.Controls.MenuBar();
			this.mnuEdit = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuEditGraphic = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuMaximizeRegion = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuInsert = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuInsertFunction = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuInsertAbsoluteRef = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuInsertRelativeRef = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuHelp = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuHelpPropertySheet = new Telerik.WinControls.UI.RadMenuItem();
			this.mToolBar = new Cognex.InSight.Controls.UI.CommandBar();
			this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
			this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
			this.tbbInsertAbsoluteRef = new Telerik.WinControls.UI.CommandBarButton();
			this.tbbInsertRelativeRef = new Telerik.WinControls.UI.CommandBarButton();
			this.tbbInsertFunction = new Telerik.WinControls.UI.CommandBarToggleButton();
			this.tbbEditGraphic = new Telerik.WinControls.UI.CommandBarButton();
			this.tbbMaximizeRegion = new Telerik.WinControls.UI.CommandBarButton();
			this.tbbHelp = new Telerik.WinControls.UI.CommandBarButton();
			this.mImageSource = new Cognex.Explorer.ExplorerImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.statusProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.mpnlBottom = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
			this.radScrollablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mgrpHelp)).BeginInit();
			this.mgrpHelp.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnRun)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.menuBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mToolBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusProvider)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.mpnlBottom.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// radScrollablePanel1
			// 
			resources.ApplyResources(this.radScrollablePanel1, "radScrollablePanel1");
			this.radScrollablePanel1.Name = "radScrollablePanel1";
			resources.ApplyResources(this.radScrollablePanel1.PanelContainer, "radScrollablePanel1.PanelContainer");
			// 
			// mgrpHelp
			// 
			this.mgrpHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.mgrpHelp.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.mgrpHelp, "mgrpHelp");
			this.mgrpHelp.Name = "mgrpHelp";
			this.mgrpHelp.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.lblHelp, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblArgumentName, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// lblHelp
			// 
			resources.ApplyResources(this.lblHelp, "lblHelp");
			this.lblHelp.Name = "lblHelp";
			// 
			// lblArgumentName
			// 
			resources.ApplyResources(this.lblArgumentName, "lblArgumentName");
			this.lblArgumentName.Name = "lblArgumentName";
			// 
			// btnRun
			// 
			resources.ApplyResources(this.btnRun, "btnRun");
			this.btnRun.Name = "btnRun";
			this.btnRun.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.errorProvider.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
			this.statusProvider.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment1"))));
			this.btnOK.Name = "btnOK";
			this.btnOK.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// menuBar1
			// 
			this.mImageSource.SetImageSource(this.menuBar1, Cognex.Explorer.ImageListType.Medium);
			this.menuBar1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEdit,
            this.mnuInsert,
            this.mnuHelp});
			resources.ApplyResources(this.menuBar1, "menuBar1");
			this.menuBar1.Name = "menuBar1";
			// 
			// mnuEdit
			// 
			resources.ApplyResources(this.mnuEdit, "mnuEdit");
			this.mnuEdit.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditGraphic,
            this.mnuMaximizeRegion});
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.ShowArrow = false;
			this.mnuEdit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// mnuEditGraphic
			// 
			resources.ApplyResources(this.mnuEditGraphic, "mnuEditGraphic");
			this.mnuEditGraphic.Name = "mnuEditGraphic";
			this.menuShortcutManager1.SetShortcut(this.mnuEditGraphic, System.Windows.Forms.Shortcut.F9);
			this.mnuEditGraphic.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.mnuEditGraphic.Click += new System.EventHandler(this.mnuEditGraphic_Click);
			// 
			// mnuMaximizeRegion
			// 
			resources.ApplyResources(this.mnuMaximizeRegion, "mnuMaximizeRegion");
			this.mnuMaximizeRegion.Name = "mnuMaximizeRegion";
			this.menuShortcutManager1.SetShortcut(this.mnuMaximizeRegion, System.Windows.Forms.Shortcut.CtrlShiftM);
			this.mnuMaximizeRegion.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.mnuMaximizeRegion.Click += new System.EventHandler(this.mnuMaximizeRegion_Click);
			// 
			// mnuInsert
			// 
			resources.ApplyResources(this.mnuInsert, "mnuInsert");
			this.mnuInsert.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuInsertFunction,
            this.mnuInsertAbsoluteRef,
            this.mnuInsertRelativeRef});
			this.mnuInsert.Name = "mnuInsert";
			this.mnuInsert.ShowArrow = false;
			this.mnuInsert.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// mnuInsertFunction
			// 
			resources.ApplyResources(this.mnuInsertFunction, "mnuInsertFunction");
			this.mnuInsertFunction.Name = "mnuInsertFunction";
			this.menuShortcutManager1.SetShortcut(this.mnuInsertFunction, System.Windows.Forms.Shortcut.CtrlShiftF);
			this.mnuInsertFunction.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.mnuInsertFunction.Click += new System.EventHandler(this.mnuInsertFunction_Click);
			// 
			// mnuInsertAbsoluteRef
			// 
			resources.ApplyResources(this.mnuInsertAbsoluteRef, "mnuInsertAbsoluteRef");
			this.mnuInsertAbsoluteRef.Name = "mnuInsertAbsoluteRef";
			this.menuShortcutManager1.SetShortcut(this.mnuInsertAbsoluteRef, System.Windows.Forms.Shortcut.CtrlShiftA);
			this.mnuInsertAbsoluteRef.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.mnuInsertAbsoluteRef.Click += new System.EventHandler(this.mnuInsertAbsoluteRef_Click);
			// 
			// mnuInsertRelativeRef
			// 
			resources.ApplyResources(this.mnuInsertRelativeRef, "mnuInsertRelativeRef");
			this.mnuInsertRelativeRef.Name = "mnuInsertRelativeRef";
			this.menuShortcutManager1.SetShortcut(this.mnuInsertRelativeRef, System.Windows.Forms.Shortcut.CtrlShiftR);
			this.mnuInsertRelativeRef.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.mnuInsertRelativeRef.Click += new System.EventHandler(this.mnuInsertRelativeRef_Click);
			// 
			// mnuHelp
			// 
			resources.ApplyResources(this.mnuHelp, "mnuHelp");
			this.mnuHelp.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuHelpPropertySheet});
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.ShowArrow = false;
			this.mnuHelp.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// mnuHelpPropertySheet
			// 
			resources.ApplyResources(this.mnuHelpPropertySheet, "mnuHelpPropertySheet");
			this.mnuHelpPropertySheet.Name = "mnuHelpPropertySheet";
			this.menuShortcutManager1.SetShortcut(this.mnuHelpPropertySheet, System.Windows.Forms.Shortcut.F1);
			this.mnuHelpPropertySheet.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.mnuHelpPropertySheet.Click += new System.EventHandler(this.mnuHelpPropertySheet_Activate);
			// 
			// mToolBar
			// 
			resources.ApplyResources(this.mToolBar, "mToolBar");
			this.mImageSource.SetImageSource(this.mToolBar, Cognex.Explorer.ImageListType.Medium);
			this.mToolBar.Name = "mToolBar";
			this.mToolBar.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
			this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
			this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
			// 
			// commandBarStripElement1
			// 
			resources.ApplyResources(this.commandBarStripElement1, "commandBarStripElement1");
			this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.tbbInsertAbsoluteRef,
            this.tbbInsertRelativeRef,
            this.tbbInsertFunction,
            this.tbbEditGraphic,
            this.tbbMaximizeRegion,
            this.tbbHelp});
			this.commandBarStripElement1.StretchHorizontally = true;
			// 
			// tbbInsertAbsoluteRef
			// 
			this.tbbInsertAbsoluteRef.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertAbsoluteRef.Image")));
			this.tbbInsertAbsoluteRef.ImageIndex = 45;
			this.tbbInsertAbsoluteRef.Name = "tbbInsertAbsoluteRef";
			resources.ApplyResources(this.tbbInsertAbsoluteRef, "tbbInsertAbsoluteRef");
			this.tbbInsertAbsoluteRef.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.tbbInsertAbsoluteRef.Click += new System.EventHandler(this.mnuInsertAbsoluteRef_Click);
			// 
			// tbbInsertRelativeRef
			// 
			this.tbbInsertRelativeRef.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertRelativeRef.Image")));
			this.tbbInsertRelativeRef.ImageIndex = 51;
			this.tbbInsertRelativeRef.Name = "tbbInsertRelativeRef";
			resources.ApplyResources(this.tbbInsertRelativeRef, "tbbInsertRelativeRef");
			this.tbbInsertRelativeRef.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.tbbInsertRelativeRef.Click += new System.EventHandler(this.mnuInsertRelativeRef_Click);
			// 
			// tbbInsertFunction
			// 
			this.tbbInsertFunction.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertFunction.Image")));
			this.tbbInsertFunction.ImageIndex = 47;
			this.tbbInsertFunction.Name = "tbbInsertFunction";
			resources.ApplyResources(this.tbbInsertFunction, "tbbInsertFunction");
			this.tbbInsertFunction.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.tbbInsertFunction.Click += new System.EventHandler(this.mnuInsertFunction_Click);
			// 
			// tbbEditGraphic
			// 
			this.tbbEditGraphic.Image = ((System.Drawing.Image)(resources.GetObject("tbbEditGraphic.Image")));
			this.tbbEditGraphic.ImageIndex = 11;
			this.tbbEditGraphic.Name = "tbbEditGraphic";
			resources.ApplyResources(this.tbbEditGraphic, "tbbEditGraphic");
			this.tbbEditGraphic.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.tbbEditGraphic.Click += new System.EventHandler(this.mnuEditGraphic_Click);
			// 
			// tbbMaximizeRegion
			// 
			this.tbbMaximizeRegion.Image = ((System.Drawing.Image)(resources.GetObject("tbbMaximizeRegion.Image")));
			this.tbbMaximizeRegion.ImageIndex = 65;
			this.tbbMaximizeRegion.Name = "tbbMaximizeRegion";
			resources.ApplyResources(this.tbbMaximizeRegion, "tbbMaximizeRegion");
			this.tbbMaximizeRegion.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.tbbMaximizeRegion.Click += new System.EventHandler(this.mnuMaximizeRegion_Click);
			// 
			// tbbHelp
			// 
			this.tbbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tbbHelp.Image")));
			this.tbbHelp.ImageIndex = 159;
			this.tbbHelp.Name = "tbbHelp";
			resources.ApplyResources(this.tbbHelp, "tbbHelp");
			this.tbbHelp.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			this.tbbHelp.Click += new System.EventHandler(this.mnuHelpPropertySheet_Activate);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// statusProvider
			// 
			this.statusProvider.ContainerControl = this;
			resources.ApplyResources(this.statusProvider, "statusProvider");
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.mpnlBottom, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.radScrollablePanel1, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// mpnlBottom
			// 
			resources.ApplyResources(this.mpnlBottom, "mpnlBottom");
			this.mpnlBottom.Controls.Add(this.mgrpHelp, 0, 0);
			this.mpnlBottom.Controls.Add(this.tableLayoutPanel3, 0, 1);
			this.mpnlBottom.Name = "mpnlBottom";
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.btnOK, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.btnCancel, 3, 0);
			this.tableLayoutPanel3.Controls.Add(this.btnRun, 0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// PropertySheet
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.CausesValidation = false;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.mToolBar);
			this.Controls.Add(this.menuBar1);
			this.Name = "PropertySheet";
			this.RootElement.ApplyShapeToControl = true;
			this.Resize += new System.EventHandler(this.PropertySheet_Resize);
			((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
			this.radScrollablePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mgrpHelp)).EndInit();
			this.mgrpHelp.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnRun)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.menuBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mToolBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusProvider)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.mpnlBottom.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        #region Form Overrides
		
		/// <summary>
		/// The InSight property.
		/// </summary>
		protected override Cognex.InSight.SolmetorInSight InSight
		{
			get
			{
				return base.InSight;
			}
			set
			{
				base.InSight = value;
				this.mController.InSight = value;
			}
		}

		/// <summary>
		/// The Display property.
		/// </summary>
		protected override SolmetorInSightDisplay Display
		{
			get
			{
				return base.Display;
			}
			set
			{
				// Unhook from the old display before replacing it. Otherwise a display that has
				// been swapped out would keep calling into this form and its controller.
				if (this.mController.Display != null)
				{
					this.mController.Display.ResultsChanged -= new EventHandler(this.mDisplay_ResultsChanged);
				}

				base.Display = value;

				this.mController.Display = value;

				// Subscribe only after the controller holds the new display. The handler reads
				// this.Display, so a results event must not arrive before the property is set.
				if (this.mController.Display != null)
				{
					// register to the display's ResultsChanged event
					this.mController.Display.ResultsChanged += new EventHandler(this.mDisplay_ResultsChanged);
				}
			}
		}

		/// <summary>
		/// Event <c>OnLoad()</c> receiver.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			var color = Color.FromArgb(240, 240, 240);
			this.radScrollablePanel1.PanelContainer.BackColor = color;
			mgrpHelp.BackColor = color;
			
			// Scrolling
			var scrollableContainer = (Telerik.WinControls.UI.RadScrollablePanelContainer)this.radScrollablePanel1.PanelContainer;
			scrollableContainer.ScrollToRequest += this.panel_ScrollToRequest;
		}
		/// <summary>
		/// Every scroll request is pinned to the current display location. This keeps the panel
		/// from jumping when a child control takes focus. The argument controls are added to this
		/// panel by SetControls.
		/// </summary>
		private void panel_ScrollToRequest(object sender, Telerik.WinControls.UI.PanelContainerScrollToRequestEventArgs e)
		{
			e.Location = this.radScrollablePanel1.PanelContainer.DisplayRectangle.Location;
		}

		private void mDisplay_ResultsChanged(object sender, EventArgs e)
		{
			// Let the controller do its tricks
			this.mController.OnResultsChanged(this.Display.ResultsInternal);
		}

		/// <summary>
		/// The Initialize method.
		/// </summary>
		/// <param name="currentCell">The current cell location.</param>
		/// <param name="expr">The expression.</param>
		/// <param name="inDialog">A flag.</param>
		/// <param name="sensorName">The sensor name.</param>
        /// <param name="options">User options</param>
		protected override void Initialize(SolmetorCellLocation currentCell, String expr, bool inDialog, string sensorName, System.Collections.Hashtable options)
		{
			// Let the controller set up the UI.
			mController.Initialize(currentCell, expr, inDialog, sensorName);
		}

		/// <summary>
		/// Event <c>OnClosing()</c> receiver.
		/// </summary>
		/// <param name="e">Cancel event arguments.</param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Let the controller clean up the UI after closing.
			this.mController.OnClosing();
			base.OnClosing(e);
		}
		
		/// <summary>
		/// Event <c>Resize</c> listener
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event params.</param>
		private void PropertySheet_Resize(object sender, System.EventArgs e)
		{
			// OnInit for some reason is called before SolmetorInSight associates with us, and so OnInit overrides
			// our sizing.  Propagate it here.
			if(mController == null)
				return;
			SuspendLayout();
			mController.OnResize(this.radScrollablePanel1.PanelContainer.Width);
			ResumeLayout();
		}

		/// <summary>
		/// The button OK event listener.
		/// </summary>
		/// <param name="sender">A <c>System.Object</c>.</param>
		/// <param name="e">An argument for the event.</param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// This will start the Validating events being called through
			// the tree, all successfull calls to Validated will fire a
			// the display's ExpressionChanged event. When the OK button
			// receives the ExpressionChanged event, it will close.
			Close();
		}

		/// <summary>
		/// The button Cancel event listener.
		/// </summary>
		/// <param name="sender">A <c>System.Object</c>.</param>
		/// <param name="e">An argument for the event.</param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Handle the Cancel.
			mController.OnCancel();
			
			// The form will close.
			Close();
		}

		/// <summary>
		/// The button Run event listener.
		/// </summary>
		/// <param name="sender">A <c>System.Object</c>.</param>
		/// <param name="e">An argument for the event.</param>
		private void btnRun_Click(object sender, System.EventArgs e)
		{
			// Do the actual work of running.
			mController.OnRun_Click();
		}

		/// <summary>
		/// The menu item Insert|Function event listener.
		/// </summary>
		/// <param name="sender">A <c>System.Object</c>.</param>
		/// <param name="e">An argument for the event.</param>
		private void mnuInsertFunction_Click(object sender, System.EventArgs e)
		{
			// Turn the mode on and off.
			mController.OnInsertFunction_Click();
		}

		/// <summary>
		/// The menu item Insert|Absolute Reference event listener.
		/// </summary>
		/// <param name="sender">A <c>System.Object</c>.</param>
		/// <param name="e">An argument for the event.</param>
		private void mnuInsertAbsoluteRef_Click(object sender, System.EventArgs e)
		{
			// Display the panel.
			mController.OnInsertAbsoluteRef_Click();
		}


		/// <summary>
		/// The menu item Insert|Relative Reference event listener.
		/// </summary>
		/// <param name="sender">A <c>System.Object</c>.</param>
		/// <param name="e">An argument for the event.</param>
		private void mnuInsertRelativeRef_Click(object sender, System.EventArgs e)
		{
			// Display the panel.
			mController.OnInsertRelativeRef_Click();
		}

		/// <summary>
		/// The menu item Edit|Graphic event listener.
		/// </summary>
		/// <param name="sender">A <c>System.Object</c>.</param>
		/// <param name="e">An argument for the event.</param>
		private void mnuEditGraphic_Click(object sender, System.EventArgs e)
		{
			// Turn the mode on and off.
			mController.OnEditGraphic_Click();
		}


		/// <summary>
		/// A mnuMaximizeRegionListener.
		/// </summary>
		/// <param name="sender">A <c>System.Object</c>.</param>
		/// <param name="e">An argument for the event.</param>
		private void mnuMaximizeRegion_Click(object sender, System.EventArgs e)
		{
			mController.OnMaximizeRegion_Click();
		}

		/// <summary>
		/// The controller sees keys before the base handling. Because KeyPreview is on, this
		/// includes keys typed into the argument controls.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			mController.OnKeyDown(e);
			base.OnKeyDown (e);
		}

		#endregion

		#region IPropertySheetView Members

		public string Title { set { Text = value; } }

		public bool OKEnabled { set { btnOK.Enabled = value; } }

		public void OKClick() { btnOK.PerformClick(); }

		public bool CancelEnabled { set { btnCancel.Enabled = value; } }

		public string RunButtonText { set { btnRun.Text = value; } }

		public bool RunButtonVisible { set { btnRun.Visible = value; } }

		public bool RunButtonEnabled { set { btnRun.Enabled = value; } }

		public string CurrentArgumentName { set { lblArgumentName.Text = value; } }

		public bool InsertAbsoluteReferenceEnabled 
		{ 
			get 
			{ return mnuInsertAbsoluteRef.Enabled; } 
			set 
			{ 
				tbbInsertAbsoluteRef.Enabled=value;
				mnuInsertAbsoluteRef.Enabled = value; 
			}
		}

		public bool InsertRelativeReferenceEnabled 
		{ 
			get 
			{ 
				return mnuInsertRelativeRef.Enabled; 
			} 
			set 
			{ 
				tbbInsertRelativeRef.Enabled = value;
				mnuInsertRelativeRef.Enabled = value; 
			}
		}

		public bool InsertFunctionEnabled 
		{ 
			set 
			{ 
				mnuInsertFunction.Enabled = value;
				tbbInsertFunction.Enabled = value;
			} 
		}

		/// <summary>
		/// The menu item and the tool bar toggle are set together. This is needed because the
		/// toggle no longer changes its own state when clicked.
		/// </summary>
		public bool InsertFunctionChecked 
		{
			set
			{ 
				mnuInsertFunction.IsChecked = value;
				tbbInsertFunction.SetIsChecked(value);
			}
		}

		public bool EditGraphicEnabled 
		{ 
			set 
			{
				mnuEditGraphic.Enabled = value;
				tbbEditGraphic.Enabled = value;
			} 
		}


		public bool MaximizeRegionEnabled
		{
			set
			{
				mnuMaximizeRegion.Enabled = value;
				tbbMaximizeRegion.Enabled = value;
			}
		}


		public void SetControls(Control [] controls) 
		{ 
			radScrollablePanel1.PanelContainer.Controls.AddRange(controls);
		}

		public string HelpText { set { lblHelp.Text = value; } }
		
		public void Prepare() { }

		public void HighlightPropertySheetGraphic(Int32 index)
		{
			Display.HighlightPropertySheetGraphic(index);
		}

		/// <summary>
		/// With no display attached, the ranges are dropped.
		/// </summary>
		public SolmetorReferenceRange[] ReferenceRanges 
		{ set { if(Display != null) Display.ReferenceRanges = value; } }

		public void EditCellReferences(
			SolmetorReferenceRange[] ranges, 
			SolmetorEditEventHandler onChanged, 
			SolmetorEditEventHandler onCompleted)
		{
			Display.EditCellReferences(ranges, onChanged, onCompleted, new SolmetorCellRange(Display.CurrentCell));
		}

		/// <summary>
		/// An ArgumentException from the display is swallowed, and null is returned in its place.
		/// Callers must treat null as meaning the graphic cannot be edited.
		/// </summary>
		SolmetorEditableDisplayGraphic IPropertySheetView.GetEditableGraphic(SolmetorGraphic graphic)
		{
			SolmetorEditableDisplayGraphic ret = null;
			try
			{
				ret = Display.GetEditableGraphic(graphic);
			}
			catch (ArgumentException)
			{
			}
			return ret;
		}

		public System.Drawing.Rectangle GetGraphicsEditBounds(SolmetorCellLocation cell)
		{
			return Display.GetGraphicsEditBounds(cell);
		}


		void IPropertySheetView.EditGraphics(SolmetorEditableDisplayGraphic[] graphics, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
		{
			Display.EditInternalGraphics(graphics, onChanged, onCompleted);
		}

		/// <summary>
		/// This form does not forward live expression changes. Only SendOK applies the change.
		/// </summary>
		public void SendExpressionChange(string expr)	{ /* Don't care */ }

		public void SendExpressionChange(string expr, int argIndex, float argValue) {}

		/// <param name="currentCell">Current cell.</param>
		/// <param name="expr">Expression.</param>
		public void SendOK(Cognex.InSight.SolmetorCellLocation currentCell, string expr)
		{
			// The OK change goes through the undo handler, so it can be undone. A SolmetorException is
			// reported to the user as a warning and not thrown. Nothing is sent when there is no
			// InSight connection.
			try
			{
				if (mController.InSight != null)
				{
					mController.InSight.GetInternalIsp().UndoHandler.DoPropertySheetChange(currentCell, expr, Display.Controller.ActiveRange);
				}
			}
			catch (Cognex.InSight.SolmetorException)
			{
				SolmetorMessageBox.Show(InSightDisplay.UpdatePropertyError, InSightDisplay.UpdatePropertyErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
			}			
		
		}

		/// <summary>
		/// A communication failure while cancelling a run is ignored, so cancelling still works
		/// when the sensor is unreachable.
		/// </summary>
		public void SendCancel()
		{
			// Tell the controller to "cancel" the run or call
			try
			{
				if (mController.InSight != null)
				{
					mController.InSight.GetInternalIsp().SendRunSingleCancel();
				}
			}
			
			catch(Cognex.InSight.SolmetorCommunicationException){}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool HidePropertySheet { 
			set 
			{
				// Show or hide me
				this.Visible = !value;
			} 
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void SetExpression(string expr) { /* Not used by shadow PropertySheet */ }

		#endregion

		/// <summary>
		/// The menu item Help|Property Sheet event listener.
		/// </summary>
		/// <param name="sender">A <c>System.Object</c>.</param>
		/// <param name="e">An argument for the event.</param>
		private void mnuHelpPropertySheet_Activate(object sender, System.EventArgs e)
		{
			SolmetorHelpProvider.ShowHelp(null, mHelpKeyword);
		}

		#region IPropertySheet Members

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string HelpKeyword { set { mHelpKeyword = value; } }

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public System.Windows.Forms.ToolTip ToolTip { [DebuggerStepThrough] get { return toolTip1; } }

		/// <summary>
		/// The status text is always stored, but it is shown only when no error text is set. An
		/// error set later therefore hides it without losing it, and clearing the error brings it
		/// back.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string StatusText { set { mStatusText = value; if (mErrorText.Length==0) 
			// Update UI accordingly.
			statusProvider.SetError(this.btnOK, value); } }

		/// <summary>
		/// Error takes precedence over status on the OK button. A non-empty error clears the status
		/// mark and shows the error. An empty error clears the error mark and puts the last stored
		/// status text back. Both branches compute the same status value from the length check, so
		/// the status mark is always "" while an error is set.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string ErrorText { set { if((mErrorText = value).Length>0) 
											   { statusProvider.SetError(this.btnOK, mErrorText.Length>0 ? "" : mStatusText); 
												 errorProvider.SetError(this.btnOK, mErrorText); } 
									else { errorProvider.SetError(this.btnOK, mErrorText); 
										   statusProvider.SetError(this.btnOK, mErrorText.Length>0 ? "" : mStatusText); } } }

		#endregion

		public void ShowModalDialog(System.Windows.Forms.Form dlg)
		{
		    Display.Controller.OpenDialog(dlg, true, true);
		}

		#region IPropertySheetView Members		

		public void EnsureCellIsVisible(Cognex.InSight.SolmetorCellLocation loc)
		{
			Display.EnsureCellIsVisible(loc);
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		Point IPropertySheetView.AutoScrollPosition
		{
			get
			{
				return this.radScrollablePanel1.PanelContainer.AutoScrollPosition;
			}
		}

		#endregion

		#region IPropertySheetView Members

		DialogResult IPropertySheetView.DialogResult
		{
			get { return this.DialogResult; }
			set { this.DialogResult = value; }
		}

		bool IPropertySheetView.Validate()
		{
			return this.Validate();
		}

		#endregion

		#region IPropertySheetView Members

		/// <summary>
		/// Once the handle exists, layout is suspended on the whole control tree. Before that, only
		/// this form is suspended. The two paths must stay paired with ResumeLayout below.
		/// </summary>
		void IPropertySheetView.SuspendLayout()
		{
			if (this.IsHandleCreated)
				ControlExtensions.SuspendAll(this);
			else
				SuspendLayout();
		}

		void IPropertySheetView.ResumeLayout()
		{
			if (this.IsHandleCreated)
				ControlExtensions.ResumeAll(this, true);
			else
				ResumeLayout();
		}

		/// <summary>
		/// The factor is recorded in the field as well as passed on. This is because scaling can
		/// happen before the controller exists, and the constructor then passes the recorded value
		/// to it.
		/// </summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl (factor, specified);
			mScaleFactor = factor;
			
			if(mController != null)
				mController.FormScaleFactor = factor;
		}

		#endregion

		#region IPropertySheetView Members

		/// <summary>
		/// The form supplies its own OK, Cancel and Run buttons, so the shared OK/Cancel panel is
		/// left out.
		/// </summary>
		protected override SpecificDialogOptions GetDialogOptions()
		{
			SpecificDialogOptions result = base.GetDialogOptions ();
			result.ExcludeOkayCancelPanel = true;
			return result;
		}

		/// <summary>
		/// The base updates run first, then the controller refreshes from them.
		/// </summary>
		internal override void ProcessPendingUpdates()
		{
			base.ProcessPendingUpdates();
			this.mController.HandleUpdate();
		}

		#endregion Public Methods

		#region IHaveLayoutConstraints Members

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints { ButtonsShouldAutosize = true };
		}
		#endregion
    }
}
