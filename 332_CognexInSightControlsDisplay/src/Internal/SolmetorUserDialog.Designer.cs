using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Extensions;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal {
	internal class SolmetorUserDialog : Cognex.Controls.VisualForm, Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (mParentDisplay != null) {
				mParentDisplay.ShowCustomViewChanged -= this.ParentDisplay_ShowCustomViewChanged;
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorUserDialog));
      this.btnOK = new Cognex.InSight.Controls.UI.Button();
      this.btnCancel = new Cognex.InSight.Controls.UI.Button();
      this.btnBack = new Cognex.InSight.Controls.UI.Button();
      this.btnNext = new Cognex.InSight.Controls.UI.Button();
      this.btnFinish = new Cognex.InSight.Controls.UI.Button();
      this.btnMenu = new Cognex.InSight.Controls.UI.Button();
      this.radCommandBar1 = new Cognex.InSight.Controls.UI.CommandBar();
      this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
      this.tbStandard = new Telerik.WinControls.UI.CommandBarStripElement();
      this.tbbPrint = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbPrintPreview = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarSeparator6 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.tbbCut = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbCopy = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbPaste = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarSeparator7 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.tbbUndo = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbRedo = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbFind = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarRowElement2 = new Telerik.WinControls.UI.CommandBarRowElement();
      this.tbFormat = new Telerik.WinControls.UI.CommandBarStripElement();
      this.cboFont = new Telerik.WinControls.UI.CommandBarDropDownList();
      this.cboFontSize = new Telerik.WinControls.UI.CommandBarDropDownList();
      this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.tbbBold = new Telerik.WinControls.UI.CommandBarToggleButton();
      this.tbbItalic = new Telerik.WinControls.UI.CommandBarToggleButton();
      this.tbbLeftAlign = new Telerik.WinControls.UI.CommandBarToggleButton();
      this.tbbCenterAlign = new Telerik.WinControls.UI.CommandBarToggleButton();
      this.tbbRightAlign = new Telerik.WinControls.UI.CommandBarToggleButton();
      this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.tbbIncreaseDecimal = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbDecreaseDecimal = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.tbbBackground = new Cognex.InSight.Controls.UI.ColorDropDownButton();
      this.tbbForegroundColor = new Cognex.InSight.Controls.UI.ColorDropDownButton();
      this.commandBarSeparator4 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.tbbFormatCells = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbIncreaseFont = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbDecreaseFont = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarSeparator5 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.tbbFormatColumnWidth = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbFormatRowHeight = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarRowElement3 = new Telerik.WinControls.UI.CommandBarRowElement();
      this.tbJobEdit = new Telerik.WinControls.UI.CommandBarStripElement();
      this.tbbInsertAbsoluteReference = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbInsertRelativeReference = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbInsertFunction = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbEditCellGraphics = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbMaximizeRegion = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbCellState = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarSeparator8 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.tbbInsertComment = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbInsertOpcTag = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarSeparator9 = new Telerik.WinControls.UI.CommandBarSeparator();
      this.tbbOK = new Telerik.WinControls.UI.CommandBarButton();
      this.tbbCancel = new Telerik.WinControls.UI.CommandBarButton();
      this.commandBarRowElement4 = new Telerik.WinControls.UI.CommandBarRowElement();
      this.tbExpression = new Telerik.WinControls.UI.CommandBarStripElement();
      this.lblCellName = new Telerik.WinControls.UI.CommandBarLabel();
      this.ftbItem = new SolmetorUserDialog.FormulaTextBoxItem();
      this.lblCellState = new Telerik.WinControls.UI.CommandBarLabel();
      this.mnuMain = new Cognex.InSight.Controls.UI.Controls.MenuBar();
      this.mnuFile = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuSnippet = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuImportSnippet = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuExportSnippet = new Telerik.WinControls.UI.RadMenuItem();
      this.radMenuSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
      this.mnuImportCells = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuExportCells = new Telerik.WinControls.UI.RadMenuItem();
      this.radMenuSeparator2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
      this.mnuPageSetup = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuPrintPreview = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuPrint = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuEdit = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuUndo = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuRedo = new Telerik.WinControls.UI.RadMenuItem();
      this.radMenuSeparator3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
      this.mnuCut = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuCopy = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuPaste = new Telerik.WinControls.UI.RadMenuItem();
      this.radMenuSeparator4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
      this.mnuClear = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuClearAll = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuClearFormats = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuClearContents = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuClearComments = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuClearEasyTag = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuClearOpcTag = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuClearPermissions = new Telerik.WinControls.UI.RadMenuItem();
      this.radMenuSeparator5 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
      this.mnuFind = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuGoTo = new Telerik.WinControls.UI.RadMenuItem();
      this.radMenuSeparator6 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
      this.mnuEditCellGraphics = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuMaximizeRegion = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuEditCellState = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuView = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuViewToolBars = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuViewStandardToolBar = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuViewFormattingToolBar = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuViewJobEditToolBar = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuViewExpressionBar = new Telerik.WinControls.UI.RadMenuItem();
      this.radMenuSeparator7 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
      this.mnuViewGridLines = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuInsert = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuInsertFunction = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuInsertAbsoluteReference = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuInsertRelativeReference = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuInsertComment = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuInsertOpcTag = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuFormat = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuFormatCells = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuFormatRows = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuFormatRowHeight = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuFormatRowAutoFit = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuFormatColumns = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuFormatColumnWidth = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuFormatColumnAutoFit = new Telerik.WinControls.UI.RadMenuItem();
      this.mImageSource = new Cognex.Explorer.ExplorerImageList(this.components);
      this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.tpnlUserDialog = new System.Windows.Forms.TableLayoutPanel();
      this.tpnlButtons = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnFinish)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mnuMain)).BeginInit();
      this.tpnlUserDialog.SuspendLayout();
      this.tpnlButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnOK.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnOK.RootElement.Padding")));
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnCancel.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Padding")));
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnBack
      // 
      this.btnBack.DialogResult = System.Windows.Forms.DialogResult.No;
      resources.ApplyResources(this.btnBack, "btnBack");
      this.btnBack.Name = "btnBack";
      this.btnBack.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnBack.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnBack.RootElement.Padding")));
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      // 
      // btnNext
      // 
      this.btnNext.DialogResult = System.Windows.Forms.DialogResult.Yes;
      resources.ApplyResources(this.btnNext, "btnNext");
      this.btnNext.Name = "btnNext";
      this.btnNext.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnNext.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnNext.RootElement.Padding")));
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // btnFinish
      // 
      this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.btnFinish, "btnFinish");
      this.btnFinish.Name = "btnFinish";
      this.btnFinish.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnFinish.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnFinish.RootElement.Padding")));
      this.btnFinish.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnMenu
      // 
      this.btnMenu.DialogResult = System.Windows.Forms.DialogResult.Retry;
      resources.ApplyResources(this.btnMenu, "btnMenu");
      this.btnMenu.Name = "btnMenu";
      this.btnMenu.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnMenu.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnMenu.RootElement.Padding")));
      this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
      // 
      // radCommandBar1
      // 
      resources.ApplyResources(this.radCommandBar1, "radCommandBar1");
      this.mImageSource.SetImageSource(this.radCommandBar1, Cognex.Explorer.ImageListType.All_16x16);
      this.radCommandBar1.Name = "radCommandBar1";
      this.radCommandBar1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1,
            this.commandBarRowElement2,
            this.commandBarRowElement3,
            this.commandBarRowElement4});
      // 
      // commandBarRowElement1
      // 
      this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
      this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.tbStandard});
      // 
      // tbStandard
      //
      resources.ApplyResources(this.tbStandard, "tbStandard");
      this.tbStandard.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.tbbPrint,
            this.tbbPrintPreview,
            this.commandBarSeparator6,
            this.tbbCut,
            this.tbbCopy,
            this.tbbPaste,
            this.commandBarSeparator7,
            this.tbbUndo,
            this.tbbRedo,
            this.tbbFind});
      this.tbStandard.Name = "tbStandard";
      // 
      // tbbPrint
      //
      resources.ApplyResources(this.tbbPrint, "tbbPrint");
      this.tbbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tbbPrint.Image")));
      this.tbbPrint.ImageIndex = 7;
      this.tbbPrint.Name = "tbbPrint";
      this.tbbPrint.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbPrintPreview
      //
      resources.ApplyResources(this.tbbPrintPreview, "tbbPrintPreview");
      this.tbbPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("tbbPrintPreview.Image")));
      this.tbbPrintPreview.ImageIndex = 9;
      this.tbbPrintPreview.Name = "tbbPrintPreview";
      this.tbbPrintPreview.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator6
      // 
      resources.ApplyResources(this.commandBarSeparator6, "commandBarSeparator6");
      this.commandBarSeparator6.Name = "commandBarSeparator6";
      this.commandBarSeparator6.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator6.VisibleInOverflowMenu = false;
      // 
      // tbbCut
      //
      resources.ApplyResources(this.tbbCut, "tbbCut");
      this.tbbCut.Image = ((System.Drawing.Image)(resources.GetObject("tbbCut.Image")));
      this.tbbCut.ImageIndex = 17;
      this.tbbCut.Name = "tbbCut";
      this.tbbCut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbCopy
      //
      resources.ApplyResources(this.tbbCopy, "tbbCopy");
      this.tbbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tbbCopy.Image")));
      this.tbbCopy.ImageIndex = 15;
      this.tbbCopy.Name = "tbbCopy";
      this.tbbCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbPaste
      //
      resources.ApplyResources(this.tbbPaste, "tbbPaste");
      this.tbbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tbbPaste.Image")));
      this.tbbPaste.ImageIndex = 23;
      this.tbbPaste.Name = "tbbPaste";
      this.tbbPaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator7
      // 
      resources.ApplyResources(this.commandBarSeparator7, "commandBarSeparator7");
      this.commandBarSeparator7.Name = "commandBarSeparator7";
      this.commandBarSeparator7.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator7.VisibleInOverflowMenu = false;
      // 
      // tbbUndo
      //
      resources.ApplyResources(this.tbbUndo, "tbbUndo");
      this.tbbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tbbUndo.Image")));
      this.tbbUndo.ImageIndex = 27;
      this.tbbUndo.Name = "tbbUndo";
      this.tbbUndo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbRedo
      //
      resources.ApplyResources(this.tbbRedo, "tbbRedo");
      this.tbbRedo.Image = ((System.Drawing.Image)(resources.GetObject("tbbRedo.Image")));
      this.tbbRedo.ImageIndex = 25;
      this.tbbRedo.Name = "tbbRedo";
      this.tbbRedo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbFind
      //
      resources.ApplyResources(this.tbbFind, "tbbFind");
      this.tbbFind.Image = ((System.Drawing.Image)(resources.GetObject("tbbFind.Image")));
      this.tbbFind.ImageIndex = 19;
      this.tbbFind.Name = "tbbFind";
      this.tbbFind.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarRowElement2
      // 
      this.commandBarRowElement2.MinSize = new System.Drawing.Size(25, 25);
      this.commandBarRowElement2.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.tbFormat});
      // 
      // tbFormat
      //
      resources.ApplyResources(this.tbFormat, "tbFormat");
      this.tbFormat.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.cboFont,
            this.cboFontSize,
            this.commandBarSeparator1,
            this.tbbBold,
            this.tbbItalic,
            this.tbbLeftAlign,
            this.tbbCenterAlign,
            this.tbbRightAlign,
            this.commandBarSeparator2,
            this.tbbIncreaseDecimal,
            this.tbbDecreaseDecimal,
            this.commandBarSeparator3,
            this.tbbBackground,
            this.tbbForegroundColor,
            this.commandBarSeparator4,
            this.tbbFormatCells,
            this.tbbIncreaseFont,
            this.tbbDecreaseFont,
            this.commandBarSeparator5,
            this.tbbFormatColumnWidth,
            this.tbbFormatRowHeight});
      this.tbFormat.Name = "tbFormat";
      // 
      // cboFont
      //
      resources.ApplyResources(this.cboFont, "cboFont");
      this.cboFont.DropDownAnimationEnabled = true;
      this.cboFont.MaxDropDownItems = 0;
      this.cboFont.MinSize = new System.Drawing.Size(125, 21);
      this.cboFont.Name = "cboFont";
      this.cboFont.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // cboFontSize
      //
      resources.ApplyResources(this.cboFontSize, "cboFontSize");
      this.cboFontSize.DropDownAnimationEnabled = true;
      this.cboFontSize.MaxDropDownItems = 0;
      this.cboFontSize.MinSize = new System.Drawing.Size(50, 21);
      this.cboFontSize.Name = "cboFontSize";
      this.cboFontSize.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator1
      // 
      resources.ApplyResources(this.commandBarSeparator1, "commandBarSeparator1");
      this.commandBarSeparator1.Name = "commandBarSeparator1";
      this.commandBarSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator1.VisibleInOverflowMenu = false;
      // 
      // tbbBold
      //
      resources.ApplyResources(this.tbbBold, "tbbBold");
      this.tbbBold.Image = ((System.Drawing.Image)(resources.GetObject("tbbBold.Image")));
      this.tbbBold.ImageIndex = 85;
      this.tbbBold.Name = "tbbBold";
      this.tbbBold.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbItalic
      //
      resources.ApplyResources(this.tbbItalic, "tbbItalic");
      this.tbbItalic.Image = ((System.Drawing.Image)(resources.GetObject("tbbItalic.Image")));
      this.tbbItalic.ImageIndex = 87;
      this.tbbItalic.Name = "tbbItalic";
      this.tbbItalic.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbLeftAlign
      //
      resources.ApplyResources(this.tbbLeftAlign, "tbbLeftAlign");
      this.tbbLeftAlign.Image = ((System.Drawing.Image)(resources.GetObject("tbbLeftAlign.Image")));
      this.tbbLeftAlign.ImageIndex = 73;
      this.tbbLeftAlign.Name = "tbbLeftAlign";
      this.tbbLeftAlign.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbCenterAlign
      //
      resources.ApplyResources(this.tbbCenterAlign, "tbbCenterAlign");
      this.tbbCenterAlign.Image = ((System.Drawing.Image)(resources.GetObject("tbbCenterAlign.Image")));
      this.tbbCenterAlign.ImageIndex = 71;
      this.tbbCenterAlign.Name = "tbbCenterAlign";
      this.tbbCenterAlign.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbRightAlign
      //
      resources.ApplyResources(this.tbbRightAlign, "tbbRightAlign");
      this.tbbRightAlign.Image = ((System.Drawing.Image)(resources.GetObject("tbbRightAlign.Image")));
      this.tbbRightAlign.ImageIndex = 75;
      this.tbbRightAlign.Name = "tbbRightAlign";
      this.tbbRightAlign.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator2
      // 
      resources.ApplyResources(this.commandBarSeparator2, "commandBarSeparator2");
      this.commandBarSeparator2.Name = "commandBarSeparator2";
      this.commandBarSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator2.VisibleInOverflowMenu = false;
      // 
      // tbbIncreaseDecimal
      //
      resources.ApplyResources(this.tbbIncreaseDecimal, "tbbIncreaseDecimal");
      this.tbbIncreaseDecimal.Image = ((System.Drawing.Image)(resources.GetObject("tbbIncreaseDecimal.Image")));
      this.tbbIncreaseDecimal.ImageIndex = 93;
      this.tbbIncreaseDecimal.Name = "tbbIncreaseDecimal";
      this.tbbIncreaseDecimal.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbDecreaseDecimal
      //
      resources.ApplyResources(this.tbbDecreaseDecimal, "tbbDecreaseDecimal");
      this.tbbDecreaseDecimal.Image = ((System.Drawing.Image)(resources.GetObject("tbbDecreaseDecimal.Image")));
      this.tbbDecreaseDecimal.ImageIndex = 91;
      this.tbbDecreaseDecimal.Name = "tbbDecreaseDecimal";
      this.tbbDecreaseDecimal.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator3
      // 
      resources.ApplyResources(this.commandBarSeparator3, "commandBarSeparator3");
      this.commandBarSeparator3.Name = "commandBarSeparator3";
      this.commandBarSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator3.VisibleInOverflowMenu = false;
      // 
      // tbbBackground
      //
      resources.ApplyResources(this.tbbBackground, "tbbBackground");
      this.tbbBackground.Image = ((System.Drawing.Image)(resources.GetObject("tbbBackground.Image")));
      this.tbbBackground.ImageIndex = 79;
      this.tbbBackground.Name = "tbbBackground";
      this.tbbBackground.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.tbbBackground.Click += new System.EventHandler(this.tbbBackground_Activate);
      // 
      // tbbForegroundColor
      //
      resources.ApplyResources(this.tbbForegroundColor, "tbbForegroundColor");
      this.tbbForegroundColor.Image = ((System.Drawing.Image)(resources.GetObject("tbbForegroundColor.Image")));
      this.tbbForegroundColor.ImageIndex = 77;
      this.tbbForegroundColor.Name = "tbbForegroundColor";
      this.tbbForegroundColor.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.tbbForegroundColor.Click += new System.EventHandler(this.tbbForegroundColor_Activate);
      // 
      // commandBarSeparator4
      // 
      resources.ApplyResources(this.commandBarSeparator4, "commandBarSeparator4");
      this.commandBarSeparator4.Name = "commandBarSeparator4";
      this.commandBarSeparator4.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator4.VisibleInOverflowMenu = false;
      // 
      // tbbFormatCells
      //
      resources.ApplyResources(this.tbbFormatCells, "tbbFormatCells");
      this.tbbFormatCells.Image = ((System.Drawing.Image)(resources.GetObject("tbbFormatCells.Image")));
      this.tbbFormatCells.ImageIndex = 69;
      this.tbbFormatCells.Name = "tbbFormatCells";
      this.tbbFormatCells.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbIncreaseFont
      //
      resources.ApplyResources(this.tbbIncreaseFont, "tbbIncreaseFont");
      this.tbbIncreaseFont.Image = ((System.Drawing.Image)(resources.GetObject("tbbIncreaseFont.Image")));
      this.tbbIncreaseFont.ImageIndex = 81;
      this.tbbIncreaseFont.Name = "tbbIncreaseFont";
      this.tbbIncreaseFont.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbDecreaseFont
      //
      resources.ApplyResources(this.tbbDecreaseFont, "tbbDecreaseFont");
      this.tbbDecreaseFont.Image = ((System.Drawing.Image)(resources.GetObject("tbbDecreaseFont.Image")));
      this.tbbDecreaseFont.ImageIndex = 83;
      this.tbbDecreaseFont.Name = "tbbDecreaseFont";
      this.tbbDecreaseFont.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator5
      // 
      resources.ApplyResources(this.commandBarSeparator5, "commandBarSeparator5");
      this.commandBarSeparator5.Name = "commandBarSeparator5";
      this.commandBarSeparator5.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator5.VisibleInOverflowMenu = false;
      // 
      // tbbFormatColumnWidth
      //
      resources.ApplyResources(this.tbbFormatColumnWidth, "tbbFormatColumnWidth");
      this.tbbFormatColumnWidth.Image = ((System.Drawing.Image)(resources.GetObject("tbbFormatColumnWidth.Image")));
      this.tbbFormatColumnWidth.ImageIndex = 95;
      this.tbbFormatColumnWidth.Name = "tbbFormatColumnWidth";
      this.tbbFormatColumnWidth.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbFormatRowHeight
      //
      resources.ApplyResources(this.tbbFormatRowHeight, "tbbFormatRowHeight");
      this.tbbFormatRowHeight.Image = ((System.Drawing.Image)(resources.GetObject("tbbFormatRowHeight.Image")));
      this.tbbFormatRowHeight.ImageIndex = 97;
      this.tbbFormatRowHeight.Name = "tbbFormatRowHeight";
      this.tbbFormatRowHeight.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarRowElement3
      // 
      this.commandBarRowElement3.MinSize = new System.Drawing.Size(25, 25);
      this.commandBarRowElement3.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.tbJobEdit});
      // 
      // tbJobEdit
      //
      resources.ApplyResources(this.tbJobEdit, "tbJobEdit");
      this.tbJobEdit.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.tbbInsertAbsoluteReference,
            this.tbbInsertRelativeReference,
            this.tbbInsertFunction,
            this.tbbEditCellGraphics,
            this.tbbMaximizeRegion,
            this.tbbCellState,
            this.commandBarSeparator8,
            this.tbbInsertComment,
            this.tbbInsertOpcTag,
            this.commandBarSeparator9,
            this.tbbOK,
            this.tbbCancel});
      this.tbJobEdit.Name = "tbJobEdit";
      // 
      // tbbInsertAbsoluteReference
      //
      resources.ApplyResources(this.tbbInsertAbsoluteReference, "tbbInsertAbsoluteReference");
      this.tbbInsertAbsoluteReference.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertAbsoluteReference.Image")));
      this.tbbInsertAbsoluteReference.ImageIndex = 45;
      this.tbbInsertAbsoluteReference.Name = "tbbInsertAbsoluteReference";
      this.tbbInsertAbsoluteReference.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbInsertRelativeReference
      //
      resources.ApplyResources(this.tbbInsertRelativeReference, "tbbInsertRelativeReference");
      this.tbbInsertRelativeReference.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertRelativeReference.Image")));
      this.tbbInsertRelativeReference.ImageIndex = 51;
      this.tbbInsertRelativeReference.Name = "tbbInsertRelativeReference";
      this.tbbInsertRelativeReference.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbInsertFunction
      //
      resources.ApplyResources(this.tbbInsertFunction, "tbbInsertFunction");
      this.tbbInsertFunction.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertFunction.Image")));
      this.tbbInsertFunction.ImageIndex = 47;
      this.tbbInsertFunction.Name = "tbbInsertFunction";
      this.tbbInsertFunction.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbEditCellGraphics
      //
      resources.ApplyResources(this.tbbEditCellGraphics, "tbbEditCellGraphics");
      this.tbbEditCellGraphics.Image = ((System.Drawing.Image)(resources.GetObject("tbbEditCellGraphics.Image")));
      this.tbbEditCellGraphics.ImageIndex = 11;
      this.tbbEditCellGraphics.Name = "tbbEditCellGraphics";
      this.tbbEditCellGraphics.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbMaximizeRegion
      //
      resources.ApplyResources(this.tbbMaximizeRegion, "tbbMaximizeRegion");
      this.tbbMaximizeRegion.Image = ((System.Drawing.Image)(resources.GetObject("tbbMaximizeRegion.Image")));
      this.tbbMaximizeRegion.ImageIndex = 65;
      this.tbbMaximizeRegion.Name = "tbbMaximizeRegion";
      this.tbbMaximizeRegion.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbCellState
      //
      resources.ApplyResources(this.tbbCellState, "tbbCellState");
      this.tbbCellState.Image = ((System.Drawing.Image)(resources.GetObject("tbbCellState.Image")));
      this.tbbCellState.ImageIndex = 13;
      this.tbbCellState.Name = "tbbCellState";
      this.tbbCellState.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator8
      // 
      resources.ApplyResources(this.commandBarSeparator8, "commandBarSeparator8");
      this.commandBarSeparator8.Name = "commandBarSeparator8";
      this.commandBarSeparator8.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator8.VisibleInOverflowMenu = false;
      // 
      // tbbInsertComment
      //
      resources.ApplyResources(this.tbbInsertComment, "tbbInsertComment");
      this.tbbInsertComment.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertComment.Image")));
      this.tbbInsertComment.ImageIndex = 21;
      this.tbbInsertComment.Name = "tbbInsertComment";
      this.tbbInsertComment.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbInsertOpcTag
      //
      resources.ApplyResources(this.tbbInsertOpcTag, "tbbInsertOpcTag");
      this.tbbInsertOpcTag.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertOpcTag.Image")));
      this.tbbInsertOpcTag.ImageIndex = 49;
      this.tbbInsertOpcTag.Name = "tbbInsertOpcTag";
      this.tbbInsertOpcTag.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarSeparator9
      // 
      resources.ApplyResources(this.commandBarSeparator9, "commandBarSeparator9");
      this.commandBarSeparator9.Name = "commandBarSeparator9";
      this.commandBarSeparator9.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.commandBarSeparator9.VisibleInOverflowMenu = false;
      // 
      // tbbOK
      //
      resources.ApplyResources(this.tbbOK, "tbbOK");
      this.tbbOK.Image = ((System.Drawing.Image)(resources.GetObject("tbbOK.Image")));
      this.tbbOK.ImageIndex = 183;
      this.tbbOK.Name = "tbbOK";
      this.tbbOK.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tbbCancel
      //
      resources.ApplyResources(this.tbbCancel, "tbbCancel");
      this.tbbCancel.Image = ((System.Drawing.Image)(resources.GetObject("tbbCancel.Image")));
      this.tbbCancel.ImageIndex = 185;
      this.tbbCancel.Name = "tbbCancel";
      this.tbbCancel.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // commandBarRowElement4
      // 
      this.commandBarRowElement4.MinSize = new System.Drawing.Size(25, 25);
      this.commandBarRowElement4.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.tbExpression});
      // 
      // tbExpression
      // 
      resources.ApplyResources(this.tbExpression, "tbExpression");
      this.tbExpression.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.lblCellName,
            this.ftbItem,
            this.lblCellState});
      this.tbExpression.Name = "tbExpression";
      this.tbExpression.StretchHorizontally = true;
      // 
      // lblCellName
      //
      resources.ApplyResources(this.lblCellName, "lblCellName");
      this.lblCellName.Name = "lblCellName";
      this.lblCellName.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // ftbItem
      //
      resources.ApplyResources(this.ftbItem, "ftbItem");
      this.ftbItem.MinSize = new System.Drawing.Size(18, 18);
      this.ftbItem.Name = "ftbItem";
      this.ftbItem.StretchHorizontally = true;
      this.ftbItem.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // lblCellState
      //
      resources.ApplyResources(this.lblCellState, "lblCellState");
      this.lblCellState.Name = "lblCellState";
      this.lblCellState.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuMain
      // 
      this.mImageSource.SetImageSource(this.mnuMain, Cognex.Explorer.ImageListType.All_16x16);
      this.mnuMain.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuInsert,
            this.mnuFormat});
      resources.ApplyResources(this.mnuMain, "mnuMain");
      this.mnuMain.Name = "mnuMain";
      // 
      // mnuFile
      // 
      resources.ApplyResources(this.mnuFile, "mnuFile");
      this.mnuFile.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuSnippet,
            this.radMenuSeparator1,
            this.mnuImportCells,
            this.mnuExportCells,
            this.radMenuSeparator2,
            this.mnuPageSetup,
            this.mnuPrintPreview,
            this.mnuPrint});
      this.mnuFile.Name = "mnuFile";
      this.mnuFile.ShowArrow = false;
      this.mnuFile.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuSnippet
      // 
      resources.ApplyResources(this.mnuSnippet, "mnuSnippet");
      this.mnuSnippet.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuImportSnippet,
            this.mnuExportSnippet});
      this.mnuSnippet.Name = "mnuSnippet";
      this.mnuSnippet.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuImportSnippet
      // 
      resources.ApplyResources(this.mnuImportSnippet, "mnuImportSnippet");
      this.mnuImportSnippet.Name = "mnuImportSnippet";
      this.mnuImportSnippet.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuExportSnippet
      // 
      resources.ApplyResources(this.mnuExportSnippet, "mnuExportSnippet");
      this.mnuExportSnippet.Name = "mnuExportSnippet";
      this.mnuExportSnippet.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // radMenuSeparator1
      // 
      this.radMenuSeparator1.Name = "radMenuSeparator1";
      this.radMenuSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuImportCells
      // 
      resources.ApplyResources(this.mnuImportCells, "mnuImportCells");
      this.mnuImportCells.MergeIndex = 3;
      this.mnuImportCells.Name = "mnuImportCells";
      this.mnuImportCells.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuExportCells
      // 
      resources.ApplyResources(this.mnuExportCells, "mnuExportCells");
      this.mnuExportCells.Name = "mnuExportCells";
      this.mnuExportCells.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // radMenuSeparator2
      // 
      this.radMenuSeparator2.Name = "radMenuSeparator2";
      this.radMenuSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuPageSetup
      // 
      resources.ApplyResources(this.mnuPageSetup, "mnuPageSetup");
      this.mnuPageSetup.Name = "mnuPageSetup";
      this.mnuPageSetup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuPrintPreview
      // 
      resources.ApplyResources(this.mnuPrintPreview, "mnuPrintPreview");
      this.mnuPrintPreview.Name = "mnuPrintPreview";
      this.mnuPrintPreview.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuPrint
      // 
      resources.ApplyResources(this.mnuPrint, "mnuPrint");
      this.mnuPrint.Name = "mnuPrint";
      this.mnuPrint.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuEdit
      // 
      resources.ApplyResources(this.mnuEdit, "mnuEdit");
      this.mnuEdit.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuUndo,
            this.mnuRedo,
            this.radMenuSeparator3,
            this.mnuCut,
            this.mnuCopy,
            this.mnuPaste,
            this.radMenuSeparator4,
            this.mnuClear,
            this.radMenuSeparator5,
            this.mnuFind,
            this.mnuGoTo,
            this.radMenuSeparator6,
            this.mnuEditCellGraphics,
            this.mnuMaximizeRegion,
            this.mnuEditCellState});
      this.mnuEdit.Name = "mnuEdit";
      this.mnuEdit.ShowArrow = false;
      this.mnuEdit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuUndo
      // 
      resources.ApplyResources(this.mnuUndo, "mnuUndo");
      this.mnuUndo.Name = "mnuUndo";
      this.mnuUndo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuRedo
      // 
      resources.ApplyResources(this.mnuRedo, "mnuRedo");
      this.mnuRedo.Name = "mnuRedo";
      this.mnuRedo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // radMenuSeparator3
      // 
      this.radMenuSeparator3.Name = "radMenuSeparator3";
      this.radMenuSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuCut
      // 
      resources.ApplyResources(this.mnuCut, "mnuCut");
      this.mnuCut.Name = "mnuCut";
      this.mnuCut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuCopy
      // 
      resources.ApplyResources(this.mnuCopy, "mnuCopy");
      this.mnuCopy.Name = "mnuCopy";
      this.mnuCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuPaste
      // 
      resources.ApplyResources(this.mnuPaste, "mnuPaste");
      this.mnuPaste.Name = "mnuPaste";
      this.mnuPaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // radMenuSeparator4
      // 
      this.radMenuSeparator4.Name = "radMenuSeparator4";
      this.radMenuSeparator4.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuClear
      // 
      resources.ApplyResources(this.mnuClear, "mnuClear");
      this.mnuClear.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuClearAll,
            this.mnuClearFormats,
            this.mnuClearContents,
            this.mnuClearComments,
            this.mnuClearEasyTag,
            this.mnuClearOpcTag,
            this.mnuClearPermissions});
      this.mnuClear.Name = "mnuClear";
      this.mnuClear.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuClearAll
      // 
      resources.ApplyResources(this.mnuClearAll, "mnuClearAll");
      this.mnuClearAll.HintText = "Ctrl+Shift+D";
      this.mnuClearAll.Name = "mnuClearAll";
      this.mnuClearAll.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuClearFormats
      // 
      resources.ApplyResources(this.mnuClearFormats, "mnuClearFormats");
      this.mnuClearFormats.Name = "mnuClearFormats";
      this.mnuClearFormats.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuClearContents
      // 
      this.mnuClearContents.HintText = "Del";
      resources.ApplyResources(this.mnuClearContents, "mnuClearContents");
      this.mnuClearContents.Name = "mnuClearContents";
      this.mnuClearContents.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuClearComments
      // 
      resources.ApplyResources(this.mnuClearComments, "mnuClearComments");
      this.mnuClearComments.Name = "mnuClearComments";
      this.mnuClearComments.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuClearEasyTag
      // 
      resources.ApplyResources(this.mnuClearEasyTag, "mnuClearEasyTag");
      this.mnuClearEasyTag.Name = "mnuClearEasyTag";
      this.mnuClearEasyTag.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuClearOpcTag
      // 
      resources.ApplyResources(this.mnuClearOpcTag, "mnuClearOpcTag");
      this.mnuClearOpcTag.Name = "mnuClearOpcTag";
      this.mnuClearOpcTag.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuClearPermissions
      // 
      resources.ApplyResources(this.mnuClearPermissions, "mnuClearPermissions");
      this.mnuClearPermissions.Name = "mnuClearPermissions";
      this.mnuClearPermissions.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // radMenuSeparator5
      // 
      this.radMenuSeparator5.Name = "radMenuSeparator5";
      this.radMenuSeparator5.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuFind
      // 
      resources.ApplyResources(this.mnuFind, "mnuFind");
      this.mnuFind.Name = "mnuFind";
      this.mnuFind.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuGoTo
      // 
      resources.ApplyResources(this.mnuGoTo, "mnuGoTo");
      this.mnuGoTo.Name = "mnuGoTo";
      this.mnuGoTo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // radMenuSeparator6
      // 
      this.radMenuSeparator6.Name = "radMenuSeparator6";
      this.radMenuSeparator6.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuEditCellGraphics
      // 
      resources.ApplyResources(this.mnuEditCellGraphics, "mnuEditCellGraphics");
      this.mnuEditCellGraphics.Name = "mnuEditCellGraphics";
      this.mnuEditCellGraphics.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuMaximizeRegion
      // 
      resources.ApplyResources(this.mnuMaximizeRegion, "mnuMaximizeRegion");
      this.mnuMaximizeRegion.Name = "mnuMaximizeRegion";
      this.mnuMaximizeRegion.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuEditCellState
      // 
      resources.ApplyResources(this.mnuEditCellState, "mnuEditCellState");
      this.mnuEditCellState.Name = "mnuEditCellState";
      this.mnuEditCellState.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuView
      // 
      resources.ApplyResources(this.mnuView, "mnuView");
      this.mnuView.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuViewToolBars,
            this.radMenuSeparator7,
            this.mnuViewGridLines});
      this.mnuView.Name = "mnuView";
      this.mnuView.ShowArrow = false;
      this.mnuView.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuViewToolBars
      // 
      resources.ApplyResources(this.mnuViewToolBars, "mnuViewToolBars");
      this.mnuViewToolBars.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuViewStandardToolBar,
            this.mnuViewFormattingToolBar,
            this.mnuViewJobEditToolBar,
            this.mnuViewExpressionBar});
      this.mnuViewToolBars.Name = "mnuViewToolBars";
      this.mnuViewToolBars.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuViewToolBars.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.mnuViewToolBars_DropDownOpening);
      // 
      // mnuViewStandardToolBar
      // 
      resources.ApplyResources(this.mnuViewStandardToolBar, "mnuViewStandardToolBar");
      this.mnuViewStandardToolBar.IsChecked = true;
      this.mnuViewStandardToolBar.Name = "mnuViewStandardToolBar";
      this.mnuViewStandardToolBar.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
      this.mnuViewStandardToolBar.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuViewStandardToolBar.Click += new System.EventHandler(this.mnuViewStandardToolBar_Click);
      // 
      // mnuViewFormattingToolBar
      // 
      resources.ApplyResources(this.mnuViewFormattingToolBar, "mnuViewFormattingToolBar");
      this.mnuViewFormattingToolBar.IsChecked = true;
      this.mnuViewFormattingToolBar.Name = "mnuViewFormattingToolBar";
      this.mnuViewFormattingToolBar.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
      this.mnuViewFormattingToolBar.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuViewFormattingToolBar.Click += new System.EventHandler(this.mnuViewFormatToolBar_Click);
      // 
      // mnuViewJobEditToolBar
      // 
      resources.ApplyResources(this.mnuViewJobEditToolBar, "mnuViewJobEditToolBar");
      this.mnuViewJobEditToolBar.IsChecked = true;
      this.mnuViewJobEditToolBar.Name = "mnuViewJobEditToolBar";
      this.mnuViewJobEditToolBar.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
      this.mnuViewJobEditToolBar.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuViewJobEditToolBar.Click += new System.EventHandler(this.mnuViewJobEditToolBar_Click);
      // 
      // mnuViewExpressionBar
      // 
      resources.ApplyResources(this.mnuViewExpressionBar, "mnuViewExpressionBar");
      this.mnuViewExpressionBar.IsChecked = true;
      this.mnuViewExpressionBar.Name = "mnuViewExpressionBar";
      this.mnuViewExpressionBar.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
      this.mnuViewExpressionBar.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuViewExpressionBar.Click += new System.EventHandler(this.mnuViewExpressionBar_Click);
      // 
      // radMenuSeparator7
      // 
      this.radMenuSeparator7.Name = "radMenuSeparator7";
      this.radMenuSeparator7.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuViewGridLines
      // 
      resources.ApplyResources(this.mnuViewGridLines, "mnuViewGridLines");
      this.mnuViewGridLines.IsChecked = true;
      this.mnuViewGridLines.Name = "mnuViewGridLines";
      this.mnuViewGridLines.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
      this.mnuViewGridLines.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuViewGridLines.Click += new System.EventHandler(this.mnuViewGridLines_Click);
      // 
      // mnuInsert
      // 
      resources.ApplyResources(this.mnuInsert, "mnuInsert");
      this.mnuInsert.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuInsertFunction,
            this.mnuInsertAbsoluteReference,
            this.mnuInsertRelativeReference,
            this.mnuInsertComment,
            this.mnuInsertOpcTag});
      this.mnuInsert.Name = "mnuInsert";
      this.mnuInsert.ShowArrow = false;
      this.mnuInsert.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuInsertFunction
      // 
      resources.ApplyResources(this.mnuInsertFunction, "mnuInsertFunction");
      this.mnuInsertFunction.Name = "mnuInsertFunction";
      this.mnuInsertFunction.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuInsertAbsoluteReference
      // 
      resources.ApplyResources(this.mnuInsertAbsoluteReference, "mnuInsertAbsoluteReference");
      this.mnuInsertAbsoluteReference.Name = "mnuInsertAbsoluteReference";
      this.mnuInsertAbsoluteReference.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuInsertRelativeReference
      // 
      resources.ApplyResources(this.mnuInsertRelativeReference, "mnuInsertRelativeReference");
      this.mnuInsertRelativeReference.Name = "mnuInsertRelativeReference";
      this.mnuInsertRelativeReference.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuInsertComment
      // 
      resources.ApplyResources(this.mnuInsertComment, "mnuInsertComment");
      this.mnuInsertComment.Name = "mnuInsertComment";
      this.mnuInsertComment.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuInsertOpcTag
      // 
      resources.ApplyResources(this.mnuInsertOpcTag, "mnuInsertOpcTag");
      this.mnuInsertOpcTag.Name = "mnuInsertOpcTag";
      this.mnuInsertOpcTag.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuFormat
      // 
      resources.ApplyResources(this.mnuFormat, "mnuFormat");
      this.mnuFormat.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuFormatCells,
            this.mnuFormatRows,
            this.mnuFormatColumns});
      this.mnuFormat.Name = "mnuFormat";
      this.mnuFormat.ShowArrow = false;
      this.mnuFormat.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuFormatCells
      // 
      resources.ApplyResources(this.mnuFormatCells, "mnuFormatCells");
      this.mnuFormatCells.Name = "mnuFormatCells";
      this.mnuFormatCells.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuFormatRows
      // 
      resources.ApplyResources(this.mnuFormatRows, "mnuFormatRows");
      this.mnuFormatRows.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuFormatRowHeight,
            this.mnuFormatRowAutoFit});
      this.mnuFormatRows.Name = "mnuFormatRows";
      this.mnuFormatRows.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuFormatRowHeight
      // 
      resources.ApplyResources(this.mnuFormatRowHeight, "mnuFormatRowHeight");
      this.mnuFormatRowHeight.Name = "mnuFormatRowHeight";
      this.mnuFormatRowHeight.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuFormatRowAutoFit
      // 
      resources.ApplyResources(this.mnuFormatRowAutoFit, "mnuFormatRowAutoFit");
      this.mnuFormatRowAutoFit.Name = "mnuFormatRowAutoFit";
      this.mnuFormatRowAutoFit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuFormatColumns
      // 
      resources.ApplyResources(this.mnuFormatColumns, "mnuFormatColumns");
      this.mnuFormatColumns.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuFormatColumnWidth,
            this.mnuFormatColumnAutoFit});
      this.mnuFormatColumns.Name = "mnuFormatColumns";
      this.mnuFormatColumns.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuFormatColumnWidth
      // 
      resources.ApplyResources(this.mnuFormatColumnWidth, "mnuFormatColumnWidth");
      this.mnuFormatColumnWidth.Name = "mnuFormatColumnWidth";
      this.mnuFormatColumnWidth.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuFormatColumnAutoFit
      // 
      resources.ApplyResources(this.mnuFormatColumnAutoFit, "mnuFormatColumnAutoFit");
      this.mnuFormatColumnAutoFit.Name = "mnuFormatColumnAutoFit";
      this.mnuFormatColumnAutoFit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // tpnlUserDialog
      // 
      resources.ApplyResources(this.tpnlUserDialog, "tpnlUserDialog");
      this.tpnlUserDialog.Controls.Add(this.tpnlButtons, 0, 1);
      this.tpnlUserDialog.Name = "tpnlUserDialog";
      // 
      // tpnlButtons
      // 
      resources.ApplyResources(this.tpnlButtons, "tpnlButtons");
      this.tpnlButtons.Controls.Add(this.btnBack, 1, 0);
      this.tpnlButtons.Controls.Add(this.btnNext, 2, 0);
      this.tpnlButtons.Controls.Add(this.btnMenu, 3, 0);
      this.tpnlButtons.Controls.Add(this.btnFinish, 4, 0);
      this.tpnlButtons.Controls.Add(this.btnOK, 5, 0);
      this.tpnlButtons.Controls.Add(this.btnCancel, 6, 0);
      this.tpnlButtons.Name = "tpnlButtons";
      // 
      // SolmetorUserDialog
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.tpnlUserDialog);
      this.Controls.Add(this.radCommandBar1);
      this.Controls.Add(this.mnuMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SolmetorUserDialog";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SolmetorUserDialog_HelpRequested);
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnFinish)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mnuMain)).EndInit();
      this.tpnlUserDialog.ResumeLayout(false);
      this.tpnlUserDialog.PerformLayout();
      this.tpnlButtons.ResumeLayout(false);
      this.tpnlButtons.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

		#endregion

		private Cognex.Explorer.ExplorerImageList mImageSource;
		private SolmetorFormulaTextBox ftbFormula;
		private SolmetorUserDialog.FormulaTextBoxItem ftbItem;
		private Cognex.InSight.Controls.UI.ColorDropDownButton tbbBackground;
		private Cognex.InSight.Controls.UI.ColorDropDownButton tbbForegroundColor;
		private Cognex.InSight.Controls.UI.Button btnBack;
		private Cognex.InSight.Controls.UI.Button btnCancel;
		private Cognex.InSight.Controls.UI.Button btnFinish;
		private Cognex.InSight.Controls.UI.Button btnMenu;
		private Cognex.InSight.Controls.UI.Button btnNext;
		private Cognex.InSight.Controls.UI.Button btnOK;
		private System.Windows.Forms.ToolTip mToolTip;
		#region Internal Properties
	  internal SolmetorInSightDisplay Display {get {return mDisplay;}}
	  #endregion

	  #region Data Members
	  private SolmetorInSightDisplay mDisplay;
	  private Cognex.InSight.SolmetorInSight mInSight;
	  private readonly bool mReadOnly;
	  private int mJobId = -1;
	  private bool mAllowEdits;

		private readonly bool mEditingReferenceRanges;
		private bool mIsClosing;
