using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.CogNamer.Client;
using Cognex.Common;

namespace Cognex.Explorer {
    public partial class ExplorerForm : Dialog, ISolmetorExplorer {

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            menuShortcutManager1 = new MenuShortcutManager(components);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExplorerForm));
            pnlContext = new Telerik.WinControls.UI.RadPanel();
            mImageSource = new Cognex.Explorer.ExplorerImageList(components);
            mainCommandBar = new Cognex.InSight.Controls.UI.CommandBar();
            cbrStandard = new Telerik.WinControls.UI.CommandBarRowElement();
            tbStandard = new Telerik.WinControls.UI.CommandBarStripElement();
            tbbNew = new Telerik.WinControls.UI.CommandBarButton();
            tbbOpen = new Telerik.WinControls.UI.CommandBarButton();
            tbbSave = new Telerik.WinControls.UI.CommandBarButton();
            tbbStandardSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            tbbPrint = new Telerik.WinControls.UI.CommandBarButton();
            tbbPrintPreview = new Telerik.WinControls.UI.CommandBarButton();
            tbbStandardSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            tbbCut = new Telerik.WinControls.UI.CommandBarButton();
            tbbCopy = new Telerik.WinControls.UI.CommandBarButton();
            tbbPaste = new Telerik.WinControls.UI.CommandBarButton();
            cbrExplorer = new Telerik.WinControls.UI.CommandBarRowElement();
            tbExplorer = new Telerik.WinControls.UI.CommandBarStripElement();
            tbbViewNetwork = new Telerik.WinControls.UI.CommandBarToggleButton();
            tbbViewFiles = new Telerik.WinControls.UI.CommandBarToggleButton();
            tbbViewToolWindowsStartPoint = new Telerik.WinControls.UI.CommandBarToggleButton();
            tbbViewToolWindowsEndPoint = new Telerik.WinControls.UI.CommandBarToggleButton();
            tbbExplorerSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            tbbLogOn = new Telerik.WinControls.UI.CommandBarButton();
            tbbExplorerSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            tbbCreateReport = new Telerik.WinControls.UI.CommandBarButton();
            tbbBackup = new Telerik.WinControls.UI.CommandBarButton();
            tbbRestore = new Telerik.WinControls.UI.CommandBarButton();
            tbbCCM = new Telerik.WinControls.UI.CommandBarButton();
            tbbExplorerSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            tbbHelpISEHelp = new Telerik.WinControls.UI.CommandBarButton();
            tbbHelpOnlineSupport = new Telerik.WinControls.UI.CommandBarButton();
            contextMnuFile = new Telerik.WinControls.UI.RadContextMenu(components);
            mnuFileCut = new Telerik.WinControls.UI.RadMenuItem();
            mnuFileCopy = new Telerik.WinControls.UI.RadMenuItem();
            mnuFileContextSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuFileDelete = new Telerik.WinControls.UI.RadMenuItem();
            contextMnuInSightNetwork = new Telerik.WinControls.UI.RadContextMenu(components);
            mnuTreeAddInSightSensors = new Telerik.WinControls.UI.RadMenuItem();
            mnuTreeExplorerHostTable = new Telerik.WinControls.UI.RadMenuItem();
            mnuTreeRemoteSubnets = new Telerik.WinControls.UI.RadMenuItem();
            mnuTreeSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuTreeRefresh = new Telerik.WinControls.UI.RadMenuItem();
            mnuTreeImportSettings = new Telerik.WinControls.UI.RadMenuItem();
            contextMnuInSight = new Telerik.WinControls.UI.RadContextMenu(components);
            mnuTreeShowView = new Telerik.WinControls.UI.RadMenuItem();
            mnuInSightSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuTreePaste = new Telerik.WinControls.UI.RadMenuItem();
            mnuInSightSeparator2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuTreeCreateReport = new Telerik.WinControls.UI.RadMenuItem();
            mnuInSightSeparator3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuTreeBackup = new Telerik.WinControls.UI.RadMenuItem();
            mnuTreeRestore = new Telerik.WinControls.UI.RadMenuItem();
            mnuInSightSeparator4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuTreeProperties = new Telerik.WinControls.UI.RadMenuItem();
            contextMnuGroup = new Telerik.WinControls.UI.RadContextMenu(components);
            mnuGroupShowAll = new Telerik.WinControls.UI.RadMenuItem();
            mnuGroupSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuGroupCreateReport = new Telerik.WinControls.UI.RadMenuItem();
            mnuGroupSeparator2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuGroupBackup = new Telerik.WinControls.UI.RadMenuItem();
            mnuGroupRestore = new Telerik.WinControls.UI.RadMenuItem();
            contextMnuFolder = new Telerik.WinControls.UI.RadContextMenu(components);
            mnuTreeFolderPaste = new Telerik.WinControls.UI.RadMenuItem();
            pnlWarning = new System.Windows.Forms.TableLayoutPanel();
            lblWarning = new Cognex.InSight.Controls.UI.Label();
            mnuFile = new Telerik.WinControls.UI.RadMenuItem();
            mnuNew = new Telerik.WinControls.UI.RadMenuItem();
            mnuOpen = new Telerik.WinControls.UI.RadMenuItem();
            mnuSave = new Telerik.WinControls.UI.RadMenuItem();
            mnuFileSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuPrintOptions = new Telerik.WinControls.UI.RadMenuItem();
            mnuPrintPreview = new Telerik.WinControls.UI.RadMenuItem();
            mnuPrint = new Telerik.WinControls.UI.RadMenuItem();
            mnuFileSeparator3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuExit = new Telerik.WinControls.UI.RadMenuItem();
            mnuEdit = new Telerik.WinControls.UI.RadMenuItem();
            mnuEditTopMenuItems = new Telerik.WinControls.UI.RadMenuItem();
            mnuCut = new Telerik.WinControls.UI.RadMenuItem();
            mnuCopy = new Telerik.WinControls.UI.RadMenuItem();
            mnuPaste = new Telerik.WinControls.UI.RadMenuItem();
            mnuAfterClilpboardPoint = new Telerik.WinControls.UI.RadMenuItem();
            mnuDelete = new Telerik.WinControls.UI.RadMenuItem();
            mnuEditBottomMenuItems = new Telerik.WinControls.UI.RadMenuItem();
            mnuView = new Telerik.WinControls.UI.RadMenuItem();
            mnuInSightNetwork = new Telerik.WinControls.UI.RadMenuItem();
            mnuInSightFiles = new Telerik.WinControls.UI.RadMenuItem();
            mnuViewToolWindowsStartPoint = new Telerik.WinControls.UI.RadMenuItem();
            mnuViewToolWindowsEndPoint = new Telerik.WinControls.UI.RadMenuItem();
            mnuViewSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuToolbars = new Telerik.WinControls.UI.RadMenuItem();
            mnuStandardToolBar = new Telerik.WinControls.UI.RadMenuItem();
            mnuExplorerToolBar = new Telerik.WinControls.UI.RadMenuItem();
            mnuViewToolbars = new Telerik.WinControls.UI.RadMenuItem();
            mnuViewSeparator2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuRefresh = new Telerik.WinControls.UI.RadMenuItem();
            mnuViewCommands = new Telerik.WinControls.UI.RadMenuItem();
            mnuViewMenusPoint = new Telerik.WinControls.UI.RadMenuItem();
            mnuSystem = new Telerik.WinControls.UI.RadMenuItem();
            mnuLogOn = new Telerik.WinControls.UI.RadMenuItem();
            mnuLockExplorer = new Telerik.WinControls.UI.RadMenuItem();
            mnuChangePassword = new Telerik.WinControls.UI.RadMenuItem();
            mnuSystemSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuCreateReport = new Telerik.WinControls.UI.RadMenuItem();
            mnuSystemSeparator2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuBackup = new Telerik.WinControls.UI.RadMenuItem();
            mnuRestore = new Telerik.WinControls.UI.RadMenuItem();
            mnuRestoreFrom = new Telerik.WinControls.UI.RadMenuItem();
            mnuCloneTo = new Telerik.WinControls.UI.RadMenuItem();
            mnuSystemSeparator3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuUpdateFirmware = new Telerik.WinControls.UI.RadMenuItem();
            mnuCameraConnectionMgr = new Telerik.WinControls.UI.RadMenuItem();
            mnuExplorerHostTable = new Telerik.WinControls.UI.RadMenuItem();
            mnuRemoteSubnets = new Telerik.WinControls.UI.RadMenuItem();
            mnuSystemSeparator4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            menuAddToCognexNetworkServer = new Telerik.WinControls.UI.RadMenuItem();
            mnuAddToFENVAVEL = new Telerik.WinControls.UI.RadMenuItem();
            mnuSystemSeparator5 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuResetLayout = new Telerik.WinControls.UI.RadMenuItem();
            mnuSaveLayout = new Telerik.WinControls.UI.RadMenuItem();
            mnuOptions = new Telerik.WinControls.UI.RadMenuItem();
            mnuWindow = new Telerik.WinControls.UI.RadMenuItem();
            mnuWindowPlaceholder = new Telerik.WinControls.UI.RadMenuItem();
            mnuWindowSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuArrangeIcons = new Telerik.WinControls.UI.RadMenuItem();
            mnuTileHorizontally = new Telerik.WinControls.UI.RadMenuItem();
            mnuTileVertically = new Telerik.WinControls.UI.RadMenuItem();
            mnuCascade = new Telerik.WinControls.UI.RadMenuItem();
            mnuTile = new Telerik.WinControls.UI.RadMenuItem();
            mnuWindowSeparator2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            mnuHelp = new Telerik.WinControls.UI.RadMenuItem();
            mnuExplorerHelp = new Telerik.WinControls.UI.RadMenuItem();
            mnuInSightManuals = new Telerik.WinControls.UI.RadMenuItem();
            mnuViewHelpInsertionPoint = new Telerik.WinControls.UI.RadMenuItem();
            mnuReleaseNotes = new Telerik.WinControls.UI.RadMenuItem();
            mnuOnlineSupport = new Telerik.WinControls.UI.RadMenuItem();
            mnuAboutExplorer = new Telerik.WinControls.UI.RadMenuItem();
            contextMenuManager = new Cognex.InSight.Controls.UI.ContextMenuManager(components);
            ctrlDockPanels = new Cognex.InSight.Controls.UI.DockPanelsControl();
            cbarInSightNetwork = new Telerik.WinControls.UI.Docking.ToolWindow();
            ctrlNetworkTree = new NetworkGridView();
            toolTabStrip5 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            toolTabStrip3 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            cbarInSightFiles = new Telerik.WinControls.UI.Docking.ToolWindow();
            ctrlFileView = new FileViewControl();
            documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            documentTabStrip1 = new Telerik.WinControls.UI.Docking.DocumentTabStrip();
            documentWindow1 = new Telerik.WinControls.UI.Docking.DocumentWindow();
            cbarSpreadsheetNavigator = new Telerik.WinControls.UI.Docking.ToolWindow();
            pnlSpreadsheetNavigator = new Telerik.WinControls.UI.RadPanel();
            radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
            splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            radSplitContainer2 = new Telerik.WinControls.UI.RadSplitContainer();
            mainMenuBar = new Cognex.InSight.Controls.UI.Controls.MenuBar();
            mnuJobCompare = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)pnlContext).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mainCommandBar).BeginInit();
            pnlWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lblWarning).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ctrlDockPanels).BeginInit();
            ctrlDockPanels.SuspendLayout();
            cbarInSightNetwork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolTabStrip5).BeginInit();
            toolTabStrip5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolTabStrip3).BeginInit();
            toolTabStrip3.SuspendLayout();
            cbarInSightFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)documentContainer1).BeginInit();
            documentContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)documentTabStrip1).BeginInit();
            documentTabStrip1.SuspendLayout();
            cbarSpreadsheetNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pnlSpreadsheetNavigator).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radSplitContainer1).BeginInit();
            radSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitPanel1).BeginInit();
            splitPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitPanel2).BeginInit();
            splitPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)radSplitContainer2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mainMenuBar).BeginInit();
            mainMenuBar.SuspendLayout();
            SuspendLayout();
            // 
            // pnlContext
            // 
            resources.ApplyResources(pnlContext, "pnlContext");
            pnlContext.Name = "pnlContext";
            // 
            // 
            // 
            pnlContext.RootElement.AccessibleDescription = resources.GetString("pnlContext.RootElement.AccessibleDescription");
            pnlContext.RootElement.AccessibleName = resources.GetString("pnlContext.RootElement.AccessibleName");
            pnlContext.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("pnlContext.RootElement.Alignment")));
            pnlContext.RootElement.AngleTransform = ((float)(resources.GetObject("pnlContext.RootElement.AngleTransform")));
            pnlContext.RootElement.FlipText = ((bool)(resources.GetObject("pnlContext.RootElement.FlipText")));
            pnlContext.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("pnlContext.RootElement.Margin")));
            pnlContext.RootElement.MinSize = new System.Drawing.Size(0, 0);
            pnlContext.RootElement.Text = resources.GetString("pnlContext.RootElement.Text");
            pnlContext.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("pnlContext.RootElement.TextOrientation")));
            pnlContext.SizeChanged += new System.EventHandler(pnlContext_SizeChanged);
            // 
            // mainCommandBar
            // 
            resources.ApplyResources(mainCommandBar, "mainCommandBar");
            mImageSource.SetImageSource(mainCommandBar, Cognex.Explorer.ImageListType.toolbar);
            mainCommandBar.Name = "mainCommandBar";
            // 
            // 
            // 
            mainCommandBar.RootElement.AccessibleDescription = resources.GetString("mainCommandBar.RootElement.AccessibleDescription");
            mainCommandBar.RootElement.AccessibleName = resources.GetString("mainCommandBar.RootElement.AccessibleName");
            mainCommandBar.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mainCommandBar.RootElement.Alignment")));
            mainCommandBar.RootElement.AngleTransform = ((float)(resources.GetObject("mainCommandBar.RootElement.AngleTransform")));
            mainCommandBar.RootElement.FlipText = ((bool)(resources.GetObject("mainCommandBar.RootElement.FlipText")));
            mainCommandBar.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mainCommandBar.RootElement.Margin")));
            mainCommandBar.RootElement.Text = resources.GetString("mainCommandBar.RootElement.Text");
            mainCommandBar.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mainCommandBar.RootElement.TextOrientation")));
            mainCommandBar.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] { cbrStandard, cbrExplorer });
            // 
            // cbrStandard
            // 
            resources.ApplyResources(cbrStandard, "cbrStandard");
            cbrStandard.MinSize = new System.Drawing.Size(25, 25);
            cbrStandard.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] { tbStandard });
            // 
            // tbStandard
            // 
            resources.ApplyResources(tbStandard, "tbStandard");
            // 
            // 
            // 
            tbStandard.Grip.AccessibleDescription = resources.GetString("resource.AccessibleDescription");
            tbStandard.Grip.AccessibleName = resources.GetString("resource.AccessibleName");
            tbStandard.Grip.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment")));
            tbStandard.Grip.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform")));
            tbStandard.Grip.FlipText = ((bool)(resources.GetObject("resource.FlipText")));
            tbStandard.Grip.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin")));
            tbStandard.Grip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
            tbStandard.Grip.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft")));
            tbStandard.Grip.Text = resources.GetString("resource.Text");
            tbStandard.Grip.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation")));
            tbStandard.Grip.TextWrap = ((bool)(resources.GetObject("resource.TextWrap")));
            tbStandard.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] { tbbNew, tbbOpen, tbbSave, tbbStandardSeparator1, tbbPrint, tbbPrintPreview, tbbStandardSeparator2, tbbCut, tbbCopy, tbbPaste });
            tbStandard.Name = "tbStandard";
            // 
            // 
            // 
            tbStandard.OverflowButton.AccessibleDescription = resources.GetString("resource.AccessibleDescription1");
            tbStandard.OverflowButton.AccessibleName = resources.GetString("resource.AccessibleName1");
            tbStandard.OverflowButton.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment1")));
            tbStandard.OverflowButton.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform1")));
            tbStandard.OverflowButton.FlipText = ((bool)(resources.GetObject("resource.FlipText1")));
            tbStandard.OverflowButton.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin1")));
            tbStandard.OverflowButton.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding1")));
            tbStandard.OverflowButton.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft1")));
            tbStandard.OverflowButton.Text = resources.GetString("resource.Text1");
            tbStandard.OverflowButton.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation1")));
            tbStandard.OverflowButton.TextWrap = ((bool)(resources.GetObject("resource.TextWrap1")));
            ((Telerik.WinControls.UI.LightVisualElement)(((Telerik.WinControls.UI.RadCommandBarGrip)(tbStandard.GetChildAt(0))))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbStandard.GetChildAt(0))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbStandard.GetChildAt(0))).FlipText = ((bool)(resources.GetObject("resource.FlipText2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbStandard.GetChildAt(0))).Text = resources.GetString("resource.Text2");
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbStandard.GetChildAt(0))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbStandard.GetChildAt(0))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbStandard.GetChildAt(0))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbStandard.GetChildAt(0))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbStandard.GetChildAt(0))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform2")));
            ((Telerik.WinControls.UI.LightVisualElement)(((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbStandard.GetChildAt(2))))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbStandard.GetChildAt(2))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbStandard.GetChildAt(2))).FlipText = ((bool)(resources.GetObject("resource.FlipText3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbStandard.GetChildAt(2))).Text = resources.GetString("resource.Text3");
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbStandard.GetChildAt(2))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbStandard.GetChildAt(2))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbStandard.GetChildAt(2))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbStandard.GetChildAt(2))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbStandard.GetChildAt(2))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform3")));
            // 
            // tbbNew
            // 
            resources.ApplyResources(tbbNew, "tbbNew");
            tbbNew.Enabled = false;
            ((Telerik.WinControls.UI.LightVisualElement)(tbbNew)).Image = ((System.Drawing.Image)(resources.GetObject("tbbNew.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbNew)).ImageIndex = 0;
            tbbNew.Name = "tbbNew";
            tbbNew.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbOpen
            // 
            resources.ApplyResources(tbbOpen, "tbbOpen");
            tbbOpen.Enabled = false;
            ((Telerik.WinControls.UI.LightVisualElement)(tbbOpen)).Image = ((System.Drawing.Image)(resources.GetObject("tbbOpen.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbOpen)).ImageIndex = 2;
            tbbOpen.Name = "tbbOpen";
            tbbOpen.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbSave
            // 
            resources.ApplyResources(tbbSave, "tbbSave");
            tbbSave.Enabled = false;
            ((Telerik.WinControls.UI.LightVisualElement)(tbbSave)).Image = ((System.Drawing.Image)(resources.GetObject("tbbSave.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbSave)).ImageIndex = 4;
            tbbSave.Name = "tbbSave";
            tbbSave.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbStandardSeparator1
            // 
            resources.ApplyResources(tbbStandardSeparator1, "tbbStandardSeparator1");
            tbbStandardSeparator1.Name = "tbbStandardSeparator1";
            tbbStandardSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            tbbStandardSeparator1.VisibleInOverflowMenu = false;
            // 
            // tbbPrint
            // 
            resources.ApplyResources(tbbPrint, "tbbPrint");
            tbbPrint.Enabled = false;
            ((Telerik.WinControls.UI.LightVisualElement)(tbbPrint)).Image = ((System.Drawing.Image)(resources.GetObject("tbbPrint.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbPrint)).ImageIndex = 6;
            tbbPrint.Name = "tbbPrint";
            tbbPrint.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbPrintPreview
            // 
            resources.ApplyResources(tbbPrintPreview, "tbbPrintPreview");
            tbbPrintPreview.Enabled = false;
            ((Telerik.WinControls.UI.LightVisualElement)(tbbPrintPreview)).Image = ((System.Drawing.Image)(resources.GetObject("tbbPrintPreview.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbPrintPreview)).ImageIndex = 8;
            tbbPrintPreview.Name = "tbbPrintPreview";
            tbbPrintPreview.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbStandardSeparator2
            // 
            resources.ApplyResources(tbbStandardSeparator2, "tbbStandardSeparator2");
            tbbStandardSeparator2.Name = "tbbStandardSeparator2";
            tbbStandardSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            tbbStandardSeparator2.VisibleInOverflowMenu = false;
            // 
            // tbbCut
            // 
            resources.ApplyResources(tbbCut, "tbbCut");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbCut)).Image = ((System.Drawing.Image)(resources.GetObject("tbbCut.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbCut)).ImageIndex = 17;
            tbbCut.Name = "tbbCut";
            tbbCut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbCopy
            // 
            resources.ApplyResources(tbbCopy, "tbbCopy");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbCopy)).Image = ((System.Drawing.Image)(resources.GetObject("tbbCopy.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbCopy)).ImageIndex = 15;
            tbbCopy.Name = "tbbCopy";
            tbbCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbPaste
            // 
            resources.ApplyResources(tbbPaste, "tbbPaste");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbPaste)).Image = ((System.Drawing.Image)(resources.GetObject("tbbPaste.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbPaste)).ImageIndex = 23;
            tbbPaste.Name = "tbbPaste";
            tbbPaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // cbrExplorer
            // 
            resources.ApplyResources(cbrExplorer, "cbrExplorer");
            cbrExplorer.MinSize = new System.Drawing.Size(25, 25);
            cbrExplorer.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] { tbExplorer });
            // 
            // tbExplorer
            // 
            resources.ApplyResources(tbExplorer, "tbExplorer");
            // 
            // 
            // 
            tbExplorer.Grip.AccessibleDescription = resources.GetString("resource.AccessibleDescription2");
            tbExplorer.Grip.AccessibleName = resources.GetString("resource.AccessibleName2");
            tbExplorer.Grip.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment4")));
            tbExplorer.Grip.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform4")));
            tbExplorer.Grip.FlipText = ((bool)(resources.GetObject("resource.FlipText4")));
            tbExplorer.Grip.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin4")));
            tbExplorer.Grip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding4")));
            tbExplorer.Grip.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft4")));
            tbExplorer.Grip.Text = resources.GetString("resource.Text4");
            tbExplorer.Grip.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation4")));
            tbExplorer.Grip.TextWrap = ((bool)(resources.GetObject("resource.TextWrap4")));
            tbExplorer.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] { tbbViewNetwork, tbbViewFiles, tbbViewToolWindowsStartPoint, tbbViewToolWindowsEndPoint, tbbExplorerSeparator1, tbbLogOn, tbbExplorerSeparator2, tbbCreateReport, tbbBackup, tbbRestore, tbbCCM, tbbExplorerSeparator3, tbbHelpISEHelp, tbbHelpOnlineSupport });
            tbExplorer.MinSize = new System.Drawing.Size(0, 0);
            tbExplorer.Name = "tbExplorer";
            // 
            // 
            // 
            tbExplorer.OverflowButton.AccessibleDescription = resources.GetString("resource.AccessibleDescription3");
            tbExplorer.OverflowButton.AccessibleName = resources.GetString("resource.AccessibleName3");
            tbExplorer.OverflowButton.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment5")));
            tbExplorer.OverflowButton.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform5")));
            tbExplorer.OverflowButton.FlipText = ((bool)(resources.GetObject("resource.FlipText5")));
            tbExplorer.OverflowButton.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin5")));
            tbExplorer.OverflowButton.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding5")));
            tbExplorer.OverflowButton.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft5")));
            tbExplorer.OverflowButton.Text = resources.GetString("resource.Text5");
            tbExplorer.OverflowButton.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation5")));
            tbExplorer.OverflowButton.TextWrap = ((bool)(resources.GetObject("resource.TextWrap5")));
            tbExplorer.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            tbExplorer.VisibleInCommandBar = false;
            ((Telerik.WinControls.UI.LightVisualElement)(((Telerik.WinControls.UI.RadCommandBarGrip)(tbExplorer.GetChildAt(0))))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap6")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbExplorer.GetChildAt(0))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation6")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbExplorer.GetChildAt(0))).FlipText = ((bool)(resources.GetObject("resource.FlipText6")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbExplorer.GetChildAt(0))).Text = resources.GetString("resource.Text6");
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbExplorer.GetChildAt(0))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding6")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbExplorer.GetChildAt(0))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin6")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbExplorer.GetChildAt(0))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment6")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbExplorer.GetChildAt(0))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft6")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(tbExplorer.GetChildAt(0))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform6")));
            ((Telerik.WinControls.UI.LightVisualElement)(((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbExplorer.GetChildAt(2))))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap7")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbExplorer.GetChildAt(2))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation7")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbExplorer.GetChildAt(2))).FlipText = ((bool)(resources.GetObject("resource.FlipText7")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbExplorer.GetChildAt(2))).Text = resources.GetString("resource.Text7");
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbExplorer.GetChildAt(2))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding7")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbExplorer.GetChildAt(2))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin7")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbExplorer.GetChildAt(2))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment7")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbExplorer.GetChildAt(2))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft7")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(tbExplorer.GetChildAt(2))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform7")));
            // 
            // tbbViewNetwork
            // 
            resources.ApplyResources(tbbViewNetwork, "tbbViewNetwork");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbViewNetwork)).Image = ((System.Drawing.Image)(resources.GetObject("tbbViewNetwork.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbViewNetwork)).ImageIndex = 163;
            tbbViewNetwork.Name = "tbbViewNetwork";
            tbbViewNetwork.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbViewFiles
            // 
            resources.ApplyResources(tbbViewFiles, "tbbViewFiles");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbViewFiles)).Image = ((System.Drawing.Image)(resources.GetObject("tbbViewFiles.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbViewFiles)).ImageIndex = 35;
            tbbViewFiles.Name = "tbbViewFiles";
            tbbViewFiles.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbViewToolWindowsStartPoint
            // 
            resources.ApplyResources(tbbViewToolWindowsStartPoint, "tbbViewToolWindowsStartPoint");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbViewToolWindowsStartPoint)).Image = ((System.Drawing.Image)(resources.GetObject("tbbViewToolWindowsStartPoint.Image")));
            tbbViewToolWindowsStartPoint.Name = "tbbViewToolWindowsStartPoint";
            tbbViewToolWindowsStartPoint.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // tbbViewToolWindowsEndPoint
            // 
            resources.ApplyResources(tbbViewToolWindowsEndPoint, "tbbViewToolWindowsEndPoint");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbViewToolWindowsEndPoint)).Image = ((System.Drawing.Image)(resources.GetObject("tbbViewToolWindowsEndPoint.Image")));
            tbbViewToolWindowsEndPoint.Name = "tbbViewToolWindowsEndPoint";
            tbbViewToolWindowsEndPoint.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // tbbExplorerSeparator1
            // 
            resources.ApplyResources(tbbExplorerSeparator1, "tbbExplorerSeparator1");
            tbbExplorerSeparator1.MinSize = new System.Drawing.Size(2, 0);
            tbbExplorerSeparator1.Name = "tbbExplorerSeparator1";
            tbbExplorerSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            tbbExplorerSeparator1.VisibleInOverflowMenu = false;
            // 
            // tbbLogOn
            // 
            resources.ApplyResources(tbbLogOn, "tbbLogOn");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbLogOn)).Image = ((System.Drawing.Image)(resources.GetObject("tbbLogOn.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbLogOn)).ImageIndex = 141;
            tbbLogOn.Name = "tbbLogOn";
            tbbLogOn.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbExplorerSeparator2
            // 
            resources.ApplyResources(tbbExplorerSeparator2, "tbbExplorerSeparator2");
            tbbExplorerSeparator2.Name = "tbbExplorerSeparator2";
            tbbExplorerSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            tbbExplorerSeparator2.VisibleInOverflowMenu = false;
            // 
            // tbbCreateReport
            // 
            resources.ApplyResources(tbbCreateReport, "tbbCreateReport");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbCreateReport)).Image = ((System.Drawing.Image)(resources.GetObject("tbbCreateReport.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbCreateReport)).ImageIndex = 153;
            tbbCreateReport.Name = "tbbCreateReport";
            tbbCreateReport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbBackup
            // 
            resources.ApplyResources(tbbBackup, "tbbBackup");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbBackup)).Image = ((System.Drawing.Image)(resources.GetObject("tbbBackup.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbBackup)).ImageIndex = 145;
            tbbBackup.Name = "tbbBackup";
            tbbBackup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbRestore
            // 
            resources.ApplyResources(tbbRestore, "tbbRestore");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbRestore)).Image = ((System.Drawing.Image)(resources.GetObject("tbbRestore.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbRestore)).ImageIndex = 149;
            tbbRestore.Name = "tbbRestore";
            tbbRestore.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbCCM
            // 
            resources.ApplyResources(tbbCCM, "tbbCCM");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbCCM)).Image = ((System.Drawing.Image)(resources.GetObject("tbbCCM.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbCCM)).ImageIndex = 155;
            tbbCCM.Name = "tbbCCM";
            tbbCCM.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbExplorerSeparator3
            // 
            resources.ApplyResources(tbbExplorerSeparator3, "tbbExplorerSeparator3");
            tbbExplorerSeparator3.Name = "tbbExplorerSeparator3";
            tbbExplorerSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            tbbExplorerSeparator3.VisibleInOverflowMenu = false;
            // 
            // tbbHelpISEHelp
            // 
            resources.ApplyResources(tbbHelpISEHelp, "tbbHelpISEHelp");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbHelpISEHelp)).Image = ((System.Drawing.Image)(resources.GetObject("tbbHelpISEHelp.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbHelpISEHelp)).ImageIndex = 159;
            tbbHelpISEHelp.Name = "tbbHelpISEHelp";
            tbbHelpISEHelp.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbHelpOnlineSupport
            // 
            resources.ApplyResources(tbbHelpOnlineSupport, "tbbHelpOnlineSupport");
            ((Telerik.WinControls.UI.LightVisualElement)(tbbHelpOnlineSupport)).Image = ((System.Drawing.Image)(resources.GetObject("tbbHelpOnlineSupport.Image")));
            ((Telerik.WinControls.UI.LightVisualElement)(tbbHelpOnlineSupport)).ImageIndex = 161;
            tbbHelpOnlineSupport.Name = "tbbHelpOnlineSupport";
            tbbHelpOnlineSupport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // contextMnuFile
            // 
            mImageSource.SetImageSource(contextMnuFile, Cognex.Explorer.ImageListType.toolbar);
            contextMnuFile.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuFileCut, mnuFileCopy, mnuFileContextSeparator1, mnuFileDelete });
            // 
            // mnuFileCut
            // 
            resources.ApplyResources(mnuFileCut, "mnuFileCut");
            mnuFileCut.Name = "mnuFileCut";
            mnuFileCut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuFileCopy
            // 
            resources.ApplyResources(mnuFileCopy, "mnuFileCopy");
            mnuFileCopy.Name = "mnuFileCopy";
            mnuFileCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuFileContextSeparator1
            // 
            resources.ApplyResources(mnuFileContextSeparator1, "mnuFileContextSeparator1");
            mnuFileContextSeparator1.Name = "mnuFileContextSeparator1";
            mnuFileContextSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuFileDelete
            // 
            resources.ApplyResources(mnuFileDelete, "mnuFileDelete");
            mnuFileDelete.Name = "mnuFileDelete";
            mnuFileDelete.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // contextMnuInSightNetwork
            // 
            mImageSource.SetImageSource(contextMnuInSightNetwork, Cognex.Explorer.ImageListType.toolbar);
            contextMnuInSightNetwork.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuTreeAddInSightSensors, mnuTreeExplorerHostTable, mnuTreeRemoteSubnets, mnuTreeSeparator1, mnuTreeRefresh, mnuTreeImportSettings });
            // 
            // mnuTreeAddInSightSensors
            // 
            resources.ApplyResources(mnuTreeAddInSightSensors, "mnuTreeAddInSightSensors");
            mnuTreeAddInSightSensors.Name = "mnuTreeAddInSightSensors";
            mnuTreeAddInSightSensors.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreeExplorerHostTable
            // 
            resources.ApplyResources(mnuTreeExplorerHostTable, "mnuTreeExplorerHostTable");
            mnuTreeExplorerHostTable.Name = "mnuTreeExplorerHostTable";
            mnuTreeExplorerHostTable.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreeRemoteSubnets
            // 
            resources.ApplyResources(mnuTreeRemoteSubnets, "mnuTreeRemoteSubnets");
            mnuTreeRemoteSubnets.Name = "mnuTreeRemoteSubnets";
            mnuTreeRemoteSubnets.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreeSeparator1
            // 
            resources.ApplyResources(mnuTreeSeparator1, "mnuTreeSeparator1");
            mnuTreeSeparator1.Name = "mnuTreeSeparator1";
            mnuTreeSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreeRefresh
            // 
            resources.ApplyResources(mnuTreeRefresh, "mnuTreeRefresh");
            mnuTreeRefresh.Name = "mnuTreeRefresh";
            mnuTreeRefresh.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreeImportSettings
            // 
            resources.ApplyResources(mnuTreeImportSettings, "mnuTreeImportSettings");
            mnuTreeImportSettings.Name = "mnuTreeImportSettings";
            mnuTreeImportSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // contextMnuInSight
            // 
            mImageSource.SetImageSource(contextMnuInSight, Cognex.Explorer.ImageListType.toolbar);
            contextMnuInSight.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuTreeShowView, mnuInSightSeparator1, mnuTreePaste, mnuInSightSeparator2, mnuTreeCreateReport, mnuInSightSeparator3, mnuTreeBackup, mnuTreeRestore, mnuInSightSeparator4, mnuTreeProperties });
            // 
            // mnuTreeShowView
            // 
            resources.ApplyResources(mnuTreeShowView, "mnuTreeShowView");
            mnuTreeShowView.Name = "mnuTreeShowView";
            mnuTreeShowView.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuInSightSeparator1
            // 
            resources.ApplyResources(mnuInSightSeparator1, "mnuInSightSeparator1");
            mnuInSightSeparator1.Name = "mnuInSightSeparator1";
            mnuInSightSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreePaste
            // 
            resources.ApplyResources(mnuTreePaste, "mnuTreePaste");
            mnuTreePaste.Name = "mnuTreePaste";
            mnuTreePaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuInSightSeparator2
            // 
            resources.ApplyResources(mnuInSightSeparator2, "mnuInSightSeparator2");
            mnuInSightSeparator2.Name = "mnuInSightSeparator2";
            mnuInSightSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreeCreateReport
            // 
            resources.ApplyResources(mnuTreeCreateReport, "mnuTreeCreateReport");
            mnuTreeCreateReport.Name = "mnuTreeCreateReport";
            mnuTreeCreateReport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuInSightSeparator3
            // 
            resources.ApplyResources(mnuInSightSeparator3, "mnuInSightSeparator3");
            mnuInSightSeparator3.Name = "mnuInSightSeparator3";
            mnuInSightSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreeBackup
            // 
            resources.ApplyResources(mnuTreeBackup, "mnuTreeBackup");
            mnuTreeBackup.Name = "mnuTreeBackup";
            mnuTreeBackup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreeRestore
            // 
            resources.ApplyResources(mnuTreeRestore, "mnuTreeRestore");
            mnuTreeRestore.Name = "mnuTreeRestore";
            mnuTreeRestore.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuInSightSeparator4
            // 
            resources.ApplyResources(mnuInSightSeparator4, "mnuInSightSeparator4");
            mnuInSightSeparator4.Name = "mnuInSightSeparator4";
            mnuInSightSeparator4.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTreeProperties
            // 
            resources.ApplyResources(mnuTreeProperties, "mnuTreeProperties");
            mnuTreeProperties.Name = "mnuTreeProperties";
            mnuTreeProperties.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // contextMnuGroup
            // 
            mImageSource.SetImageSource(contextMnuGroup, Cognex.Explorer.ImageListType.toolbar);
            contextMnuGroup.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuGroupShowAll, mnuGroupSeparator1, mnuGroupCreateReport, mnuGroupSeparator2, mnuGroupBackup, mnuGroupRestore });
            // 
            // mnuGroupShowAll
            // 
            resources.ApplyResources(mnuGroupShowAll, "mnuGroupShowAll");
            mnuGroupShowAll.Name = "mnuGroupShowAll";
            mnuGroupShowAll.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuGroupSeparator1
            // 
            resources.ApplyResources(mnuGroupSeparator1, "mnuGroupSeparator1");
            mnuGroupSeparator1.Name = "mnuGroupSeparator1";
            mnuGroupSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuGroupCreateReport
            // 
            resources.ApplyResources(mnuGroupCreateReport, "mnuGroupCreateReport");
            mnuGroupCreateReport.Name = "mnuGroupCreateReport";
            mnuGroupCreateReport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuGroupSeparator2
            // 
            resources.ApplyResources(mnuGroupSeparator2, "mnuGroupSeparator2");
            mnuGroupSeparator2.Name = "mnuGroupSeparator2";
            mnuGroupSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuGroupBackup
            // 
            resources.ApplyResources(mnuGroupBackup, "mnuGroupBackup");
            mnuGroupBackup.Name = "mnuGroupBackup";
            mnuGroupBackup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuGroupRestore
            // 
            resources.ApplyResources(mnuGroupRestore, "mnuGroupRestore");
            mnuGroupRestore.Name = "mnuGroupRestore";
            mnuGroupRestore.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // contextMnuFolder
            // 
            mImageSource.SetImageSource(contextMnuFolder, Cognex.Explorer.ImageListType.toolbar);
            contextMnuFolder.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuTreeFolderPaste });
            // 
            // mnuTreeFolderPaste
            // 
            resources.ApplyResources(mnuTreeFolderPaste, "mnuTreeFolderPaste");
            mnuTreeFolderPaste.Name = "mnuTreeFolderPaste";
            mnuTreeFolderPaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // pnlWarning
            // 
            resources.ApplyResources(pnlWarning, "pnlWarning");
            pnlWarning.Controls.Add(lblWarning, 0, 0);
            pnlWarning.Name = "pnlWarning";
            // 
            // lblWarning
            // 
            resources.ApplyResources(lblWarning, "lblWarning");
            lblWarning.BackColor = System.Drawing.Color.Transparent;
            lblWarning.ForeColor = System.Drawing.Color.Black;
            lblWarning.Name = "lblWarning";
            // 
            // 
            // 
            lblWarning.RootElement.AccessibleDescription = resources.GetString("lblWarning.RootElement.AccessibleDescription");
            lblWarning.RootElement.AccessibleName = resources.GetString("lblWarning.RootElement.AccessibleName");
            lblWarning.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarning.RootElement.Alignment")));
            lblWarning.RootElement.AngleTransform = ((float)(resources.GetObject("lblWarning.RootElement.AngleTransform")));
            lblWarning.RootElement.FlipText = ((bool)(resources.GetObject("lblWarning.RootElement.FlipText")));
            lblWarning.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblWarning.RootElement.Margin")));
            lblWarning.RootElement.Text = resources.GetString("lblWarning.RootElement.Text");
            lblWarning.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblWarning.RootElement.TextOrientation")));
            lblWarning.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            // 
            // mnuFile
            // 
            resources.ApplyResources(mnuFile, "mnuFile");
            mnuFile.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuNew, mnuOpen, mnuSave, mnuFileSeparator1, mnuPrintOptions, mnuPrintPreview, mnuPrint, mnuFileSeparator3, mnuExit });
            mnuFile.Name = "mnuFile";
            mnuFile.ShowArrow = false;
            mnuFile.Tag = "File";
            mnuFile.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuNew
            // 
            resources.ApplyResources(mnuNew, "mnuNew");
            mnuNew.Enabled = false;
            mnuNew.Name = "mnuNew";
            mnuNew.Tag = "New";
            mnuNew.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuOpen
            // 
            resources.ApplyResources(mnuOpen, "mnuOpen");
            mnuOpen.Enabled = false;
            mnuOpen.Name = "mnuOpen";
            mnuOpen.Tag = "Open";
            mnuOpen.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSave
            // 
            resources.ApplyResources(mnuSave, "mnuSave");
            mnuSave.Enabled = false;
            mnuSave.Name = "mnuSave";
            mnuSave.Tag = "Save";
            mnuSave.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuFileSeparator1
            // 
            resources.ApplyResources(mnuFileSeparator1, "mnuFileSeparator1");
            mnuFileSeparator1.Name = "mnuFileSeparator1";
            mnuFileSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPrintOptions
            // 
            resources.ApplyResources(mnuPrintOptions, "mnuPrintOptions");
            mnuPrintOptions.Name = "mnuPrintOptions";
            mnuPrintOptions.Tag = "PrintOptions";
            mnuPrintOptions.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuPrintPreview
            // 
            resources.ApplyResources(mnuPrintPreview, "mnuPrintPreview");
            mnuPrintPreview.Enabled = false;
            mnuPrintPreview.Name = "mnuPrintPreview";
            mnuPrintPreview.Tag = "PrintPreview";
            mnuPrintPreview.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPrint
            // 
            resources.ApplyResources(mnuPrint, "mnuPrint");
            mnuPrint.Enabled = false;
            mnuPrint.Name = "mnuPrint";
            mnuPrint.Tag = "Print";
            mnuPrint.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuFileSeparator3
            // 
            resources.ApplyResources(mnuFileSeparator3, "mnuFileSeparator3");
            mnuFileSeparator3.Name = "mnuFileSeparator3";
            mnuFileSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuExit
            // 
            resources.ApplyResources(mnuExit, "mnuExit");
            mnuExit.Name = "mnuExit";
            mnuExit.Tag = "Exit";
            mnuExit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            mnuExit.Click += new System.EventHandler(mnuExit_Click);
            // 
            // mnuEdit
            // 
            resources.ApplyResources(mnuEdit, "mnuEdit");
            mnuEdit.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuEditTopMenuItems, mnuCut, mnuCopy, mnuPaste, mnuAfterClilpboardPoint, mnuDelete, mnuEditBottomMenuItems });
            mnuEdit.Name = "mnuEdit";
            mnuEdit.ShowArrow = false;
            mnuEdit.Tag = "Edit";
            mnuEdit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuEditTopMenuItems
            // 
            resources.ApplyResources(mnuEditTopMenuItems, "mnuEditTopMenuItems");
            mnuEditTopMenuItems.Name = "mnuEditTopMenuItems";
            mnuEditTopMenuItems.Tag = "UndoRedoPoint";
            mnuEditTopMenuItems.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuCut
            // 
            resources.ApplyResources(mnuCut, "mnuCut");
            mnuCut.HintText = "Ctrl+X";
            mnuCut.Name = "mnuCut";
            menuShortcutManager1.SetShortcut(mnuCut, System.Windows.Forms.Shortcut.CtrlX);
            mnuCut.Tag = "Cut";
            mnuCut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCopy
            // 
            resources.ApplyResources(mnuCopy, "mnuCopy");
            mnuCopy.HintText = "Ctrl+C";
            mnuCopy.Name = "mnuCopy";
            menuShortcutManager1.SetShortcut(mnuCopy, System.Windows.Forms.Shortcut.CtrlC);
            mnuCopy.Tag = "Copy";
            mnuCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPaste
            // 
            resources.ApplyResources(mnuPaste, "mnuPaste");
            mnuPaste.HintText = "Ctrl+V";
            mnuPaste.Name = "mnuPaste";
            menuShortcutManager1.SetShortcut(mnuPaste, System.Windows.Forms.Shortcut.CtrlV);
            mnuPaste.Tag = "Paste";
            mnuPaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuAfterClilpboardPoint
            // 
            resources.ApplyResources(mnuAfterClilpboardPoint, "mnuAfterClilpboardPoint");
            mnuAfterClilpboardPoint.Name = "mnuAfterClilpboardPoint";
            mnuAfterClilpboardPoint.Tag = "AfterClipboardPoint";
            mnuAfterClilpboardPoint.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuDelete
            // 
            resources.ApplyResources(mnuDelete, "mnuDelete");
            mnuDelete.Name = "mnuDelete";
            mnuDelete.Tag = "Delete";
            mnuDelete.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuEditBottomMenuItems
            // 
            resources.ApplyResources(mnuEditBottomMenuItems, "mnuEditBottomMenuItems");
            mnuEditBottomMenuItems.Name = "mnuEditBottomMenuItems";
            mnuEditBottomMenuItems.Tag = "AfterEditingCommandsPoint";
            mnuEditBottomMenuItems.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuView
            // 
            resources.ApplyResources(mnuView, "mnuView");
            mnuView.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuInSightNetwork, mnuInSightFiles, mnuViewToolWindowsStartPoint, mnuViewToolWindowsEndPoint, mnuViewSeparator1, mnuToolbars, mnuViewSeparator2, mnuRefresh, mnuViewCommands });
            mnuView.Name = "mnuView";
            mnuView.ShowArrow = false;
            mnuView.Tag = "View";
            mnuView.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuInSightNetwork
            // 
            resources.ApplyResources(mnuInSightNetwork, "mnuInSightNetwork");
            mnuInSightNetwork.HintText = "Ctrl+Shift+1";
            mnuInSightNetwork.Name = "mnuInSightNetwork";
            menuShortcutManager1.SetShortcut(mnuInSightNetwork, System.Windows.Forms.Shortcut.CtrlShift1);
            mnuInSightNetwork.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuInSightFiles
            // 
            resources.ApplyResources(mnuInSightFiles, "mnuInSightFiles");
            mnuInSightFiles.HintText = "Ctrl+Shift+2";
            mnuInSightFiles.Name = "mnuInSightFiles";
            menuShortcutManager1.SetShortcut(mnuInSightFiles, System.Windows.Forms.Shortcut.CtrlShift2);
            mnuInSightFiles.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewToolWindowsStartPoint
            // 
            resources.ApplyResources(mnuViewToolWindowsStartPoint, "mnuViewToolWindowsStartPoint");
            mnuViewToolWindowsStartPoint.Name = "mnuViewToolWindowsStartPoint";
            mnuViewToolWindowsStartPoint.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuViewToolWindowsEndPoint
            // 
            resources.ApplyResources(mnuViewToolWindowsEndPoint, "mnuViewToolWindowsEndPoint");
            mnuViewToolWindowsEndPoint.Name = "mnuViewToolWindowsEndPoint";
            mnuViewToolWindowsEndPoint.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuViewSeparator1
            // 
            resources.ApplyResources(mnuViewSeparator1, "mnuViewSeparator1");
            mnuViewSeparator1.Name = "mnuViewSeparator1";
            mnuViewSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuToolbars
            // 
            resources.ApplyResources(mnuToolbars, "mnuToolbars");
            mnuToolbars.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuStandardToolBar, mnuExplorerToolBar, mnuViewToolbars });
            mnuToolbars.Name = "mnuToolbars";
            mnuToolbars.Tag = "Toolbars";
            mnuToolbars.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuStandardToolBar
            // 
            resources.ApplyResources(mnuStandardToolBar, "mnuStandardToolBar");
            mnuStandardToolBar.Name = "mnuStandardToolBar";
            mnuStandardToolBar.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuExplorerToolBar
            // 
            resources.ApplyResources(mnuExplorerToolBar, "mnuExplorerToolBar");
            mnuExplorerToolBar.Name = "mnuExplorerToolBar";
            mnuExplorerToolBar.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewToolbars
            // 
            resources.ApplyResources(mnuViewToolbars, "mnuViewToolbars");
            mnuViewToolbars.Name = "mnuViewToolbars";
            mnuViewToolbars.Tag = "ViewToolbars";
            mnuViewToolbars.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuViewSeparator2
            // 
            resources.ApplyResources(mnuViewSeparator2, "mnuViewSeparator2");
            mnuViewSeparator2.Name = "mnuViewSeparator2";
            mnuViewSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRefresh
            // 
            resources.ApplyResources(mnuRefresh, "mnuRefresh");
            mnuRefresh.HintText = "F5";
            mnuRefresh.Name = "mnuRefresh";
            menuShortcutManager1.SetShortcut(mnuRefresh, System.Windows.Forms.Shortcut.F5);
            mnuRefresh.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewCommands
            // 
            resources.ApplyResources(mnuViewCommands, "mnuViewCommands");
            mnuViewCommands.Name = "mnuViewCommands";
            mnuViewCommands.Tag = "ViewCommandsPoint";
            mnuViewCommands.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuViewMenusPoint
            // 
            resources.ApplyResources(mnuViewMenusPoint, "mnuViewMenusPoint");
            mnuViewMenusPoint.Name = "mnuViewMenusPoint";
            mnuViewMenusPoint.Tag = "ViewMenusPoint";
            mnuViewMenusPoint.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuSystem
            // 
            resources.ApplyResources(mnuSystem, "mnuSystem");
            mnuSystem.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuLogOn, mnuLockExplorer, mnuChangePassword, mnuSystemSeparator1, mnuCreateReport, mnuSystemSeparator2, mnuBackup, mnuRestore, mnuRestoreFrom, mnuCloneTo, mnuSystemSeparator3, mnuUpdateFirmware, mnuCameraConnectionMgr, mnuExplorerHostTable, mnuRemoteSubnets, mnuSystemSeparator4, menuAddToCognexNetworkServer, mnuAddToFENVAVEL, mnuSystemSeparator5, mnuResetLayout, mnuSaveLayout, mnuOptions, mnuJobCompare });
            mnuSystem.Name = "mnuSystem";
            mnuSystem.ShowArrow = false;
            mnuSystem.Tag = "System";
            mnuSystem.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuLogOn
            // 
            resources.ApplyResources(mnuLogOn, "mnuLogOn");
            mnuLogOn.Name = "mnuLogOn";
            mnuLogOn.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuLockExplorer
            // 
            resources.ApplyResources(mnuLockExplorer, "mnuLockExplorer");
            mnuLockExplorer.Name = "mnuLockExplorer";
            mnuLockExplorer.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuChangePassword
            // 
            resources.ApplyResources(mnuChangePassword, "mnuChangePassword");
            mnuChangePassword.Name = "mnuChangePassword";
            mnuChangePassword.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSystemSeparator1
            // 
            resources.ApplyResources(mnuSystemSeparator1, "mnuSystemSeparator1");
            mnuSystemSeparator1.Name = "mnuSystemSeparator1";
            mnuSystemSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCreateReport
            // 
            resources.ApplyResources(mnuCreateReport, "mnuCreateReport");
            mnuCreateReport.Name = "mnuCreateReport";
            mnuCreateReport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSystemSeparator2
            // 
            resources.ApplyResources(mnuSystemSeparator2, "mnuSystemSeparator2");
            mnuSystemSeparator2.Name = "mnuSystemSeparator2";
            mnuSystemSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuBackup
            // 
            resources.ApplyResources(mnuBackup, "mnuBackup");
            mnuBackup.Name = "mnuBackup";
            mnuBackup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRestore
            // 
            resources.ApplyResources(mnuRestore, "mnuRestore");
            mnuRestore.Name = "mnuRestore";
            mnuRestore.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRestoreFrom
            // 
            resources.ApplyResources(mnuRestoreFrom, "mnuRestoreFrom");
            mnuRestoreFrom.Name = "mnuRestoreFrom";
            mnuRestoreFrom.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCloneTo
            // 
            resources.ApplyResources(mnuCloneTo, "mnuCloneTo");
            mnuCloneTo.Name = "mnuCloneTo";
            mnuCloneTo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSystemSeparator3
            // 
            resources.ApplyResources(mnuSystemSeparator3, "mnuSystemSeparator3");
            mnuSystemSeparator3.Name = "mnuSystemSeparator3";
            mnuSystemSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuUpdateFirmware
            // 
            resources.ApplyResources(mnuUpdateFirmware, "mnuUpdateFirmware");
            mnuUpdateFirmware.Name = "mnuUpdateFirmware";
            mnuUpdateFirmware.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCameraConnectionMgr
            // 
            resources.ApplyResources(mnuCameraConnectionMgr, "mnuCameraConnectionMgr");
            mnuCameraConnectionMgr.Name = "mnuCameraConnectionMgr";
            mnuCameraConnectionMgr.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuExplorerHostTable
            // 
            resources.ApplyResources(mnuExplorerHostTable, "mnuExplorerHostTable");
            mnuExplorerHostTable.Name = "mnuExplorerHostTable";
            mnuExplorerHostTable.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRemoteSubnets
            // 
            resources.ApplyResources(mnuRemoteSubnets, "mnuRemoteSubnets");
            mnuRemoteSubnets.Name = "mnuRemoteSubnets";
            mnuRemoteSubnets.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSystemSeparator4
            // 
            resources.ApplyResources(mnuSystemSeparator4, "mnuSystemSeparator4");
            mnuSystemSeparator4.Name = "mnuSystemSeparator4";
            mnuSystemSeparator4.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // menuAddToCognexNetworkServer
            // 
            resources.ApplyResources(menuAddToCognexNetworkServer, "menuAddToCognexNetworkServer");
            menuAddToCognexNetworkServer.Name = "menuAddToCognexNetworkServer";
            menuAddToCognexNetworkServer.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuAddToFENVAVEL
            // 
            resources.ApplyResources(mnuAddToFENVAVEL, "mnuAddToFENVAVEL");
            mnuAddToFENVAVEL.Name = "mnuAddToFENVAVEL";
            mnuAddToFENVAVEL.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSystemSeparator5
            // 
            resources.ApplyResources(mnuSystemSeparator5, "mnuSystemSeparator5");
            mnuSystemSeparator5.Name = "mnuSystemSeparator5";
            mnuSystemSeparator5.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuResetLayout
            // 
            resources.ApplyResources(mnuResetLayout, "mnuResetLayout");
            mnuResetLayout.Name = "mnuResetLayout";
            mnuResetLayout.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSaveLayout
            // 
            resources.ApplyResources(mnuSaveLayout, "mnuSaveLayout");
            mnuSaveLayout.HintText = "Shift+F7";
            mnuSaveLayout.Name = "mnuSaveLayout";
            menuShortcutManager1.SetShortcut(mnuSaveLayout, System.Windows.Forms.Shortcut.ShiftF7);
            mnuSaveLayout.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuOptions
            // 
            resources.ApplyResources(mnuOptions, "mnuOptions");
            mnuOptions.Name = "mnuOptions";
            mnuOptions.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuWindow
            // 
            resources.ApplyResources(mnuWindow, "mnuWindow");
            mnuWindow.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuWindowPlaceholder, mnuWindowSeparator1, mnuArrangeIcons, mnuTileHorizontally, mnuTileVertically, mnuCascade, mnuTile, mnuWindowSeparator2 });
            mnuWindow.Name = "mnuWindow";
            mnuWindow.ShowArrow = false;
            mnuWindow.Tag = "Window";
            mnuWindow.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuWindowPlaceholder
            // 
            resources.ApplyResources(mnuWindowPlaceholder, "mnuWindowPlaceholder");
            mnuWindowPlaceholder.Name = "mnuWindowPlaceholder";
            mnuWindowPlaceholder.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuWindowSeparator1
            // 
            resources.ApplyResources(mnuWindowSeparator1, "mnuWindowSeparator1");
            mnuWindowSeparator1.Name = "mnuWindowSeparator1";
            mnuWindowSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuArrangeIcons
            // 
            resources.ApplyResources(mnuArrangeIcons, "mnuArrangeIcons");
            mnuArrangeIcons.Name = "mnuArrangeIcons";
            mnuArrangeIcons.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTileHorizontally
            // 
            resources.ApplyResources(mnuTileHorizontally, "mnuTileHorizontally");
            mnuTileHorizontally.Name = "mnuTileHorizontally";
            mnuTileHorizontally.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTileVertically
            // 
            resources.ApplyResources(mnuTileVertically, "mnuTileVertically");
            mnuTileVertically.Name = "mnuTileVertically";
            mnuTileVertically.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCascade
            // 
            resources.ApplyResources(mnuCascade, "mnuCascade");
            mnuCascade.Name = "mnuCascade";
            mnuCascade.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTile
            // 
            resources.ApplyResources(mnuTile, "mnuTile");
            mnuTile.Name = "mnuTile";
            mnuTile.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            mnuTile.Click += new System.EventHandler(mnuTile_Click);
            // 
            // mnuWindowSeparator2
            // 
            resources.ApplyResources(mnuWindowSeparator2, "mnuWindowSeparator2");
            mnuWindowSeparator2.Name = "mnuWindowSeparator2";
            mnuWindowSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuHelp
            // 
            resources.ApplyResources(mnuHelp, "mnuHelp");
            mnuHelp.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuExplorerHelp, mnuInSightManuals, mnuViewHelpInsertionPoint, mnuReleaseNotes, mnuOnlineSupport, mnuAboutExplorer });
            mnuHelp.Name = "mnuHelp";
            mnuHelp.ShowArrow = false;
            mnuHelp.Tag = "Help";
            mnuHelp.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuExplorerHelp
            // 
            resources.ApplyResources(mnuExplorerHelp, "mnuExplorerHelp");
            mnuExplorerHelp.Name = "mnuExplorerHelp";
            mnuExplorerHelp.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuInSightManuals
            // 
            resources.ApplyResources(mnuInSightManuals, "mnuInSightManuals");
            mnuInSightManuals.Name = "mnuInSightManuals";
            mnuInSightManuals.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewHelpInsertionPoint
            // 
            resources.ApplyResources(mnuViewHelpInsertionPoint, "mnuViewHelpInsertionPoint");
            mnuViewHelpInsertionPoint.Name = "mnuViewHelpInsertionPoint";
            mnuViewHelpInsertionPoint.Tag = "ViewHelpInsertionPoint";
            mnuViewHelpInsertionPoint.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuReleaseNotes
            // 
            resources.ApplyResources(mnuReleaseNotes, "mnuReleaseNotes");
            mnuReleaseNotes.Name = "mnuReleaseNotes";
            mnuReleaseNotes.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuOnlineSupport
            // 
            resources.ApplyResources(mnuOnlineSupport, "mnuOnlineSupport");
            mnuOnlineSupport.Name = "mnuOnlineSupport";
            mnuOnlineSupport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuAboutExplorer
            // 
            resources.ApplyResources(mnuAboutExplorer, "mnuAboutExplorer");
            mnuAboutExplorer.Name = "mnuAboutExplorer";
            mnuAboutExplorer.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // ctrlDockPanels
            // 
            ctrlDockPanels.ActiveWindow = cbarInSightNetwork;
            ctrlDockPanels.CausesValidation = false;
            ctrlDockPanels.Controls.Add(toolTabStrip5);
            ctrlDockPanels.Controls.Add(toolTabStrip3);
            ctrlDockPanels.Controls.Add(documentContainer1);
            resources.ApplyResources(ctrlDockPanels, "ctrlDockPanels");
            ctrlDockPanels.IsCleanUpTarget = true;
            ctrlDockPanels.MainDocumentContainer = documentContainer1;
            ctrlDockPanels.Name = "ctrlDockPanels";
            ctrlDockPanels.QuickNavigatorSettings.Enabled = false;
            // 
            // 
            // 
            ctrlDockPanels.RootElement.AccessibleDescription = resources.GetString("ctrlDockPanels.RootElement.AccessibleDescription");
            ctrlDockPanels.RootElement.AccessibleName = resources.GetString("ctrlDockPanels.RootElement.AccessibleName");
            ctrlDockPanels.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ctrlDockPanels.RootElement.Alignment")));
            ctrlDockPanels.RootElement.AngleTransform = ((float)(resources.GetObject("ctrlDockPanels.RootElement.AngleTransform")));
            ctrlDockPanels.RootElement.FlipText = ((bool)(resources.GetObject("ctrlDockPanels.RootElement.FlipText")));
            ctrlDockPanels.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ctrlDockPanels.RootElement.Margin")));
            ctrlDockPanels.RootElement.MinSize = new System.Drawing.Size(25, 25);
            ctrlDockPanels.RootElement.Text = resources.GetString("ctrlDockPanels.RootElement.Text");
            ctrlDockPanels.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ctrlDockPanels.RootElement.TextOrientation")));
            ctrlDockPanels.ShowDocumentCloseButton = true;
            ctrlDockPanels.TabStop = false;
            // 
            // cbarInSightNetwork
            // 
            cbarInSightNetwork.Caption = null;
            cbarInSightNetwork.Controls.Add(ctrlNetworkTree);
            resources.ApplyResources(cbarInSightNetwork, "cbarInSightNetwork");
            cbarInSightNetwork.Name = "cbarInSightNetwork";
            cbarInSightNetwork.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            // 
            // ctrlNetworkTree
            // 
            ctrlNetworkTree.AllowDrop = true;
            resources.ApplyResources(ctrlNetworkTree, "ctrlNetworkTree");
            ctrlNetworkTree.Name = "ctrlNetworkTree";
            ctrlNetworkTree.SelectionChanged += new System.EventHandler(ctrlNetworkTree_SelectionChanged);
            ctrlNetworkTree.NodeActivated += new NetworkGridViewEventHandler(ctrlNetworkTree_NodeActivated);
            ctrlNetworkTree.ContextMenuNeeded += new NetworkGridViewContextMenuNeededEventHandler(ctrlNetworkTree_ContextMenuNeeded);
            ctrlNetworkTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.ctrlNetworkTree_DragDrop);
            ctrlNetworkTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.ctrlNetworkTree_DragEnter);
            ctrlNetworkTree.DragOver += new System.Windows.Forms.DragEventHandler(this.ctrlNetworkTree_DragOver);
            // 
            // toolTabStrip5
            // 
            toolTabStrip5.CanUpdateChildIndex = true;
            toolTabStrip5.CausesValidation = false;
            toolTabStrip5.Controls.Add(cbarInSightNetwork);
            resources.ApplyResources(toolTabStrip5, "toolTabStrip5");
            toolTabStrip5.Name = "toolTabStrip5";
            // 
            // 
            // 
            toolTabStrip5.RootElement.AccessibleDescription = resources.GetString("toolTabStrip5.RootElement.AccessibleDescription");
            toolTabStrip5.RootElement.AccessibleName = resources.GetString("toolTabStrip5.RootElement.AccessibleName");
            toolTabStrip5.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("toolTabStrip5.RootElement.Alignment")));
            toolTabStrip5.RootElement.AngleTransform = ((float)(resources.GetObject("toolTabStrip5.RootElement.AngleTransform")));
            toolTabStrip5.RootElement.FlipText = ((bool)(resources.GetObject("toolTabStrip5.RootElement.FlipText")));
            toolTabStrip5.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip5.RootElement.Margin")));
            toolTabStrip5.RootElement.MinSize = new System.Drawing.Size(25, 25);
            toolTabStrip5.RootElement.Text = resources.GetString("toolTabStrip5.RootElement.Text");
            toolTabStrip5.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("toolTabStrip5.RootElement.TextOrientation")));
            toolTabStrip5.SelectedIndex = 0;
            toolTabStrip5.TabStop = false;
            // 
            // toolTabStrip3
            // 
            toolTabStrip3.CanUpdateChildIndex = true;
            toolTabStrip3.Controls.Add(cbarInSightFiles);
            resources.ApplyResources(toolTabStrip3, "toolTabStrip3");
            toolTabStrip3.Name = "toolTabStrip3";
            // 
            // 
            // 
            toolTabStrip3.RootElement.AccessibleDescription = resources.GetString("toolTabStrip3.RootElement.AccessibleDescription");
            toolTabStrip3.RootElement.AccessibleName = resources.GetString("toolTabStrip3.RootElement.AccessibleName");
            toolTabStrip3.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("toolTabStrip3.RootElement.Alignment")));
            toolTabStrip3.RootElement.AngleTransform = ((float)(resources.GetObject("toolTabStrip3.RootElement.AngleTransform")));
            toolTabStrip3.RootElement.FlipText = ((bool)(resources.GetObject("toolTabStrip3.RootElement.FlipText")));
            toolTabStrip3.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip3.RootElement.Margin")));
            toolTabStrip3.RootElement.MinSize = new System.Drawing.Size(25, 25);
            toolTabStrip3.RootElement.Text = resources.GetString("toolTabStrip3.RootElement.Text");
            toolTabStrip3.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("toolTabStrip3.RootElement.TextOrientation")));
            toolTabStrip3.SelectedIndex = 0;
            toolTabStrip3.TabStop = false;
            // 
            // cbarInSightFiles
            // 
            cbarInSightFiles.Caption = null;
            cbarInSightFiles.Controls.Add(ctrlFileView);
            resources.ApplyResources(cbarInSightFiles, "cbarInSightFiles");
            cbarInSightFiles.Name = "cbarInSightFiles";
            cbarInSightFiles.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            // 
            // ctrlFileView
            // 
            resources.ApplyResources(ctrlFileView, "ctrlFileView");
            ctrlFileView.Name = "ctrlFileView";
            // 
            // documentContainer1
            // 
            documentContainer1.Controls.Add(documentTabStrip1);
            documentContainer1.Name = "documentContainer1";
            // 
            // 
            // 
            documentContainer1.RootElement.AccessibleDescription = resources.GetString("documentContainer1.RootElement.AccessibleDescription");
            documentContainer1.RootElement.AccessibleName = resources.GetString("documentContainer1.RootElement.AccessibleName");
            documentContainer1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("documentContainer1.RootElement.Alignment")));
            documentContainer1.RootElement.AngleTransform = ((float)(resources.GetObject("documentContainer1.RootElement.AngleTransform")));
            documentContainer1.RootElement.FlipText = ((bool)(resources.GetObject("documentContainer1.RootElement.FlipText")));
            documentContainer1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("documentContainer1.RootElement.Margin")));
            documentContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            documentContainer1.RootElement.Text = resources.GetString("documentContainer1.RootElement.Text");
            documentContainer1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("documentContainer1.RootElement.TextOrientation")));
            documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            resources.ApplyResources(documentContainer1, "documentContainer1");
            // 
            // documentTabStrip1
            // 
            documentTabStrip1.CanUpdateChildIndex = true;
            documentTabStrip1.Controls.Add(documentWindow1);
            resources.ApplyResources(documentTabStrip1, "documentTabStrip1");
            documentTabStrip1.Name = "documentTabStrip1";
            // 
            // 
            // 
            documentTabStrip1.RootElement.AccessibleDescription = resources.GetString("documentTabStrip1.RootElement.AccessibleDescription");
            documentTabStrip1.RootElement.AccessibleName = resources.GetString("documentTabStrip1.RootElement.AccessibleName");
            documentTabStrip1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("documentTabStrip1.RootElement.Alignment")));
            documentTabStrip1.RootElement.AngleTransform = ((float)(resources.GetObject("documentTabStrip1.RootElement.AngleTransform")));
            documentTabStrip1.RootElement.FlipText = ((bool)(resources.GetObject("documentTabStrip1.RootElement.FlipText")));
            documentTabStrip1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("documentTabStrip1.RootElement.Margin")));
            documentTabStrip1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            documentTabStrip1.RootElement.Text = resources.GetString("documentTabStrip1.RootElement.Text");
            documentTabStrip1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("documentTabStrip1.RootElement.TextOrientation")));
            documentTabStrip1.SelectedIndex = 0;
            documentTabStrip1.ShowItemCloseButton = true;
            documentTabStrip1.TabStop = false;
            // 
            // documentWindow1
            // 
            resources.ApplyResources(documentWindow1, "documentWindow1");
            documentWindow1.Name = "documentWindow1";
            documentWindow1.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.TabbedDocument;
            // 
            // cbarSpreadsheetNavigator
            // 
            cbarSpreadsheetNavigator.Caption = null;
            cbarSpreadsheetNavigator.Controls.Add(pnlSpreadsheetNavigator);
            resources.ApplyResources(cbarSpreadsheetNavigator, "cbarSpreadsheetNavigator");
            cbarSpreadsheetNavigator.Name = "cbarSpreadsheetNavigator";
            cbarSpreadsheetNavigator.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            // 
            // pnlSpreadsheetNavigator
            // 
            resources.ApplyResources(pnlSpreadsheetNavigator, "pnlSpreadsheetNavigator");
            pnlSpreadsheetNavigator.Name = "pnlSpreadsheetNavigator";
            // 
            // 
            // 
            pnlSpreadsheetNavigator.RootElement.AccessibleDescription = resources.GetString("pnlSpreadsheetNavigator.RootElement.AccessibleDescription");
            pnlSpreadsheetNavigator.RootElement.AccessibleName = resources.GetString("pnlSpreadsheetNavigator.RootElement.AccessibleName");
            pnlSpreadsheetNavigator.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("pnlSpreadsheetNavigator.RootElement.Alignment")));
            pnlSpreadsheetNavigator.RootElement.AngleTransform = ((float)(resources.GetObject("pnlSpreadsheetNavigator.RootElement.AngleTransform")));
            pnlSpreadsheetNavigator.RootElement.FlipText = ((bool)(resources.GetObject("pnlSpreadsheetNavigator.RootElement.FlipText")));
            pnlSpreadsheetNavigator.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("pnlSpreadsheetNavigator.RootElement.Margin")));
            pnlSpreadsheetNavigator.RootElement.Text = resources.GetString("pnlSpreadsheetNavigator.RootElement.Text");
            pnlSpreadsheetNavigator.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("pnlSpreadsheetNavigator.RootElement.TextOrientation")));
            // 
            // radSplitContainer1
            // 
            radSplitContainer1.Controls.Add(splitPanel1);
            radSplitContainer1.Controls.Add(splitPanel2);
            resources.ApplyResources(radSplitContainer1, "radSplitContainer1");
            radSplitContainer1.Name = "radSplitContainer1";
            // 
            // 
            // 
            radSplitContainer1.RootElement.AccessibleDescription = resources.GetString("radSplitContainer1.RootElement.AccessibleDescription");
            radSplitContainer1.RootElement.AccessibleName = resources.GetString("radSplitContainer1.RootElement.AccessibleName");
            radSplitContainer1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radSplitContainer1.RootElement.Alignment")));
            radSplitContainer1.RootElement.AngleTransform = ((float)(resources.GetObject("radSplitContainer1.RootElement.AngleTransform")));
            radSplitContainer1.RootElement.FlipText = ((bool)(resources.GetObject("radSplitContainer1.RootElement.FlipText")));
            radSplitContainer1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radSplitContainer1.RootElement.Margin")));
            radSplitContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            radSplitContainer1.RootElement.Text = resources.GetString("radSplitContainer1.RootElement.Text");
            radSplitContainer1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radSplitContainer1.RootElement.TextOrientation")));
            radSplitContainer1.SplitterWidth = 4;
            radSplitContainer1.TabStop = false;
            // 
            // splitPanel1
            // 
            splitPanel1.Controls.Add(ctrlDockPanels);
            resources.ApplyResources(splitPanel1, "splitPanel1");
            splitPanel1.Name = "splitPanel1";
            // 
            // 
            // 
            splitPanel1.RootElement.AccessibleDescription = resources.GetString("splitPanel1.RootElement.AccessibleDescription");
            splitPanel1.RootElement.AccessibleName = resources.GetString("splitPanel1.RootElement.AccessibleName");
            splitPanel1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("splitPanel1.RootElement.Alignment")));
            splitPanel1.RootElement.AngleTransform = ((float)(resources.GetObject("splitPanel1.RootElement.AngleTransform")));
            splitPanel1.RootElement.FlipText = ((bool)(resources.GetObject("splitPanel1.RootElement.FlipText")));
            splitPanel1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("splitPanel1.RootElement.Margin")));
            splitPanel1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            splitPanel1.RootElement.Text = resources.GetString("splitPanel1.RootElement.Text");
            splitPanel1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("splitPanel1.RootElement.TextOrientation")));
            splitPanel1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, 0.237819F);
            splitPanel1.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, 111);
            splitPanel1.TabStop = false;
            // 
            // splitPanel2
            // 
            splitPanel2.Controls.Add(pnlContext);
            resources.ApplyResources(splitPanel2, "splitPanel2");
            splitPanel2.Name = "splitPanel2";
            // 
            // 
            // 
            splitPanel2.RootElement.AccessibleDescription = resources.GetString("splitPanel2.RootElement.AccessibleDescription");
            splitPanel2.RootElement.AccessibleName = resources.GetString("splitPanel2.RootElement.AccessibleName");
            splitPanel2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("splitPanel2.RootElement.Alignment")));
            splitPanel2.RootElement.AngleTransform = ((float)(resources.GetObject("splitPanel2.RootElement.AngleTransform")));
            splitPanel2.RootElement.FlipText = ((bool)(resources.GetObject("splitPanel2.RootElement.FlipText")));
            splitPanel2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("splitPanel2.RootElement.Margin")));
            splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            splitPanel2.RootElement.Text = resources.GetString("splitPanel2.RootElement.Text");
            splitPanel2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("splitPanel2.RootElement.TextOrientation")));
            splitPanel2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, -0.237819F);
            splitPanel2.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, -111);
            splitPanel2.TabStop = false;
            // 
            // radSplitContainer2
            // 
            radSplitContainer2.IsCleanUpTarget = true;
            resources.ApplyResources(radSplitContainer2, "radSplitContainer2");
            radSplitContainer2.Name = "radSplitContainer2";
            // 
            // 
            // 
            radSplitContainer2.RootElement.AccessibleDescription = resources.GetString("radSplitContainer2.RootElement.AccessibleDescription");
            radSplitContainer2.RootElement.AccessibleName = resources.GetString("radSplitContainer2.RootElement.AccessibleName");
            radSplitContainer2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radSplitContainer2.RootElement.Alignment")));
            radSplitContainer2.RootElement.AngleTransform = ((float)(resources.GetObject("radSplitContainer2.RootElement.AngleTransform")));
            radSplitContainer2.RootElement.FlipText = ((bool)(resources.GetObject("radSplitContainer2.RootElement.FlipText")));
            radSplitContainer2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radSplitContainer2.RootElement.Margin")));
            radSplitContainer2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            radSplitContainer2.RootElement.Text = resources.GetString("radSplitContainer2.RootElement.Text");
            radSplitContainer2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radSplitContainer2.RootElement.TextOrientation")));
            radSplitContainer2.SplitterWidth = 4;
            radSplitContainer2.TabStop = false;
            // 
            // mnuJobCompare
            // 
            resources.ApplyResources(mnuJobCompare, "mnuJobCompare");
            mnuJobCompare.Name = "mnuJobCompare";
            mnuJobCompare.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // ExplorerForm
            // 
            resources.ApplyResources(this, "$this");
            // 
            // mainMenuBar
            // 
            resources.ApplyResources(mainMenuBar, "mainMenuBar");
            mainMenuBar.AllowMerge = false;
            mainMenuBar.Controls.Add(pnlWarning);
            mImageSource.SetImageSource(mainMenuBar, Cognex.Explorer.ImageListType.toolbar);
            mainMenuBar.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuFile, mnuEdit, mnuView, mnuViewMenusPoint, mnuSystem, mnuWindow, mnuHelp });
            mainMenuBar.Name = "mainMenuBar";
            // 
            // 
            // 
            mainMenuBar.RootElement.AccessibleDescription = resources.GetString("mainMenuBar.RootElement.AccessibleDescription");
            mainMenuBar.RootElement.AccessibleName = resources.GetString("mainMenuBar.RootElement.AccessibleName");
            mainMenuBar.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mainMenuBar.RootElement.Alignment")));
            mainMenuBar.RootElement.AngleTransform = ((float)(resources.GetObject("mainMenuBar.RootElement.AngleTransform")));
            mainMenuBar.RootElement.FlipText = ((bool)(resources.GetObject("mainMenuBar.RootElement.FlipText")));
            mainMenuBar.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mainMenuBar.RootElement.Margin")));
            mainMenuBar.RootElement.Text = resources.GetString("mainMenuBar.RootElement.Text");
            mainMenuBar.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mainMenuBar.RootElement.TextOrientation")));
            // 
            // ExplorerForm
            // 
            Controls.Add(radSplitContainer1);
            Controls.Add(mainCommandBar);
            Controls.Add(mainMenuBar);
            IsMdiContainer = true;
            Name = "ExplorerForm";
            // 
            // 
            // 
            RootElement.AccessibleDescription = resources.GetString("ExplorerForm.RootElement.AccessibleDescription");
            RootElement.AccessibleName = resources.GetString("ExplorerForm.RootElement.AccessibleName");
            RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ExplorerForm.RootElement.Alignment")));
            RootElement.AngleTransform = ((float)(resources.GetObject("ExplorerForm.RootElement.AngleTransform")));
            RootElement.ApplyShapeToControl = true;
            RootElement.FlipText = ((bool)(resources.GetObject("ExplorerForm.RootElement.FlipText")));
            RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ExplorerForm.RootElement.Margin")));
            RootElement.Text = resources.GetString("ExplorerForm.RootElement.Text");
            RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ExplorerForm.RootElement.TextOrientation")));
            Shown += new System.EventHandler(ExplorerForm_Shown);
            KeyDown += new System.Windows.Forms.KeyEventHandler(ExplorerForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)pnlContext).EndInit();
            ((System.ComponentModel.ISupportInitialize)mainCommandBar).EndInit();
            pnlWarning.ResumeLayout(false);
            pnlWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lblWarning).EndInit();
            ((System.ComponentModel.ISupportInitialize)ctrlDockPanels).EndInit();
            ctrlDockPanels.ResumeLayout(false);
            cbarInSightNetwork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolTabStrip5).EndInit();
            toolTabStrip5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolTabStrip3).EndInit();
            toolTabStrip3.ResumeLayout(false);
            cbarInSightFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)documentContainer1).EndInit();
            documentContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)documentTabStrip1).EndInit();
            documentTabStrip1.ResumeLayout(false);
            cbarSpreadsheetNavigator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pnlSpreadsheetNavigator).EndInit();
            ((System.ComponentModel.ISupportInitialize)radSplitContainer1).EndInit();
            radSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitPanel1).EndInit();
            splitPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitPanel2).EndInit();
            splitPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)radSplitContainer2).EndInit();
            ((System.ComponentModel.ISupportInitialize)mainMenuBar).EndInit();
            mainMenuBar.ResumeLayout(false);
            mainMenuBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private MenuShortcutManager menuShortcutManager1;
        private Telerik.WinControls.UI.RadPanel pnlContext;
        private Cognex.Explorer.ExplorerImageList mImageSource;
        private Cognex.InSight.Controls.UI.CommandBar mainCommandBar;
        private Telerik.WinControls.UI.CommandBarRowElement cbrStandard;
        private Telerik.WinControls.UI.CommandBarStripElement tbStandard;
        private Telerik.WinControls.UI.CommandBarButton tbbNew;
        private Telerik.WinControls.UI.CommandBarButton tbbOpen;
        private Telerik.WinControls.UI.CommandBarButton tbbSave;
        private Telerik.WinControls.UI.CommandBarSeparator tbbStandardSeparator1;
        private Telerik.WinControls.UI.CommandBarButton tbbPrint;
        private Telerik.WinControls.UI.CommandBarButton tbbPrintPreview;
        private Telerik.WinControls.UI.CommandBarSeparator tbbStandardSeparator2;
        private Telerik.WinControls.UI.CommandBarButton tbbCut;
        private Telerik.WinControls.UI.CommandBarButton tbbCopy;
        private Telerik.WinControls.UI.CommandBarButton tbbPaste;
        private Telerik.WinControls.UI.CommandBarRowElement cbrExplorer;
        private Telerik.WinControls.UI.CommandBarStripElement tbExplorer;
        private Telerik.WinControls.UI.CommandBarToggleButton tbbViewNetwork;
        private Telerik.WinControls.UI.CommandBarToggleButton tbbViewFiles;
        private Telerik.WinControls.UI.CommandBarToggleButton tbbViewToolWindowsStartPoint;
        private Telerik.WinControls.UI.CommandBarToggleButton tbbViewToolWindowsEndPoint;
        private Telerik.WinControls.UI.CommandBarSeparator tbbExplorerSeparator1;
        private Telerik.WinControls.UI.CommandBarButton tbbLogOn;
        private Telerik.WinControls.UI.CommandBarSeparator tbbExplorerSeparator2;
        private Telerik.WinControls.UI.CommandBarButton tbbCreateReport;
        private Telerik.WinControls.UI.CommandBarButton tbbBackup;
        private Telerik.WinControls.UI.CommandBarButton tbbRestore;
        private Telerik.WinControls.UI.CommandBarButton tbbCCM;
        private Telerik.WinControls.UI.CommandBarSeparator tbbExplorerSeparator3;
        private Telerik.WinControls.UI.CommandBarButton tbbHelpISEHelp;
        private Telerik.WinControls.UI.CommandBarButton tbbHelpOnlineSupport;
        private Telerik.WinControls.UI.RadContextMenu contextMnuFile;
        private Telerik.WinControls.UI.RadMenuItem mnuFileCut;
        private Telerik.WinControls.UI.RadMenuItem mnuFileCopy;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuFileContextSeparator1;
        private Telerik.WinControls.UI.RadMenuItem mnuFileDelete;
        private Telerik.WinControls.UI.RadContextMenu contextMnuInSightNetwork;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeAddInSightSensors;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeExplorerHostTable;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeRemoteSubnets;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuTreeSeparator1;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeRefresh;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeImportSettings;
        private Telerik.WinControls.UI.RadContextMenu contextMnuInSight;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeShowView;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuInSightSeparator1;
        private Telerik.WinControls.UI.RadMenuItem mnuTreePaste;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuInSightSeparator2;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeCreateReport;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuInSightSeparator3;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeBackup;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeRestore;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuInSightSeparator4;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeProperties;
        private Telerik.WinControls.UI.RadContextMenu contextMnuGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuGroupShowAll;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuGroupSeparator1;
        private Telerik.WinControls.UI.RadMenuItem mnuGroupCreateReport;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuGroupSeparator2;
        private Telerik.WinControls.UI.RadMenuItem mnuGroupBackup;
        private Telerik.WinControls.UI.RadMenuItem mnuGroupRestore;
        private Telerik.WinControls.UI.RadContextMenu contextMnuFolder;
        private Telerik.WinControls.UI.RadMenuItem mnuTreeFolderPaste;
        private System.Windows.Forms.TableLayoutPanel pnlWarning;
        private Cognex.InSight.Controls.UI.Label lblWarning;
        private Telerik.WinControls.UI.RadMenuItem mnuFile;
        private Telerik.WinControls.UI.RadMenuItem mnuNew;
        private Telerik.WinControls.UI.RadMenuItem mnuOpen;
        private Telerik.WinControls.UI.RadMenuItem mnuSave;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuFileSeparator1;
        private Telerik.WinControls.UI.RadMenuItem mnuPrintOptions;
        private Telerik.WinControls.UI.RadMenuItem mnuPrintPreview;
        private Telerik.WinControls.UI.RadMenuItem mnuPrint;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuFileSeparator3;
        private Telerik.WinControls.UI.RadMenuItem mnuExit;
        private Telerik.WinControls.UI.RadMenuItem mnuEdit;
        private Telerik.WinControls.UI.RadMenuItem mnuEditTopMenuItems;
        private Telerik.WinControls.UI.RadMenuItem mnuCut;
        private Telerik.WinControls.UI.RadMenuItem mnuCopy;
        private Telerik.WinControls.UI.RadMenuItem mnuPaste;
        private Telerik.WinControls.UI.RadMenuItem mnuAfterClilpboardPoint;
        private Telerik.WinControls.UI.RadMenuItem mnuDelete;
        private Telerik.WinControls.UI.RadMenuItem mnuEditBottomMenuItems;
        private Telerik.WinControls.UI.RadMenuItem mnuView;
        private Telerik.WinControls.UI.RadMenuItem mnuInSightNetwork;
        private Telerik.WinControls.UI.RadMenuItem mnuInSightFiles;
        private Telerik.WinControls.UI.RadMenuItem mnuViewToolWindowsStartPoint;
        private Telerik.WinControls.UI.RadMenuItem mnuViewToolWindowsEndPoint;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuViewSeparator1;
        private Telerik.WinControls.UI.RadMenuItem mnuToolbars;
        private Telerik.WinControls.UI.RadMenuItem mnuStandardToolBar;
        private Telerik.WinControls.UI.RadMenuItem mnuExplorerToolBar;
        private Telerik.WinControls.UI.RadMenuItem mnuViewToolbars;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuViewSeparator2;
        private Telerik.WinControls.UI.RadMenuItem mnuRefresh;
        private Telerik.WinControls.UI.RadMenuItem mnuViewCommands;
        private Telerik.WinControls.UI.RadMenuItem mnuViewMenusPoint;
        private Telerik.WinControls.UI.RadMenuItem mnuSystem;
        private Telerik.WinControls.UI.RadMenuItem mnuLogOn;
        private Telerik.WinControls.UI.RadMenuItem mnuLockExplorer;
        private Telerik.WinControls.UI.RadMenuItem mnuChangePassword;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSystemSeparator1;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateReport;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSystemSeparator2;
        private Telerik.WinControls.UI.RadMenuItem mnuBackup;
        private Telerik.WinControls.UI.RadMenuItem mnuRestore;
        private Telerik.WinControls.UI.RadMenuItem mnuRestoreFrom;
        private Telerik.WinControls.UI.RadMenuItem mnuCloneTo;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSystemSeparator3;
        private Telerik.WinControls.UI.RadMenuItem mnuUpdateFirmware;
        private Telerik.WinControls.UI.RadMenuItem mnuCameraConnectionMgr;
        private Telerik.WinControls.UI.RadMenuItem mnuExplorerHostTable;
        private Telerik.WinControls.UI.RadMenuItem mnuRemoteSubnets;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSystemSeparator4;
        private Telerik.WinControls.UI.RadMenuItem menuAddToCognexNetworkServer;
        private Telerik.WinControls.UI.RadMenuItem mnuAddToFENVAVEL;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSystemSeparator5;
        private Telerik.WinControls.UI.RadMenuItem mnuResetLayout;
        private Telerik.WinControls.UI.RadMenuItem mnuSaveLayout;
        private Telerik.WinControls.UI.RadMenuItem mnuOptions;
        private Telerik.WinControls.UI.RadMenuItem mnuWindow;
        private Telerik.WinControls.UI.RadMenuItem mnuWindowPlaceholder;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuWindowSeparator1;
        private Telerik.WinControls.UI.RadMenuItem mnuArrangeIcons;
        private Telerik.WinControls.UI.RadMenuItem mnuTileHorizontally;
        private Telerik.WinControls.UI.RadMenuItem mnuTileVertically;
        private Telerik.WinControls.UI.RadMenuItem mnuCascade;
        private Telerik.WinControls.UI.RadMenuItem mnuTile;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuWindowSeparator2;
        private Telerik.WinControls.UI.RadMenuItem mnuHelp;
        private Telerik.WinControls.UI.RadMenuItem mnuExplorerHelp;
        private Telerik.WinControls.UI.RadMenuItem mnuInSightManuals;
        private Telerik.WinControls.UI.RadMenuItem mnuViewHelpInsertionPoint;
        private Telerik.WinControls.UI.RadMenuItem mnuReleaseNotes;
        private Telerik.WinControls.UI.RadMenuItem mnuOnlineSupport;
        private Telerik.WinControls.UI.RadMenuItem mnuAboutExplorer;
        private Cognex.InSight.Controls.UI.ContextMenuManager contextMenuManager;
        private Cognex.InSight.Controls.UI.DockPanelsControl ctrlDockPanels;
        private Telerik.WinControls.UI.Docking.ToolWindow cbarInSightNetwork;
        private NetworkGridView ctrlNetworkTree;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip5;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip3;
        private Telerik.WinControls.UI.Docking.ToolWindow cbarInSightFiles;
        private FileViewControl ctrlFileView;
        private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer1;
        private Telerik.WinControls.UI.Docking.DocumentTabStrip documentTabStrip1;
        private Telerik.WinControls.UI.Docking.DocumentWindow documentWindow1;
        private Telerik.WinControls.UI.Docking.ToolWindow cbarSpreadsheetNavigator;
        private Telerik.WinControls.UI.RadPanel pnlSpreadsheetNavigator;
        private Telerik.WinControls.UI.RadSplitContainer radSplitContainer1;
        private Telerik.WinControls.UI.SplitPanel splitPanel1;
        private Telerik.WinControls.UI.SplitPanel splitPanel2;
        private Telerik.WinControls.UI.RadSplitContainer radSplitContainer2;
        private Cognex.InSight.Controls.UI.Controls.MenuBar mainMenuBar;
        private Telerik.WinControls.UI.RadMenuItem mnuJobCompare;
    }
}