#endregion

		#region Construction \ Destruction

		//added for designer
		private SolmetorUserDialog() {
		}

    public SolmetorUserDialog(
      Cognex.InSight.SolmetorCellLocation dialogCellLocation,
      Cognex.InSight.SolmetorCellRange dialogRange,
      int flags,
      Cognex.InSight.Internal.SolmetorWizardData[] wizardData,
      SolmetorInSightDisplay parentDisplay,
      string title, bool editingReferenceRanges) : this(dialogCellLocation, dialogRange, flags, wizardData, parentDisplay, title, editingReferenceRanges, false){}

		public SolmetorUserDialog(
			Cognex.InSight.SolmetorCellLocation dialogCellLocation,
			Cognex.InSight.SolmetorCellRange dialogRange,
			int flags,
			Cognex.InSight.Internal.SolmetorWizardData[] wizardData,
			SolmetorInSightDisplay parentDisplay,
			string title, bool editingReferenceRanges, bool readOnly) {
      mReadOnly = readOnly;
			mParentDisplay = parentDisplay;

			InitializeDisplay(parentDisplay);

			InitializeComponent();
      DuplicateImageList();
      SetupShortcuts();

			mAutoHideCommandBar = new Cognex.InSight.Controls.UI.AutoHideToolBarSeparators(this.radCommandBar1, this.components);
			this.radCommandBar1.CustomizeContextMenu.DropDownOpening += this.CustomizeContextMenu_DropDownOpening;

			//Hide the font stuff.
			this.cboFont.SetVisible(false);
			this.cboFontSize.SetVisible(false);
			this.tbbFormatCells.SetVisible(false);
			this.tbbIncreaseFont.SetVisible(false);
			this.tbbDecreaseFont.SetVisible(false);
			this.tbbFormatColumnWidth.SetVisible(false);
			this.tbbFormatRowHeight.SetVisible(false);

			this.tpnlUserDialog.Controls.Add(this.mDisplay, 0, 0);

			this.mToolBarList.Add(this.tbStandard);
			this.mToolBarList.Add(this.tbFormat);
			this.mToolBarList.Add(this.tbJobEdit);
			this.mToolBarList.Add(this.tbExpression);

			this.cboFont.Tag = "Font";
			this.cboFontSize.Tag = "FontSize";
			this.tbbBold.Tag = "Bold";
			this.tbbItalic.Tag = "Italic";
			this.tbbLeftAlign.Tag = "AlignLeft";
			this.tbbCenterAlign.Tag = "AlignCenter";
			this.tbbRightAlign.Tag = "AlignRight";
			this.tbbIncreaseDecimal.Tag = "IncreaseDecimal";
			this.tbbDecreaseDecimal.Tag = "DecreaseDecimal";
			this.tbbBackground.Tag = "Background";
			this.tbbForegroundColor.Tag = "Foreground";
			this.tbbFormatCells.Tag = "FormatCells";
			this.tbbIncreaseFont.Tag = "IncreaseFont";
			this.tbbDecreaseFont.Tag = "DecreaseFont";
			this.tbbFormatColumnWidth.Tag = "FormatColumnWidth";
			this.tbbFormatRowHeight.Tag = "FormatColumnHeight";
			this.lblCellName.Tag = "CellName";
			this.ftbItem.Tag = "CellExpression";
			this.lblCellState.Tag = "CellState";
			this.tbbPrint.Tag = "Print";
			this.tbbPrintPreview.Tag = "PrintPreview";
			this.tbbCut.Tag = "Cut";
			this.tbbCopy.Tag = "Copy";
			this.tbbPaste.Tag = "Paste";
			this.tbbUndo.Tag = "Undo";
			this.tbbRedo.Tag = "Redo";
			this.tbbFind.Tag = "Find";

			this.tbbInsertAbsoluteReference.Tag = "InsertAbsoluteReference";
			this.tbbInsertRelativeReference.Tag = "InsertRelativeReference";
			this.tbbInsertFunction.Tag = "InsertFunction";
			this.tbbEditCellGraphics.Tag = "EditCellGraphic";
			this.tbbCellState.Tag = "EditCellState";
			this.tbbInsertComment.Tag = "InsertComment";
			this.tbbInsertOpcTag.Tag = "OpcTag";
			this.tbbOK.Tag = "OK";
			this.tbbCancel.Tag = "Cancel";
			this.tbbMaximizeRegion.Tag = "MaximizeRegion";


			this.mButtons = new Cognex.InSight.Controls.UI.Button[6];
			this.mButtons[(int)ButtonNames.Back] = this.btnBack;
			this.mButtons[(int)ButtonNames.Cancel] = this.btnCancel;
			this.mButtons[(int)ButtonNames.Finish] = this.btnFinish;
			this.mButtons[(int)ButtonNames.Menu] = this.btnMenu;
			this.mButtons[(int)ButtonNames.Next] = this.btnNext;
			this.mButtons[(int)ButtonNames.OK] = this.btnOK;

			ftbFormula = this.ftbItem.HostedControl as SolmetorFormulaTextBox;

			// 
			// ftbFormula
			// 
			this.ftbFormula.AcceptsTab = true;
			this.ftbFormula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ftbFormula.ColorEnabled = false;
			this.ftbFormula.Display = null;
			this.ftbFormula.Enabled = false;
			this.ftbFormula.Location = new System.Drawing.Point(64, 8);
			this.ftbFormula.Name = "ftbFormula";
			this.ftbFormula.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.ftbFormula.Size = new System.Drawing.Size(242, 20);
			this.ftbFormula.TabIndex = 0;
			this.ftbFormula.TabStop = false;
			this.ftbFormula.Text = "";
			this.ftbFormula.ToolTipHelpEnabled = true;
			this.ftbFormula.WordWrap = false;

			ConfigureControlVisibility();

			this.DialogResult = DialogResult.Cancel;
			Text = title;

			ftbFormula.Display = this.mDisplay;

			mDialogCellLocation = dialogCellLocation;
			mDialogRange = dialogRange;

			mDisplay.DialogRange = this.mDialogRange;

			mWizardData = wizardData;
	    mEditingReferenceRanges = editingReferenceRanges;

			ftbFormula.Enter += new System.EventHandler(mtxtFormula_Enter);
			ftbFormula.SizeChanged += new System.EventHandler(this.ftbFormula_SizeChanged);

			this.mDisplay.Edit.AcceptChanges.Bind(new UIAction(this.tbbOK));
			this.mDisplay.Edit.AcceptChanges.Bind(this.ftbFormula, null, "ChangesAccepted");

			this.mDisplay.Edit.AutoFitColumns.Bind(new UIAction(this.mnuFormatColumnAutoFit));

			this.mDisplay.Edit.AutoFitRows.Bind(new UIAction(this.mnuFormatRowAutoFit));

			this.mDisplay.Edit.CancelChanges.Bind(new UIAction(this.tbbCancel));
			this.mDisplay.Edit.CancelChanges.Bind(this.ftbFormula, null, "ChangesCancelled");

			this.mDisplay.Edit.ClearAll.Bind(new UIAction(this.mnuClearAll));

			this.mDisplay.Edit.ClearComments.Bind(new UIAction(this.mnuClearComments));

			this.mDisplay.Edit.ClearContents.Bind(new UIAction(this.mnuClearContents));

			this.mDisplay.Edit.ClearFormats.Bind(new UIAction(this.mnuClearFormats));

			this.mDisplay.Edit.ClearOpcTags.Bind(new UIAction(this.mnuClearOpcTag));

			this.mDisplay.Edit.ClearPermissions.Bind(new UIAction(this.mnuClearPermissions));

			this.mDisplay.Edit.Copy.Bind(new object[] { this.mnuCopy, this.tbbCopy });

			this.mDisplay.Edit.Cut.Bind(new object[] { this.mnuCut, this.tbbCut });

			this.mDisplay.Edit.EditCellExpression.EnabledChanged += new System.EventHandler(EditCellExpression_EnabledChanged);

			this.mDisplay.Edit.EditCellGraphic.Bind(new UIAction(this.mnuEditCellGraphics));
			this.mDisplay.Edit.EditCellGraphic.Bind(new UIAction(this.tbbEditCellGraphics));

			this.mDisplay.Edit.EditCellState.Bind(new UIAction(this.mnuEditCellState));
			this.mDisplay.Edit.EditCellState.Bind(new UIAction(this.tbbCellState));

			this.mDisplay.Edit.ExportCells.Bind(new UIAction(this.mnuExportSnippet));
			this.mDisplay.Edit.ExportCells.Bind(new UIAction(this.mnuExportCells));

			this.mDisplay.Edit.Find.Bind(new UIAction(this.mnuFind));
			this.mDisplay.Edit.Find.Bind(new UIAction(this.tbbFind));

			this.mDisplay.Edit.FormatBold.Bind(new UIAction(this.tbbBold));

			this.mDisplay.Edit.FormatCenter.Bind(new UIAction(this.tbbCenterAlign));

			this.mDisplay.Edit.FormatDecreaseDecimal.Bind(new UIAction(this.tbbDecreaseDecimal));

			this.mDisplay.Edit.FormatDecreaseFont.Bind(new UIAction(this.tbbDecreaseFont));

			this.mDisplay.Edit.FormatIncreaseDecimal.Bind(new UIAction(this.tbbIncreaseDecimal));

			this.mDisplay.Edit.FormatIncreaseFont.Bind(new UIAction(this.tbbIncreaseFont));

			this.mDisplay.Edit.FormatItalic.Bind(new UIAction(this.tbbItalic));

			this.mDisplay.Edit.FormatLeft.Bind(new UIAction(this.tbbLeftAlign));

			this.mDisplay.Edit.FormatRight.Bind(new UIAction(this.tbbRightAlign));

			this.mDisplay.Edit.GoTo.Bind(new UIAction(this.mnuGoTo));

			this.mDisplay.Edit.ImportCells.Bind(new UIAction(this.mnuImportCells));
			this.mDisplay.Edit.ImportCells.Bind(new UIAction(this.mnuImportSnippet));

			this.mDisplay.Edit.InsertAbsoluteReference.Bind(new UIAction(this.mnuInsertAbsoluteReference));
			this.mDisplay.Edit.InsertAbsoluteReference.Bind(new UIAction(this.tbbInsertAbsoluteReference));

			this.mDisplay.Edit.InsertComment.Bind(new UIAction(this.mnuInsertComment));
			this.mDisplay.Edit.InsertComment.Bind(new UIAction(this.tbbInsertComment));

			this.mDisplay.Edit.InsertFunction.Bind(new UIAction(this.mnuInsertFunction));
			this.mDisplay.Edit.InsertFunction.Bind(new UIAction(this.tbbInsertFunction));

			this.mDisplay.Edit.InsertOpcTag.Bind(new UIAction(this.mnuInsertOpcTag));
			this.mDisplay.Edit.InsertOpcTag.Bind(new UIAction(this.tbbInsertOpcTag));

			this.mDisplay.Edit.InsertRelativeReference.Bind(new UIAction(this.mnuInsertRelativeReference));
			this.mDisplay.Edit.InsertRelativeReference.Bind(new UIAction(this.tbbInsertRelativeReference));

			this.mDisplay.Edit.MaximizeCellRegion.Bind(new UIAction(this.mnuMaximizeRegion));
			this.mDisplay.Edit.MaximizeCellRegion.Bind(new UIAction(this.tbbMaximizeRegion));

			this.mDisplay.Edit.OpenCellFormatDialog.Bind(new UIAction(this.mnuFormatCells));
			this.mDisplay.Edit.OpenCellFormatDialog.Bind(new UIAction(this.tbbFormatCells));

			this.mDisplay.Edit.OpenCellFormatDialog.Bind(new UIAction(this.cboFont, true, false));
			this.mDisplay.Edit.OpenCellFormatDialog.Bind(new UIAction(this.cboFontSize, true, false));
			this.mDisplay.Edit.OpenCellFormatDialog.Bind(new UIAction(this.tbbBackground, true, false));
			this.mDisplay.Edit.OpenCellFormatDialog.Bind(new UIAction(this.tbbForegroundColor, true, false));

			this.mDisplay.Edit.OpenPageSetupDialog.Bind(new UIAction(this.mnuPageSetup));

			this.mDisplay.Edit.OpenPrintDialog.Bind(new UIAction(this.mnuPrint));
			this.mDisplay.Edit.OpenPrintDialog.Bind(new UIAction(this.tbbPrint));

			this.mDisplay.Edit.OpenPrintPreviewDialog.Bind(new UIAction(this.mnuPrintPreview));
			this.mDisplay.Edit.OpenPrintPreviewDialog.Bind(new UIAction(this.tbbPrintPreview));

			this.mDisplay.Edit.Paste.Bind(new UIAction(this.mnuPaste));
			this.mDisplay.Edit.Paste.Bind(new UIAction(this.tbbPaste));

			this.mDisplay.Edit.Redo.Bind(new UIAction(this.mnuRedo));
			this.mDisplay.Edit.Redo.Bind(new UIAction(this.tbbRedo));

			this.mDisplay.Edit.SetRowHeight.Bind(new UIAction(this.mnuFormatRowHeight));
			this.mDisplay.Edit.SetRowHeight.Bind(new UIAction(this.tbbFormatRowHeight));

			this.mDisplay.Edit.SetColumnWidth.Bind(new UIAction(this.mnuFormatColumnWidth));
			this.mDisplay.Edit.SetColumnWidth.Bind(new UIAction(this.tbbFormatColumnWidth));

			this.mDisplay.Edit.Undo.Bind(new UIAction(this.mnuUndo));
			this.mDisplay.Edit.Undo.Bind(new UIAction(this.tbbUndo));

			this.mDisplay.Edit.OpenCellFormatDialog.EnabledChanged += new System.EventHandler(this.OpenCellFormatDialog_EnabledChanged);
      this.mDisplay.StateChanged += this.mDisplay_StateChanged;

			this.mnuClearEasyTag.SetVisible(false);

			this.cboFont.Text = mDisplay.Edit.SelectedFontName;
			SetFontSizeFromSelection();

			this.cboFont.Items.AddRange(SolmetorInSightDisplayEdit.AvailableFonts);
			this.cboFont.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(FontName_SelectedIndexChanged);			
											
			float[] fontSizes = SolmetorInSightDisplayEdit.FontSizes;
			for (int i = 0; i < fontSizes.Length; i++) {
				cboFontSize.Items.Add(fontSizes[i].ToString(
					System.Globalization.CultureInfo.CurrentCulture));
			}

			cboFontSize.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(FontSize_SelectedIndexChanged);
			this.cboFontSize.DropDownListElement.TextBox.KeyPress += FontSize_KeyPress;
			this.tbbBackground.SelectedColorChanged += new SelectedColorChangedEventHandler(this.tbbBackground_SelectedColorChanged);
			this.tbbForegroundColor.SelectedColorChanged += new SelectedColorChangedEventHandler(this.tbbForegroundColor_SelectedColorChanged);

			this.tbbBackground.Fill(ColorEnumerator.BackColors, mLastBackColor, false);
			this.tbbForegroundColor.Fill(ColorEnumerator.ForeColors, mLastForeColor, false);

			this.tbbForegroundColor.Image = this.GetForegroundImage(mLastForeColor);
			this.tbbBackground.Image = this.GetBackgroundImage(mLastBackColor);

			this.mDisplay.Edit.SelectedFontChanged += new System.EventHandler(this.Edit_SelectedFontChanged);

			if ((flags & (int)Cognex.InSight.Internal.IspFlag.WizardMenu) != 0) {
				mIsWizardMenu = true;
			}
			else if ((flags & (int)Cognex.InSight.Internal.IspFlag.WizardSeq) != 0) {
				mIsWizardSequential = true;
				mActionIndex = Array.FindIndex(mWizardData, d => d.Location == mDialogCellLocation);
				if (mActionIndex == -1) {
					throw new Cognex.InSight.SolmetorNetworkException(Cognex.InSight.Controls.Display.Resources.InSightDisplay.UserDialogInvalidDataReceived);
				}
			}

		  mParentDisplay.Controller.mPropertySheetOpen.ChildDisplayPropertySheetOpen = mDisplay.Controller.mPropertySheetOpen;

			this.InSight = parentDisplay.InSightInternal;
			mDisplay.SizeToRange(mDialogRange);

			ShowButtons(true);

			mParentDisplay.ShowCustomViewChanged += this.ParentDisplay_ShowCustomViewChanged;
			mDisplay.SizeChanged += this.mDisplay_SizeChanged;

			mDisplay.CurrentCell = mDisplay.Controller.VisibleRange.Location;
			UpdateCurrentCellInfo();

			this.mDisplay.CurrentCellChanged += new System.EventHandler(this.mDisplay_CurrentCellChanged);
		  this.mDisplay.KeyDown += mDisplay_KeyDown;

      this.mDisplay.Edit.FileDialogCurrentDevice = mParentDisplay.Edit.FileDialogCurrentDevice;
		  this.mDisplay.Edit.FileDialogDeviceEnumerator = mParentDisplay.Edit.FileDialogDeviceEnumerator;
		}

	  private void DuplicateImageList() {
	    if (this.radCommandBar1.ImageList != null) {
	      copiedImageList = new ImageList();
	      copiedImageList.ColorDepth = this.radCommandBar1.ImageList.ColorDepth;
	      copiedImageList.ImageSize = this.radCommandBar1.ImageList.ImageSize;
	      copiedImageList.TransparentColor = this.radCommandBar1.ImageList.TransparentColor;
	      foreach (Image image in this.radCommandBar1.ImageList.Images) {
	        copiedImageList.Images.Add(image.CloneImage());
	      }
	      this.radCommandBar1.ImageList = copiedImageList;
	    }
	  }

	  private void SetupShortcuts() {
      SetShortcut(this.mnuPrint, Shortcut.CtrlP);

      SetShortcut(this.mnuUndo, Shortcut.CtrlZ);
      SetShortcut(this.mnuRedo, Shortcut.CtrlY);

      SetShortcut(this.mnuCut, Shortcut.CtrlX);
      SetShortcut(this.mnuCopy, Shortcut.CtrlC);
      SetShortcut(this.mnuPaste, Shortcut.CtrlV);
      
      SetShortcut(this.mnuFind, Shortcut.CtrlF);
      SetShortcut(this.mnuGoTo, Shortcut.CtrlG);
      
      SetShortcut(this.mnuEditCellGraphics, Shortcut.F3);

      SetShortcut(this.mnuMaximizeRegion, Shortcut.CtrlShiftM);

      SetShortcut(this.mnuInsertFunction, Shortcut.CtrlShiftF);
      SetShortcut(this.mnuInsertAbsoluteReference, Shortcut.CtrlShiftA);
      SetShortcut(this.mnuInsertRelativeReference, Shortcut.CtrlShiftR);

      SetShortcut(this.mnuFormatCells, Shortcut.Ctrl1);
    }

    private void ConfigureControlVisibility() {
			mAllowEdits = mParentDisplay.InSightInternal.ConnectedUser.HasModifyPermission("IS.EDITJOB")
				&& mParentDisplay.InSightInternal.State != SolmetorInSightState.Online
				&& !mParentDisplay.ShowCustomView
				&& !mReadOnly;
      mDisplay.ShowGridLines = mAllowEdits && sShowGridLines;
			this.mnuViewGridLines.IsChecked = mDisplay.ShowGridLines;
			this.tbStandard.VisibleInCommandBar = mAllowEdits;
			this.tbFormat.VisibleInCommandBar = mAllowEdits;
			this.tbJobEdit.VisibleInCommandBar = mAllowEdits;
			this.tbExpression.VisibleInCommandBar = mAllowEdits;

			if (mAllowEdits) {
				RestoreLayout();
			}

		  this.mnuMain.Visible = mAllowEdits;
		}

		private void InitializeDisplay(SolmetorInSightDisplay parentDisplay) {
			this.mDisplay = new SolmetorInSightDisplay(parentDisplay);
			this.mDisplay.AutoConnectString = null;
			this.mDisplay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.mDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mDisplay.Location = new System.Drawing.Point(0, 0);
			this.mDisplay.MaxUserAccess = mReadOnly ? SolmetorInSightSecurityAccess.Locked : SolmetorInSightSecurityAccess.Full;
			this.mDisplay.Name = "mDisplay";
			this.mDisplay.ShowGrid = true;
			this.mDisplay.ShowScrollBars = false;
			this.mDisplay.Size = new System.Drawing.Size(386, 176);
			this.mDisplay.TabIndex = 0;
		  this.mDisplay.AllowDrop = true;
			this.mDisplay.ShowCustomView = true;
    }

    enum ButtonNames {
			Back = 0,
			Next = 1,
			Menu = 2,
			Finish = 3,
			OK = 4,
			Cancel = 5
		}
		private const int ButtonCount = (int)ButtonNames.Cancel + 1;
		private readonly Cognex.InSight.Controls.UI.Button[] mButtons;
		private readonly bool[] mButtonsVisible = new bool[ButtonCount];

		private void ShowButtons(bool forceUpdate) {
			bool[] buttonsVisible = new bool[ButtonCount];
			if (mIsWizardMenu) {
				buttonsVisible[(int)ButtonNames.Cancel] = true;
				buttonsVisible[(int)ButtonNames.Menu] = true;
				buttonsVisible[(int)ButtonNames.OK] = true;
			}
			else if (mIsWizardSequential) {
        buttonsVisible[(int)ButtonNames.Back] = !Cognex.InSight.Internal.SolmetorWizardData.IsFirstDialog(mWizardData, mActionIndex, InSight.Results.Cells);
        buttonsVisible[(int)ButtonNames.Cancel] = true;
        buttonsVisible[(int)ButtonNames.Finish] = Cognex.InSight.Internal.SolmetorWizardData.IsLastDialog(mWizardData, mActionIndex, InSight.Results.Cells);
        buttonsVisible[(int)ButtonNames.Next] = !Cognex.InSight.Internal.SolmetorWizardData.IsLastDialog(mWizardData, mActionIndex, InSight.Results.Cells);
      }
			else {
        buttonsVisible[(int)ButtonNames.Cancel] = true;
				buttonsVisible[(int)ButtonNames.OK] = true;
			}

			bool buttonRowVisibilityChanged = false;
			for (int i = 0; i < ButtonCount; i++) {
				if (forceUpdate || mButtonsVisible[i] != buttonsVisible[i]) {
					buttonRowVisibilityChanged = true;
					this.mButtons[i].Visible = mButtonsVisible[i] = buttonsVisible[i];
				}
			}
			if (buttonRowVisibilityChanged) {
				AdjustSize();
			}
		}

	  protected override void OnVisibleChanged(EventArgs e) {
	    SolmetorInSightDisplayController.TraceInfo(Text + " dialog Visible = " + Visible);
	    base.OnVisibleChanged(e);
	  }

		#endregion

		#region Public properties

		internal bool EditingReferenceRanges {
			get {
				return mEditingReferenceRanges;
			}
		}

	  internal bool ReadOnly { get { return mReadOnly; } }
		internal string OKButtonText {
			get {
				return this.btnOK.Text;
			}
			set {
				this.btnOK.Text = value;
			}
		}

		public Cognex.InSight.SolmetorCellLocation DialogCellLocation {
			get { return mDialogCellLocation; }
		}

		public Cognex.InSight.SolmetorCellRange DialogRange {
			get { return mDialogRange; }
		}

		internal int JobId { get { return mJobId; } }

		private Cognex.InSight.SolmetorInSight InSight {
			get { return mInSight; }
			set {
				if (mInSight != null) {
					mInSight.ResultsChanged -= this.mInSight_ResultsChanged;
				}

				mInSight = value;
				this.mDisplay.InSightInternal = mInSight;
				this.ftbFormula.InSight = mInSight;

				if (mInSight != null) {
					mJobId = mInSight.JobInfo.JobId;
					mInSight.ResultsChanged += this.mInSight_ResultsChanged;
				}
			}
		}

		#endregion

    private void mInSight_ResultsChanged(object sender, System.EventArgs e) {
      if (mIsWizardSequential) {
        ShowButtons(false);
      }
      UpdateCurrentCellInfo();
    }

		#region Windows Form Overrides

		protected override void OnLoad(System.EventArgs e) {
			base.OnLoad(e);

			if (EditingReferenceRanges) {
				//make this thing edit reference ranges rather than a cell range.
				mDisplay.EditCellReferences(mParentDisplay.ReferenceRanges, null, new SolmetorEditEventHandler(EditCellReferences_Completed), mParentDisplay.Controller.mReferenceDestination.Value);
			}
		}

		protected override void OnShown(EventArgs e) {
			base.OnShown(e);
			AdjustSize();
      mDisplay.Select();
		}

		private void EditCellReferences_Completed(object sender, Controls.Display.SolmetorEditEventArgs e) {
			if (!mIsClosing) {
				this.DialogResult = e.Accept ? DialogResult.OK : DialogResult.Cancel;
				Close();
			}
		}

		protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e) {
			mIsClosing = true;
			base.OnFormClosing(e);

			if (!mReadOnly) {
				OnClosing();
			}

			InSight = null;
		}

		protected override void OnFormClosed(FormClosedEventArgs e) {
      if (copiedImageList != null) {
        copiedImageList.Dispose();
        copiedImageList = null;
      }
			mDisplay.ResetToNormalState(false);

			base.OnFormClosed(e);
      mParentDisplay.Controller.mPropertySheetOpen.ChildDisplayPropertySheetOpen = null;
		}
		#endregion

		#region Event Handlers

		void OnClosing() {
			//this is both a parent and client window for modeless
			//windows.
			if (mAllowEdits) {
				SaveLayout();
				sShowGridLines = this.Display.ShowGridLines;
			}

			bool isOkButton;
			switch (base.DialogResult) {
        case DialogResult.OK:
        case DialogResult.Yes:
          isOkButton = true;
          break;

        case DialogResult.Ignore:
          // close without state change.
          return;

        default:
          isOkButton = false;
          break;
      }

			this.mDisplay.ResetToNormalState(isOkButton);

      if ((object) mInSight != null && mInSight.State != SolmetorInSightState.NotConnected && mInSight.JobInfo.JobId == mJobId) {
        mInSight.GetInternalIsp().SendDialogEvent(mDialogCellLocation, (int)Cognex.InSight.Internal.IspFlag.DlgSetState, "", 0, false);
      }
		}

		#region Window Sizing Code
		//doesn't deal with sizing the text box.
		private void AdjustSize() {
			if (mIsClosing) {
				return;
			}
			if (mAdjustingSize) {
				return;
			}

			mAdjustingSize = true;

			// Clear these to force them to work off of real sizes.
			this.MinimumSize = new System.Drawing.Size(0, 0);
			this.MaximumSize = new System.Drawing.Size(0, 0);

			//Goal here is to get the desired size of the display and to pad it
			//out on the edges.

			Size displaySize;
			int buttonWidth;
			//first we will fit the line of buttons into the size of the window.

			if (mAllowEdits) {
				//mandatory for toolbars.
				this.radCommandBar1.Visible = true;

				// The rows show visibility differently so we need to update the rows as well.
				foreach (var row in radCommandBar1.Rows) {
					row.SetVisible(row.Strips.Any(s => s.GetVisible()));
				}

				radCommandBar1.CommandBarElement.InvalidateMeasure(true);
				radCommandBar1.Invalidate();
				radCommandBar1.PerformLayout();
			}
			else {
				this.radCommandBar1.Visible = false;
			}

			ForceFormatLayout();

			this.SuspendLayout();
			displaySize = mDisplay.GetDesiredSize(mDialogRange);

			//the size of the menu bar but it will auto-expand.

			//only visible/invisible controls are the buttons.
			buttonWidth = tpnlButtons.Controls.OfType<Cognex.InSight.Controls.UI.Button>().Where(b => b.Visible).Sum(b => b.Width + 6);
			if (buttonWidth > displaySize.Width) {
				displaySize = new System.Drawing.Size(buttonWidth, displaySize.Height);
			}

			if (radCommandBar1.Visible) {
				radCommandBar1.Width = displaySize.Width;
			}
      this.mnuMain.Width = displaySize.Width;

			// Menus don't need any padding.
			this.ClientSize = new System.Drawing.Size(
				displaySize.Width + 6,
				(radCommandBar1.Visible ? radCommandBar1.Height : 0) + this.mnuMain.Height + displaySize.Height + 6 + 30);
			this.ResumeLayout(true);

			//only do cancel if we have an undo stack.
			this.btnCancel.Visible = mParentDisplay.Controller.DialogUndoOnCancelEnabled;
			this.ControlBox = mParentDisplay.Controller.DialogUndoOnCancelEnabled;
			this.MinimumSize = this.Size;
			this.MaximumSize = this.Size;
			mAdjustingSize = false;
		}

		private void ForceFormatLayout()
		{
			// This recalculates the format toolbar to double check visibility and then triggers the row to update.
			// Even though the strip is part of the row in all cases, the strip itself does not compute - its just
			// done in the internal Layout method.
			tbFormat.SuspendLayout(true);
			tbFormat.ResumeLayout(true, true);
		}

		#endregion

		private bool mAdjustingSize;
		#endregion

		#region Events
		private void btnOK_Click(object sender, System.EventArgs e) {
			if (cboFontSize.Text != mDisplay.Edit.SelectedFontSize.ToString(System.Globalization.CultureInfo.CurrentCulture)) {
				HandleFontSizeEnterKey();
			}
			else if (string.Compare(
				mDisplay.Edit.SelectedFontName,
				cboFont.Text,
				true,
				System.Globalization.CultureInfo.CurrentCulture) != 0) {
				HandleFontNameEnterKey();
			}
			else if (mDisplay.State == SolmetorDisplayState.EditingCellExpression) {
				if (ftbFormula.Results.AllowOK) {
					this.mDisplay.Controller.EndCurrentDisplayState(true, false);
				}
				else {
					this.DialogResult = DialogResult.None;
					Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(
						Cognex.InSight.Controls.Display.Resources.InSightDisplay.InvalidExpression,
						Cognex.InSight.Controls.Display.Resources.InSightDisplay.Error_UnableToSetExpression,
            Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning);
				}
			}
			else if (mDisplay.Edit.AcceptChanges.Enabled) {
				mDisplay.Edit.AcceptChanges.Execute();
			}
			else {
				Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			if (cboFontSize.Text != mDisplay.Edit.SelectedFontSize.ToString(System.Globalization.CultureInfo.CurrentCulture)) {
				SetFontSizeFromSelection();
			}
			else if (string.Compare(
				mDisplay.Edit.SelectedFontName, 
				cboFont.Text, 
				true,
				System.Globalization.CultureInfo.CurrentCulture) != 0) {

				cboFont.Text = mDisplay.Edit.SelectedFontName;
			}
			else if (mDisplay.Edit.CancelChanges.Enabled) {
				mDisplay.Edit.CancelChanges.Execute();
			}
			else {
				Close();
			}
		}
			
		private void btnMenu_Click(object sender, System.EventArgs e) {
			if (mDisplay.Edit.AcceptChanges.Enabled) {
				mDisplay.Edit.AcceptChanges.Execute();
			}
			else {
				Close();
			}
		}
		private void btnNext_Click(object sender, System.EventArgs e) {
			if (mDisplay.Edit.AcceptChanges.Enabled) {
				mDisplay.Edit.AcceptChanges.Execute();
			}
			else if (mWizardData != null) {
				LaunchNextDialog(false);
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e) {
			if (mDisplay.Edit.AcceptChanges.Enabled) {
				mDisplay.Edit.AcceptChanges.Execute();
			}
			else if (mWizardData != null) {
				LaunchNextDialog(true);
			}
		}

    private void LaunchNextDialog(bool backwards) {
      int nextIndex = Cognex.InSight.Internal.SolmetorWizardData.GetNextDialog(mWizardData, mActionIndex, backwards, mInSight.Results.Cells);
      int flags = (int)Cognex.InSight.Internal.IspFlag.WizardInternal | (int)Cognex.InSight.Internal.IspFlag.WizardSeq;
      if (Cognex.InSight.Internal.SolmetorWizardData.IsLastDialog(mWizardData, nextIndex, mInSight.Results.Cells)) {
        flags |= (int)Cognex.InSight.Internal.IspFlag.WizardFinish;
      }
      if (Cognex.InSight.Internal.SolmetorWizardData.IsFirstDialog(mWizardData, nextIndex, mInSight.Results.Cells)) {
        flags |= (int)Cognex.InSight.Internal.IspFlag.WizardFirst;
      }

      Cognex.InSight.Internal.SolmetorIspClient isp = mInSight.GetInternalIsp();
      Close();
      if (nextIndex >= 0 && nextIndex < mWizardData.Length) {
        isp.SendDialogEvent(mWizardData[nextIndex].Location, flags, "", 0, false);
      }
      else {
        isp.SendDialogEvent(mDialogCellLocation, flags, "", 0, false);
      }
    }

		private void mnuViewStandardToolBar_Click(object sender, EventArgs e)
		{
			this.tbStandard.SetVisible(!this.tbStandard.GetVisible());
			this.mnuViewStandardToolBar.IsChecked = this.tbStandard.GetVisible();
			AdjustSize();
		}

		private void mnuViewFormatToolBar_Click(object sender, EventArgs e)
		{
			this.tbFormat.SetVisible(!this.tbFormat.GetVisible());
			this.mnuViewFormattingToolBar.IsChecked = this.tbFormat.GetVisible();
			AdjustSize();
		}

		private void mnuViewJobEditToolBar_Click(object sender, EventArgs e)
		{
			this.tbJobEdit.SetVisible(!this.tbJobEdit.GetVisible());
			this.mnuViewJobEditToolBar.IsChecked = this.tbJobEdit.GetVisible();
			AdjustSize();
		}

		private void mnuViewExpressionBar_Click(object sender, EventArgs e)
		{
			this.tbExpression.SetVisible(!this.tbExpression.GetVisible());
			this.mnuViewExpressionBar.IsChecked = this.tbExpression.GetVisible();
			AdjustSize();
		}

		private void mnuViewGridLines_Click(object sender, EventArgs e)
		{
			mDisplay.ShowGridLines = !mDisplay.ShowGridLines;
			this.mnuViewGridLines.IsChecked = mDisplay.ShowGridLines;
			mDisplay.SizeToRange(mDialogRange);
			AdjustSize();
		}

		private void mnuViewToolBars_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.mnuViewStandardToolBar.IsChecked = this.tbStandard.GetVisible();
			this.mnuViewFormattingToolBar.IsChecked = this.tbFormat.GetVisible();
			this.mnuViewJobEditToolBar.IsChecked = this.tbJobEdit.GetVisible();
			this.mnuViewExpressionBar.IsChecked = this.tbExpression.GetVisible();
			this.mnuViewGridLines.IsChecked = mDisplay.ShowGridLines;
		}

		#region Event Handlers

		private void Edit_SelectedFontChanged(object sender, System.EventArgs e) {
			string fontName = mDisplay.Edit.SelectedFontName;
			float fontSize = mDisplay.Edit.SelectedFontSize;

			cboFont.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.FontName_SelectedIndexChanged);
			cboFont.Text = fontName;
			cboFont.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.FontName_SelectedIndexChanged);

			cboFontSize.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.FontSize_SelectedIndexChanged);
			cboFontSize.KeyPress -= this.FontSize_KeyPress;
			cboFontSize.Text = fontSize.ToString(System.Globalization.CultureInfo.CurrentCulture);
			cboFontSize.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.FontSize_SelectedIndexChanged);
			cboFontSize.KeyPress += this.FontSize_KeyPress;
		}

		//helper needed because the hooked events aren't enough.
		private void HandleFontNameEnterKey() {
			bool foundIt = false;
			for (int i = 0; i < cboFont.Items.Count; i++) {
				var item = cboFont.Items[i];
				string str = item.ToString();
				if (string.Compare(
					str,
					cboFont.Text,
					true,
					System.Globalization.CultureInfo.CurrentCulture) == 0) {

					//make sure it isn't already the selected item
					if (string.Compare(
						str,
						mDisplay.Edit.SelectedFontName,
						true,
						System.Globalization.CultureInfo.CurrentCulture) == 0) {
						break;
					}
					mDisplay.Edit.SelectedFontName = item.ToString();
					foundIt = true;
					break;
				}
			}
			if (!foundIt) {
				cboFont.Text = mDisplay.Edit.SelectedFontName;
			}
			mDisplay.Focus();
		}

		private void FontName_SelectedIndexChanged(object sender, System.EventArgs e) {
			for (int i = 0; i < cboFont.Items.Count; i++) {
				var item = cboFont.Items[i];
				string str = item.ToString();
				if (string.Compare(
					str,
					cboFont.Text,
					true,
					System.Globalization.CultureInfo.CurrentCulture) == 0) {
					//make sure it isn't already the selected item
					if (string.Compare(
						str,
						mDisplay.Edit.SelectedFontName,
						true,
						System.Globalization.CultureInfo.CurrentCulture) == 0) {
						return;
					}
					mDisplay.Edit.SelectedFontName = item.ToString();
					break;
				}
			}
		}

		private void FontName_LostFocus(object sender, System.EventArgs e) {
			//if we lose focus, reset the text.
			if (string.Compare(
				mDisplay.Edit.SelectedFontName, 
				cboFont.Text, 
				true,
				System.Globalization.CultureInfo.CurrentCulture) != 0) {
				cboFont.Text = mDisplay.Edit.SelectedFontName;
			}
		}

		private void FontSize_SelectedIndexChanged(object sender, System.EventArgs e) {
			float fontSize;
			if (float.TryParse(cboFontSize.Text,
				System.Globalization.NumberStyles.Number,
				System.Globalization.CultureInfo.CurrentCulture, out fontSize)) {

				if (fontSize != mDisplay.Edit.SelectedFontSize) {
					mDisplay.Edit.SelectedFontSize = fontSize;
				}
			}
		}

		private void FontSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			switch (e.KeyChar) {
				case '\r':
				case '\n':
					e.Handled = true;
					HandleFontSizeEnterKey();
					break;
				case (char)System.Windows.Forms.Keys.Escape:
					e.Handled = true;
					SetFontSizeFromSelection();
					mDisplay.Focus();
					break;
				default:
					if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '.') {
						e.Handled = true;
					}
					break;
			}
		}
		private void FontSize_LostFocus(object sender, System.EventArgs e) {
			//this isn't going to set the size, it is going to cancel the size.
			//just hit reset.
			SetFontSizeFromSelection();
		}

		private void HandleFontSizeEnterKey() {
			string fontSizeText = cboFontSize.Text;
			try {
				float fontSize = float.Parse(fontSizeText, System.Globalization.CultureInfo.CurrentCulture);
				//check for max and min
				if (fontSize < 1) {
					fontSize = 1;
					cboFontSize.Text = fontSize.ToString(System.Globalization.CultureInfo.CurrentCulture);
				}
				else if (fontSize > 409) {
					fontSize = 409;
					cboFontSize.Text = fontSize.ToString(System.Globalization.CultureInfo.CurrentCulture);
				}
				if (fontSize != mDisplay.Edit.SelectedFontSize) {
					mDisplay.Edit.SelectedFontSize = fontSize;
				}
				mDisplay.Focus();
			}
			catch (Exception) { }
		}

		private void SetFontSizeFromSelection() {
			cboFontSize.Text = mDisplay.Edit.SelectedFontSize.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		//The events are here instead of the dot net code
		//because the color picker is a part of the command bar.
		//so it is more efficient to have this way.
		private void tbbForegroundColor_SelectedColorChanged(object sender, SelectedColorChangedEventArgs e) {
			System.Drawing.Color c = e.Color;
			mLastForeColor = c;
			mDisplay.Edit.SetForeColor(c);
			this.tbbForegroundColor.Image = GetForegroundImage(c);
		}

		private Image GetForegroundImage(System.Drawing.Color color) {
			bool thin = false;
			System.Drawing.Bitmap bmp;

			if (tbbForegroundColor.Enabled) {
				// Already a copy.
				bmp = Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.ForeColor, thin);

				if (!Cognex.Explorer.ExplorerImageList.IsAlphaAllowed) {
					bmp.MakeTransparent(System.Drawing.Color.Magenta);
				}

				using (var brush = new System.Drawing.SolidBrush(color))
				using (var graphics = System.Drawing.Graphics.FromImage(bmp)) {
					if (thin) {
						graphics.FillRectangle(brush, 2, 24, 28, 7);
					}
					else {
						graphics.FillRectangle(brush, 0, 12, 16, 4);
					}
				}
			}
			else {
				// Already a copy.
				bmp = Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.ForeColorDisabled, thin);

				if (!Cognex.Explorer.ExplorerImageList.IsAlphaAllowed) {
					bmp.MakeTransparent(System.Drawing.Color.Magenta);
				}
			}

			return bmp;
		}

		private void tbbForegroundColor_Activate(object sender, System.EventArgs e) {
			mDisplay.Edit.SetForeColor(mLastForeColor);
		}

		private void tbbBackground_SelectedColorChanged(object sender, SelectedColorChangedEventArgs e) {
			System.Drawing.Color c = e.Color;
			mLastBackColor = c;

			mDisplay.Edit.SetBackColor(c);
			this.tbbBackground.Image = GetBackgroundImage(c);
		}

		private void tbbBackground_Activate(object sender, System.EventArgs e) {
			mDisplay.Edit.SetBackColor(mLastBackColor);
		}

		private Image GetBackgroundImage(System.Drawing.Color color) {
			bool thin = false;
			System.Drawing.Bitmap bmp;

			if (tbbBackground.Enabled) {
				// Already a copy.
				bmp = Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.BackColor, thin);

				if (!Cognex.Explorer.ExplorerImageList.IsAlphaAllowed) {
					bmp.MakeTransparent(System.Drawing.Color.Magenta);
				}

				bool border = false;

				if (color.Equals(System.Drawing.Color.Transparent)) {
					color = System.Drawing.Color.White;
					border = true;
				}

				using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(color))
				using (var graphics = System.Drawing.Graphics.FromImage(bmp)) {
					if (thin) {
						graphics.FillRectangle(brush, 2, 24, 28, 7);
						if (border) {
							graphics.DrawRectangle(System.Drawing.Pens.Black, 2, 24, 27, 6);
						}
					}
					else {
						graphics.FillRectangle(brush, 0, 12, 16, 4);
						if (border) {
							graphics.DrawRectangle(System.Drawing.Pens.Black, 0, 12, 15, 3);
						}
					}
				}
			}
			else {
				// Already a copy.
				bmp = Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.BackColorDisabled, thin);

				if (!Cognex.Explorer.ExplorerImageList.IsAlphaAllowed) {
					bmp.MakeTransparent(System.Drawing.Color.Magenta);
				}
			}

			return bmp;
		}

		private void mtxtFormula_Enter(object sender, System.EventArgs e) {
			mDisplay.Edit.EditCellExpressionInPlace.Execute();
		}

		private void ftbFormula_SizeChanged(object sender, System.EventArgs e) {
			Size s = ftbFormula.Size;
			if (s.Width > 0 && s.Height < 18) {
				ftbFormula.Size = new Size(s.Width, 18);
			}
		}

		private void EditCellExpression_EnabledChanged(object sender, System.EventArgs e) {
			if (mDisplay.Edit.EditCellExpression.Enabled || (mDisplay.State == SolmetorDisplayState.EditingCellExpression)) {
				ftbFormula.ReadOnly = false;
				ftbFormula.BackColor = System.Drawing.SystemColors.Window;
			}
			else {
				ftbFormula.ReadOnly = true;
				ftbFormula.BackColor = System.Drawing.SystemColors.Control;
			}
		}

		private void mDisplay_CurrentCellChanged(object sender, System.EventArgs e) {
			UpdateCurrentCellInfo();
		}

		private void UpdateCurrentCellInfo() {
			if (mInSight == null) {
				return;
			}
			this.lblCellName.Text = string.Format(Cognex.InSight.Controls.Display.Resources.InSightDisplay.UserDialogCurrentCellEquals, mDisplay.CurrentCell.ToString());
			if (mDisplay.State == SolmetorDisplayState.Normal) {
				Cognex.InSight.Cell.SolmetorCell cell = mInSight.Results.Cells[mDisplay.CurrentCell];
				if (cell != null) {
					ftbFormula.Init(cell.Expression, mDisplay.CurrentCell, true);
					if (cell.CellStateReference != null) {
						this.lblCellState.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.UserDialogIfString
							+ cell.CellStateReference;
					}
					else if (!cell.Enabled) {
						//should only be able to access eproms, permissions, and OPC tags externally
						this.lblCellState.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.UserDialogIf0String;
					}
					else {
						this.lblCellState.Text = "";
					}
				}
				else {
					ftbFormula.Init("", mDisplay.CurrentCell, true);
					this.lblCellState.Text = "";
				}
			}
		}

		private void OpenCellFormatDialog_EnabledChanged(object sender, EventArgs e) {
			tbbForegroundColor.Image = GetForegroundImage(mLastForeColor);
			tbbBackground.Image = GetBackgroundImage(mLastBackColor);
		}

		private void CustomizeContextMenu_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = true;
		}

		private void mDisplay_SizeChanged(object sender, EventArgs e) {
			AdjustSize();
		}

		private IEnumerable<Telerik.WinControls.UI.RadCommandBarBaseItem> GetItems() {
			return this.radCommandBar1.Rows.SelectMany(r => r.Strips).SelectMany(s => s.GetItems());
		}

		private void SaveLayout() {
			string layout = this.radCommandBar1.GetLayout();

			Cognex.Explorer.FormLayoutOptions opts = InSightDisplayOptions.Options.FindFormLayout(GetType().ToString());
			if (opts != null) {
				opts.XmlLayout = layout;
			}
			else {
				opts = new Cognex.Explorer.FormLayoutOptions(GetType().ToString(), layout);
				InSightDisplayOptions.Options.FormLayouts.Add(opts);
			}

			System.Collections.Hashtable buttons = new System.Collections.Hashtable();
			foreach (Telerik.WinControls.UI.RadCommandBarBaseItem tb in GetItems()) {
				if (tb.Tag != null) {
					buttons[tb.Tag] = tb.GetVisible();
				}
			}

			opts.Buttons = buttons;
		}

		private void RestoreLayout() {
			Cognex.Explorer.FormLayoutOptions opts = InSightDisplayOptions.Options.FindFormLayout(GetType().ToString());
			if (opts != null) {
				try {
					this.radCommandBar1.SetLayout(opts.XmlLayout);
					this.radCommandBar1.SuspendLayout();

					System.Collections.Hashtable buttons = opts.Buttons;

					foreach (Telerik.WinControls.UI.RadCommandBarBaseItem tb in GetItems()) {
						if (tb.Tag != null) {
							object state = buttons[tb.Tag];
							if ((state != null) && (state is bool)) {
								tb.SetVisible((bool)state);
							}
						}
					}

					this.radCommandBar1.ResumeLayout(true);
					this.radCommandBar1.CommandBarElement.InvalidateMeasure(true);
				}
				catch { }
			}
		}

		private void ParentDisplay_ShowCustomViewChanged(object sender, System.EventArgs e) {
			if (mAllowEdits) {
				SaveLayout();
				sShowGridLines = this.Display.ShowGridLines;
			}

			ConfigureControlVisibility();
			AdjustSize();
		}

    private void mDisplay_KeyDown(object sender, KeyEventArgs e) {
      if (mDisplay.State == SolmetorDisplayState.Normal && btnCancel.Visible && e.KeyCode == Keys.Escape) {
        e.Handled = true;
        this.DialogResult = DialogResult.Cancel;
        Close();
      }
    }

    private void mDisplay_StateChanged(object sender, EventArgs e) {
      //fix it up so we can hit esc to close the dialog still in some cases
      if (mDisplay.State == SolmetorDisplayState.Normal && ftbFormula.Focused) {
        mDisplay.Focus();
      }
    }


    #endregion

		static bool sShowGridLines = true;
		#endregion	

		internal class FormulaTextBoxItem : Telerik.WinControls.UI.CommandBarHostItem {
			public FormulaTextBoxItem() :
				base(SolmetorInSightDisplay.CreateFTB()) {
				this.HostedControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
				this.Size = new System.Drawing.Size(200, 18);
				this.MinSize = new System.Drawing.Size(18, 18);
			}
		}

		private void SolmetorUserDialog_HelpRequested(object sender, HelpEventArgs hlpevent) {
			SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.InSight.Controls.Display.Resources.InSightDisplay.UserDialogHelpTopic);
		}

	  #region IHaveLayoutConstraints Members

	  Cognex.InSight.Controls.UI.Behavior.LayoutConstraints Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints.GetLayoutConstraints() {
	    return new Cognex.InSight.Controls.UI.Behavior.LayoutConstraints {
	      ButtonsShouldAutosize = true
	    };
	  }

	  #endregion

    #region Data Members
    private Cognex.InSight.Controls.UI.CommandBar radCommandBar1;
    private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
    private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement2;
		private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement3;
		private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement4;
		private Telerik.WinControls.UI.CommandBarStripElement tbExpression;
    private Telerik.WinControls.UI.CommandBarStripElement tbFormat;
		private Telerik.WinControls.UI.CommandBarStripElement tbJobEdit;
    private Telerik.WinControls.UI.CommandBarStripElement tbStandard;
    private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
    private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
    private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator3;
    private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator4;
    private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator5;
    private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator6;
    private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator7;
		private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator8;
		private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator9;
		private Telerik.WinControls.UI.CommandBarToggleButton tbbBold;
    private Telerik.WinControls.UI.CommandBarButton tbbCancel;
    private Telerik.WinControls.UI.CommandBarButton tbbCellState;
		private Telerik.WinControls.UI.CommandBarToggleButton tbbCenterAlign;
    private Telerik.WinControls.UI.CommandBarButton tbbCopy;
    private Telerik.WinControls.UI.CommandBarButton tbbCut;
    private Telerik.WinControls.UI.CommandBarButton tbbDecreaseDecimal;
    private Telerik.WinControls.UI.CommandBarButton tbbDecreaseFont;
    private Telerik.WinControls.UI.CommandBarButton tbbEditCellGraphics;
    private Telerik.WinControls.UI.CommandBarButton tbbFind;
    private Telerik.WinControls.UI.CommandBarButton tbbFormatCells;
    private Telerik.WinControls.UI.CommandBarButton tbbFormatColumnWidth;
    private Telerik.WinControls.UI.CommandBarButton tbbFormatRowHeight;
    private Telerik.WinControls.UI.CommandBarButton tbbIncreaseDecimal;
    private Telerik.WinControls.UI.CommandBarButton tbbIncreaseFont;
    private Telerik.WinControls.UI.CommandBarButton tbbInsertAbsoluteReference;
    private Telerik.WinControls.UI.CommandBarButton tbbInsertComment;
    private Telerik.WinControls.UI.CommandBarButton tbbInsertFunction;
    private Telerik.WinControls.UI.CommandBarButton tbbInsertOpcTag;
    private Telerik.WinControls.UI.CommandBarButton tbbInsertRelativeReference;
    private Telerik.WinControls.UI.CommandBarToggleButton tbbItalic;
    private Telerik.WinControls.UI.CommandBarToggleButton tbbLeftAlign;
    private Telerik.WinControls.UI.CommandBarButton tbbMaximizeRegion;
    private Telerik.WinControls.UI.CommandBarButton tbbOK;
    private Telerik.WinControls.UI.CommandBarButton tbbPaste;
		private Telerik.WinControls.UI.CommandBarButton tbbPrint;
		private Telerik.WinControls.UI.CommandBarButton tbbPrintPreview;
		private Telerik.WinControls.UI.CommandBarButton tbbRedo;
    private Telerik.WinControls.UI.CommandBarToggleButton tbbRightAlign;
    private Telerik.WinControls.UI.CommandBarButton tbbUndo;
    private Telerik.WinControls.UI.CommandBarDropDownList cboFont;
    private Telerik.WinControls.UI.CommandBarDropDownList cboFontSize;
		private Telerik.WinControls.UI.CommandBarLabel lblCellName;
		private Telerik.WinControls.UI.CommandBarLabel lblCellState;
		private Cognex.InSight.Controls.UI.Controls.MenuBar mnuMain;
		private Telerik.WinControls.UI.RadMenuItem mnuEdit;
		private Telerik.WinControls.UI.RadMenuItem mnuFile;
		private Telerik.WinControls.UI.RadMenuItem mnuFormat;
		private Telerik.WinControls.UI.RadMenuItem mnuInsert;
		private Telerik.WinControls.UI.RadMenuItem mnuView;
    private Telerik.WinControls.UI.RadMenuItem mnuClear;
    private Telerik.WinControls.UI.RadMenuItem mnuClearAll;
    private Telerik.WinControls.UI.RadMenuItem mnuClearComments;
    private Telerik.WinControls.UI.RadMenuItem mnuClearContents;
    private Telerik.WinControls.UI.RadMenuItem mnuClearFormats;
    private Telerik.WinControls.UI.RadMenuItem mnuClearOpcTag;
    private Telerik.WinControls.UI.RadMenuItem mnuClearPermissions;
    private Telerik.WinControls.UI.RadMenuItem mnuClearEasyTag;
    private Telerik.WinControls.UI.RadMenuItem mnuCopy;
    private Telerik.WinControls.UI.RadMenuItem mnuCut;
    private Telerik.WinControls.UI.RadMenuItem mnuEditCellGraphics;
    private Telerik.WinControls.UI.RadMenuItem mnuEditCellState;
    private Telerik.WinControls.UI.RadMenuItem mnuExportCells;
    private Telerik.WinControls.UI.RadMenuItem mnuFind;
    private Telerik.WinControls.UI.RadMenuItem mnuFormatCells;
    private Telerik.WinControls.UI.RadMenuItem mnuFormatColumnAutoFit;
    private Telerik.WinControls.UI.RadMenuItem mnuFormatColumns;
    private Telerik.WinControls.UI.RadMenuItem mnuFormatColumnWidth;
    private Telerik.WinControls.UI.RadMenuItem mnuFormatRowAutoFit;
    private Telerik.WinControls.UI.RadMenuItem mnuFormatRowHeight;
    private Telerik.WinControls.UI.RadMenuItem mnuFormatRows;
    private Telerik.WinControls.UI.RadMenuItem mnuGoTo;
    private Telerik.WinControls.UI.RadMenuItem mnuImportCells;
    private Telerik.WinControls.UI.RadMenuItem mnuInsertAbsoluteReference;
    private Telerik.WinControls.UI.RadMenuItem mnuInsertComment;
    private Telerik.WinControls.UI.RadMenuItem mnuInsertFunction;
    private Telerik.WinControls.UI.RadMenuItem mnuInsertOpcTag;
    private Telerik.WinControls.UI.RadMenuItem mnuInsertRelativeReference;
    private Telerik.WinControls.UI.RadMenuItem mnuMaximizeRegion;
    private Telerik.WinControls.UI.RadMenuItem mnuPageSetup;
    private Telerik.WinControls.UI.RadMenuItem mnuPaste;
    private Telerik.WinControls.UI.RadMenuItem mnuPrint;
    private Telerik.WinControls.UI.RadMenuItem mnuPrintPreview;
    private Telerik.WinControls.UI.RadMenuItem mnuRedo;
    private Telerik.WinControls.UI.RadMenuItem mnuUndo;
    private Telerik.WinControls.UI.RadMenuItem mnuViewExpressionBar;
    private Telerik.WinControls.UI.RadMenuItem mnuViewFormattingToolBar;
    private Telerik.WinControls.UI.RadMenuItem mnuViewGridLines;
    private Telerik.WinControls.UI.RadMenuItem mnuViewJobEditToolBar;
    private Telerik.WinControls.UI.RadMenuItem mnuViewStandardToolBar;
    private Telerik.WinControls.UI.RadMenuItem mnuViewToolBars;
    private Telerik.WinControls.UI.RadMenuItem mnuSnippet;
    private Telerik.WinControls.UI.RadMenuItem mnuImportSnippet;
    private Telerik.WinControls.UI.RadMenuItem mnuExportSnippet;
    private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparator1;
    private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparator2;
    private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparator3;
    private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparator4;
    private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparator5;
    private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparator6;
    private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparator7;
    private System.Windows.Forms.TableLayoutPanel tpnlUserDialog;
    private System.Windows.Forms.TableLayoutPanel tpnlButtons;

		private readonly Cognex.InSight.SolmetorCellLocation mDialogCellLocation;
		private readonly Cognex.InSight.SolmetorCellRange mDialogRange;
    private readonly Cognex.InSight.Internal.SolmetorWizardData[] mWizardData;
		private readonly SolmetorInSightDisplay mParentDisplay;
	  private readonly int mActionIndex;
		private readonly bool mIsWizardMenu;
		private readonly bool mIsWizardSequential;
		private System.Windows.Forms.ImageList copiedImageList;
    #region Multi-spreadsheet support
    private readonly System.Collections.Generic.List<Telerik.WinControls.UI.CommandBarStripElement> mToolBarList =
				new System.Collections.Generic.List<Telerik.WinControls.UI.CommandBarStripElement>();
		private System.Drawing.Color mLastForeColor = System.Drawing.Color.Navy;
		private System.Drawing.Color mLastBackColor = System.Drawing.Color.Transparent;

		private Cognex.InSight.Controls.UI.AutoHideToolBarSeparators mAutoHideCommandBar;
    #endregion
    #endregion
  }
}
