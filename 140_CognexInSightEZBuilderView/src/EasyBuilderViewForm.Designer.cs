using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// Partial Class for EasyBuilderViewForm defines InitializeComponent().
    /// </summary>
    partial class EasyBuilderViewForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyBuilderViewForm));
            this.cbrToolbars = new Telerik.WinControls.UI.CommandBarRowElement();
            this.tbStandard = new Telerik.WinControls.UI.CommandBarStripElement();
            this.tbbNewJob = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbOpenJob = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbSaveJob = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbPrint = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbPrintPreview = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbCut = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbCopy = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbPaste = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbDelete = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbUndo = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbRedo = new Telerik.WinControls.UI.CommandBarButton();
            this.tbEasyBuilder = new Telerik.WinControls.UI.CommandBarStripElement();
            this.tbbPlayFirst = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbPlayPrevious = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbPlay = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbPlayNext = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbPlayLast = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbRecord = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbRecordPlaybackOptions = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator4 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbManualAcquire = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbRepeatingTrigger = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbLiveAcquire = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.commandBarSeparator5 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbZoomIn = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbZoomOut = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbZoomToMax = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbZoom1To1 = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbZoomToFill = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbZoomToFit = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbImageOrientation = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbShowImageSaturation = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbEditVisionViewViewSelection = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator6 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbMaximizeRegion = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbShowSelectedToolGraphicsOnly = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbShowImmediateFeedback = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbTextScaleMode = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbShowFilmstrip = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbShowFocusMetric = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.commandBarSeparator7 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbOnlineMode = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.mActionObjectList = new Cognex.InSight.Controls.SolmetorActionObjectList(this.components);
            this.mainCommandBar = new Cognex.InSight.Controls.UI.CommandBar();
            this.mnuFile = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuNewJob = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuOpenJob = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveJob = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveJobAs = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuOpenImage = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveImageAs = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuPageSetup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPrintPreview = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPrint = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuExit = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEdit = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuUndo = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRedo = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuCut = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCopy = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPaste = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem5 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuMaximizeCellRegion = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditVisionViewViewSelection = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuView = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuToolBars = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEasyBuilderToolBar = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem6 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuShowSelectedToolGraphicsOnly = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShowImmediateFeedback = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTextScaleMode = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTextScaleModeScale = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTextScaleModeShrink = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTextScaleModeFixed = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem7 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuViewFilmstrip = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewFocusMetric = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem8 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuAppSteps = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuGetStarted = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSetUpImage = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem10 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuFindMyPart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInspectMyPart = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem11 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuSetUpDiscreteIO = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSetUpCommunication = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem12 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuDisplayAndRecord = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveMyJob = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRunMyJob = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem9 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuSpreadsheet = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImage = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuManualAcquire = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRepeatingTrigger = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuLiveAcquire = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem13 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuRecord = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPlayback = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPlayFirst = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPlayPrevious = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPlay = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPlayNext = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPlayLast = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRecordPlaybackOptions = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem14 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuZoom = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuZoomIn = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuZoomOut = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuZoom1To1 = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuZoomMax = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem15 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuZoomToFill = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuZoomToFit = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImageOrientation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImageNormal = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImageRotateClockwise90 = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImageRotate180 = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImageRotateCounterclockwise90 = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShowImageSaturation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSensor = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuOnlineMode = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem16 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuNetworkSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDateTimeSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuHostTable = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem17 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuFtpSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuJobServer = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuLightSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAuditMessageSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuLineScanSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuStartupSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuUserAccessSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditCustomPrivileges = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSeparatorFenvavel = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuUpdateToolPermissions = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem19 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuGuiConnections = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImageSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImageBuffers = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem20 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuValidation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuNewValidation = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem23 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuConfigureValidation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRunValidation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuBatchRun = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem24 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuRepair = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRepairValue = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRepairTest = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem25 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuImportValidation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExportValidation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuJobSizeSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem21 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuLicensing = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem22 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuResetSensor = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuHelp = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem26 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuEasyBuilderHelp = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem27 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mImageSource = new Cognex.Explorer.ExplorerImageList(this.components);
            this.mainMenuBar = new Cognex.InSight.Controls.UI.Controls.MenuBar();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mnuSalesModel = new Telerik.WinControls.UI.RadMenuItem();

            ((System.ComponentModel.ISupportInitialize)(this.mainCommandBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cbrToolbars
            // 
            this.cbrToolbars.MinSize = new System.Drawing.Size(25, 25);
            this.cbrToolbars.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.tbStandard,
            this.tbEasyBuilder});
            // 
            // tbStandard
            // 
            resources.ApplyResources(this.tbStandard, "tbStandard");
            this.tbStandard.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.tbbNewJob,
            this.tbbOpenJob,
            this.tbbSaveJob,
            this.commandBarSeparator1,
            this.tbbPrint,
            this.tbbPrintPreview,
            this.commandBarSeparator2,
            this.tbbCut,
            this.tbbCopy,
            this.tbbPaste,
            this.tbbDelete,
            this.commandBarSeparator3,
            this.tbbUndo,
            this.tbbRedo});            
            this.tbStandard.Name = "tbStandard";
            // 
            // tbbNewJob
            // 
            resources.ApplyResources(this.tbbNewJob, "tbbNewJob");
            this.tbbNewJob.Image = ((Image)(resources.GetObject("tbbNewJob.Image")));
            this.tbbNewJob.ImageIndex = 1;
            this.tbbNewJob.Name = "tbbNewJob";

            this.tbbNewJob.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbOpenJob
            // 
            resources.ApplyResources(this.tbbOpenJob, "tbbOpenJob");
            this.tbbOpenJob.Image = ((Image)(resources.GetObject("tbbOpenJob.Image")));
            this.tbbOpenJob.ImageIndex = 3;
            this.tbbOpenJob.Name = "tbbOpenJob";
            this.tbbOpenJob.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbSaveJob
            // 
            resources.ApplyResources(this.tbbSaveJob, "tbbSaveJob");
            this.tbbSaveJob.Image = ((Image)(resources.GetObject("tbbSaveJob.Image")));
            this.tbbSaveJob.ImageIndex = 5;
            this.tbbSaveJob.Name = "tbbSaveJob";
            
            this.tbbSaveJob.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator1
            //
            resources.ApplyResources(this.commandBarSeparator1, "commandBarSeparator1");
            this.commandBarSeparator1.Name = "commandBarSeparator1";
            this.commandBarSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator1.VisibleInOverflowMenu = false;
            // 
            // tbbPrint
            // 
            resources.ApplyResources(this.tbbPrint, "tbbPrint");
            this.tbbPrint.Image = ((Image)(resources.GetObject("tbbPrint.Image")));
            this.tbbPrint.ImageIndex = 7;
            this.tbbPrint.Name = "tbbPrint";
            this.tbbPrint.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbPrintPreview
            // 
            resources.ApplyResources(this.tbbPrintPreview, "tbbPrintPreview");
            this.tbbPrintPreview.Image = ((Image)(resources.GetObject("tbbPrintPreview.Image")));
            this.tbbPrintPreview.ImageIndex = 9;
            this.tbbPrintPreview.Name = "tbbPrintPreview";
            this.tbbPrintPreview.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator2
            // 
            resources.ApplyResources(this.commandBarSeparator2, "commandBarSeparator2");
            this.commandBarSeparator2.Name = "commandBarSeparator2";
            this.commandBarSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator2.VisibleInOverflowMenu = false;
            // 
            // tbbCut
            // 
            resources.ApplyResources(this.tbbCut, "tbbCut");
            this.tbbCut.Image = ((Image)(resources.GetObject("tbbCut.Image")));
            this.tbbCut.ImageIndex = 17;
            this.tbbCut.Name = "tbbCut";
            this.tbbCut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbCopy
            // 
            resources.ApplyResources(this.tbbCopy, "tbbCopy");
            this.tbbCopy.Image = ((Image)(resources.GetObject("tbbCopy.Image")));
            this.tbbCopy.ImageIndex = 15;
            this.tbbCopy.Name = "tbbCopy";
            this.tbbCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbPaste
            // 
            resources.ApplyResources(this.tbbPaste, "tbbPaste");
            this.tbbPaste.Image = ((Image)(resources.GetObject("tbbPaste.Image")));
            this.tbbPaste.ImageIndex = 23;
            this.tbbPaste.Name = "tbbPaste";
            this.tbbPaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbDelete
            // 
            resources.ApplyResources(this.tbbDelete, "tbbDelete");
            this.tbbDelete.Image = ((Image)(resources.GetObject("tbbDelete.Image")));
            this.tbbDelete.ImageIndex = 187;
            this.tbbDelete.Name = "tbbDelete";
            this.tbbDelete.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator3
            // 
            resources.ApplyResources(this.commandBarSeparator3, "commandBarSeparator3");
            this.commandBarSeparator3.Name = "commandBarSeparator3";
            this.commandBarSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator3.VisibleInOverflowMenu = false;
            // 
            // tbbUndo
            // 
            resources.ApplyResources(this.tbbUndo, "tbbUndo");
            this.tbbUndo.Image = ((Image)(resources.GetObject("tbbUndo.Image")));
            this.tbbUndo.ImageIndex = 27;
            this.tbbUndo.Name = "tbbUndo";
            this.tbbUndo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbRedo
            // 
            resources.ApplyResources(this.tbbRedo, "tbbRedo");
            this.tbbRedo.Image = ((Image)(resources.GetObject("tbbRedo.Image")));
            this.tbbRedo.ImageIndex = 25;
            this.tbbRedo.Name = "tbbRedo";
            this.tbbRedo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbEasyBuilder
            // 
            resources.ApplyResources(this.tbEasyBuilder, "tbEasyBuilder");
            this.tbEasyBuilder.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.tbbPlayFirst,
            this.tbbPlayPrevious,
            this.tbbPlay,
            this.tbbPlayNext,
            this.tbbPlayLast,
            this.tbbRecord,
            this.tbbRecordPlaybackOptions,
            this.commandBarSeparator4,
            this.tbbManualAcquire,
            this.tbbRepeatingTrigger,
            this.tbbLiveAcquire,
            this.commandBarSeparator5,
            this.tbbZoomIn,
            this.tbbZoomOut,
            this.tbbZoomToMax,
            this.tbbZoom1To1,
            this.tbbZoomToFill,
            this.tbbZoomToFit,
            this.tbbImageOrientation,
            this.tbbShowImageSaturation,
            this.tbbEditVisionViewViewSelection,
            this.commandBarSeparator6,
            this.tbbMaximizeRegion,
            this.tbbShowSelectedToolGraphicsOnly,
            this.tbbShowImmediateFeedback,
            this.tbbTextScaleMode,
            this.tbbShowFilmstrip,
            this.tbbShowFocusMetric,
            this.commandBarSeparator7,
            this.tbbOnlineMode});
            this.tbEasyBuilder.Name = "tbEasyBuilder";
            // 
            // tbbPlayFirst
            // 
            resources.ApplyResources(this.tbbPlayFirst, "tbbPlayFirst");
            this.tbbPlayFirst.Image = ((Image)(resources.GetObject("tbbPlayFirst.Image")));
            this.tbbPlayFirst.ImageIndex = 329;
            this.tbbPlayFirst.Name = "tbbPlayFirst";
            this.tbbPlayFirst.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbPlayPrevious
            // 
            resources.ApplyResources(this.tbbPlayPrevious, "tbbPlayPrevious");
            this.tbbPlayPrevious.Image = ((Image)(resources.GetObject("tbbPlayPrevious.Image")));
            this.tbbPlayPrevious.ImageIndex = 331;
            this.tbbPlayPrevious.Name = "tbbPlayPrevious";
            this.tbbPlayPrevious.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbPlay
            // 
            resources.ApplyResources(this.tbbPlay, "tbbPlay");
            this.tbbPlay.Image = ((Image)(resources.GetObject("tbbPlay.Image")));
            this.tbbPlay.ImageIndex = 295;
            this.tbbPlay.Name = "tbbPlay";
            this.tbbPlay.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbPlayNext
            // 
            resources.ApplyResources(this.tbbPlayNext, "tbbPlayNext");
            this.tbbPlayNext.Image = ((Image)(resources.GetObject("tbbPlayNext.Image")));
            this.tbbPlayNext.ImageIndex = 333;
            this.tbbPlayNext.Name = "tbbPlayNext";
            this.tbbPlayNext.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbPlayLast
            // 
            resources.ApplyResources(this.tbbPlayLast, "tbbPlayLast");
            this.tbbPlayLast.Image = ((Image)(resources.GetObject("tbbPlayLast.Image")));
            this.tbbPlayLast.ImageIndex = 335;
            this.tbbPlayLast.Name = "tbbPlayLast";
            this.tbbPlayLast.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbRecord
            // 
            resources.ApplyResources(this.tbbRecord, "tbbRecord");
            this.tbbRecord.Image = ((Image)(resources.GetObject("tbbRecord.Image")));
            this.tbbRecord.ImageIndex = 339;
            this.tbbRecord.Name = "tbbRecord";
            this.tbbRecord.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbRecordPlaybackOptions
            // 
            resources.ApplyResources(this.tbbRecordPlaybackOptions, "tbbRecordPlaybackOptions");
            this.tbbRecordPlaybackOptions.Image = ((Image)(resources.GetObject("tbbRecordPlaybackOptions.Image")));
            this.tbbRecordPlaybackOptions.ImageIndex = 343;
            this.tbbRecordPlaybackOptions.Name = "tbbRecordPlaybackOptions";
            this.tbbRecordPlaybackOptions.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator4
            // 
            resources.ApplyResources(this.commandBarSeparator4, "commandBarSeparator4");
            this.commandBarSeparator4.Name = "commandBarSeparator4";
            this.commandBarSeparator4.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator4.VisibleInOverflowMenu = false;
            // 
            // tbbManualAcquire
            // 
            resources.ApplyResources(this.tbbManualAcquire, "tbbManualAcquire");
            this.tbbManualAcquire.Image = ((Image)(resources.GetObject("tbbManualAcquire.Image")));
            this.tbbManualAcquire.ImageIndex = 411;
            this.tbbManualAcquire.Name = "tbbManualAcquire";
            this.tbbManualAcquire.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbRepeatingTrigger
            // 
            resources.ApplyResources(this.tbbRepeatingTrigger, "tbbRepeatingTrigger");
            this.tbbRepeatingTrigger.Image = ((Image)(resources.GetObject("tbbRepeatingTrigger.Image")));
            this.tbbRepeatingTrigger.ImageIndex = 415;
            this.tbbRepeatingTrigger.Name = "tbbRepeatingTrigger";
            this.tbbRepeatingTrigger.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbLiveAcquire
            // 
            resources.ApplyResources(this.tbbLiveAcquire, "tbbLiveAcquire");
            this.tbbLiveAcquire.Image = ((Image)(resources.GetObject("tbbLiveAcquire.Image")));
            this.tbbLiveAcquire.ImageIndex = 413;
            this.tbbLiveAcquire.Name = "tbbLiveAcquire";
            this.tbbLiveAcquire.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator5
            // 
            resources.ApplyResources(this.commandBarSeparator5, "commandBarSeparator5");
            this.commandBarSeparator5.Name = "commandBarSeparator5";
            this.commandBarSeparator5.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator5.VisibleInOverflowMenu = false;
            // 
            // tbbZoomIn
            // 
            resources.ApplyResources(this.tbbZoomIn, "tbbZoomIn");
            this.tbbZoomIn.Image = ((Image)(resources.GetObject("tbbZoomIn.Image")));
            this.tbbZoomIn.ImageIndex = 113;
            this.tbbZoomIn.Name = "tbbZoomIn";
            this.tbbZoomIn.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbZoomOut
            // 
            resources.ApplyResources(this.tbbZoomOut, "tbbZoomOut");
            this.tbbZoomOut.Image = ((Image)(resources.GetObject("tbbZoomOut.Image")));
            this.tbbZoomOut.ImageIndex = 111;
            this.tbbZoomOut.Name = "tbbZoomOut";
            this.tbbZoomOut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbZoomToMax
            // 
            resources.ApplyResources(this.tbbZoomToMax, "tbbZoomToMax");
            this.tbbZoomToMax.Image = ((Image)(resources.GetObject("tbbZoomToMax.Image")));
            this.tbbZoomToMax.ImageIndex = 119;
            this.tbbZoomToMax.Name = "tbbZoomToMax";
            this.tbbZoomToMax.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbZoom1To1
            // 
            resources.ApplyResources(this.tbbZoom1To1, "tbbZoom1To1");
            this.tbbZoom1To1.Image = ((Image)(resources.GetObject("tbbZoom1To1.Image")));
            this.tbbZoom1To1.ImageIndex = 109;
            this.tbbZoom1To1.Name = "tbbZoom1To1";
            this.tbbZoom1To1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbZoomToFill
            // 
            resources.ApplyResources(this.tbbZoomToFill, "tbbZoomToFill");
            this.tbbZoomToFill.Image = ((Image)(resources.GetObject("tbbZoomToFill.Image")));
            this.tbbZoomToFill.ImageIndex = 115;
            this.tbbZoomToFill.Name = "tbbZoomToFill";
            this.tbbZoomToFill.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbZoomToFit
            // 
            resources.ApplyResources(this.tbbZoomToFit, "tbbZoomToFit");
            this.tbbZoomToFit.Image = ((Image)(resources.GetObject("tbbZoomToFit.Image")));
            this.tbbZoomToFit.ImageIndex = 117;
            this.tbbZoomToFit.Name = "tbbZoomToFit";
            this.tbbZoomToFit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbImageOrientation
            // 
            resources.ApplyResources(this.tbbImageOrientation, "tbbImageOrientation");
            this.tbbImageOrientation.Image = ((Image)(resources.GetObject("tbbImageOrientation.Image")));
            this.tbbImageOrientation.ImageIndex = 367;
            this.tbbImageOrientation.Name = "tbbImageOrientation";
            this.tbbImageOrientation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbShowImageSaturation
            // 
            resources.ApplyResources(this.tbbShowImageSaturation, "tbbShowImageSaturation");
            this.tbbShowImageSaturation.Image = ((Image)(resources.GetObject("tbbShowImageSaturation.Image")));
            this.tbbShowImageSaturation.ImageIndex = 131;
            this.tbbShowImageSaturation.Name = "tbbShowImageSaturation";
            this.tbbShowImageSaturation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbEditVisionViewViewSelection
            // 
            resources.ApplyResources(this.tbbEditVisionViewViewSelection, "tbbEditVisionViewViewSelection");
            this.tbbEditVisionViewViewSelection.Image = ((Image)(resources.GetObject("tbbEditVisionViewViewSelection.Image")));
            this.tbbEditVisionViewViewSelection.ImageIndex = 427;
            this.tbbEditVisionViewViewSelection.Name = "tbbEditVisionViewViewSelection";
            this.tbbEditVisionViewViewSelection.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator6
            // 
            resources.ApplyResources(this.commandBarSeparator6, "commandBarSeparator6");
            this.commandBarSeparator6.Name = "commandBarSeparator6";
            this.commandBarSeparator6.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator6.VisibleInOverflowMenu = false;
            // 
            // tbbMaximizeRegion
            // 
            resources.ApplyResources(this.tbbMaximizeRegion, "tbbMaximizeRegion");
            this.tbbMaximizeRegion.Image = ((Image)(resources.GetObject("tbbMaximizeRegion.Image")));
            this.tbbMaximizeRegion.ImageIndex = 65;
            this.tbbMaximizeRegion.Name = "tbbMaximizeRegion";
            this.tbbMaximizeRegion.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbShowSelectedToolGraphicsOnly
            // 
            resources.ApplyResources(this.tbbShowSelectedToolGraphicsOnly, "tbbShowSelectedToolGraphicsOnly");
            this.tbbShowSelectedToolGraphicsOnly.Image = ((Image)(resources.GetObject("tbbShowSelectedToolGraphicsOnly.Image")));
            this.tbbShowSelectedToolGraphicsOnly.ImageIndex = 67;
            this.tbbShowSelectedToolGraphicsOnly.Name = "tbbShowSelectedToolGraphicsOnly";
            this.tbbShowSelectedToolGraphicsOnly.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbShowImmediateFeedback
            //
            resources.ApplyResources(this.tbbShowImmediateFeedback, "tbbShowImmediateFeedback");
            this.tbbShowImmediateFeedback.Image = ((Image)(resources.GetObject("tbbShowImmediateFeedback.Image")));
            this.tbbShowImmediateFeedback.ImageIndex = 491;
            this.tbbShowImmediateFeedback.Name = "tbbShowImmediateFeedback";
            this.tbbShowImmediateFeedback.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbTextScaleMode
            // 
            resources.ApplyResources(this.tbbTextScaleMode, "tbbTextScaleMode");
            this.tbbTextScaleMode.Image = ((Image)(resources.GetObject("tbbTextScaleMode.Image")));
            this.tbbTextScaleMode.ImageIndex = 423;
            this.tbbTextScaleMode.Name = "tbbTextScaleMode";
            this.tbbTextScaleMode.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbShowFilmstrip
            // 
            resources.ApplyResources(this.tbbShowFilmstrip, "tbbShowFilmstrip");
            this.tbbShowFilmstrip.Image = ((Image)(resources.GetObject("tbbShowFilmstrip.Image")));
            this.tbbShowFilmstrip.ImageIndex = 409;
            this.tbbShowFilmstrip.Name = "tbbShowFilmstrip";
            this.tbbShowFilmstrip.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbShowFocusMetric
            // 
            resources.ApplyResources(this.tbbShowFocusMetric, "tbbShowFocusMetric");
            this.tbbShowFocusMetric.Image = ((Image)(resources.GetObject("tbbShowFocusMetric.Image")));
            this.tbbShowFocusMetric.ImageIndex = 419;
            this.tbbShowFocusMetric.Name = "tbbShowFocusMetric";
            this.tbbShowFocusMetric.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator7
            // 
            resources.ApplyResources(this.commandBarSeparator7, "commandBarSeparator7");
            this.commandBarSeparator7.Name = "commandBarSeparator7";
            this.commandBarSeparator7.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator7.VisibleInOverflowMenu = false;
            // 
            // tbbOnlineMode
            // 
            resources.ApplyResources(this.tbbOnlineMode, "tbbOnlineMode");
            this.tbbOnlineMode.Image = ((Image)(resources.GetObject("tbbOnlineMode.Image")));
            this.tbbOnlineMode.ImageIndex = 133;
            this.tbbOnlineMode.Name = "tbbOnlineMode";
            this.tbbOnlineMode.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mainCommandBar
            // 
            resources.ApplyResources(this.mainCommandBar, "mainCommandBar");
            this.mImageSource.SetImageSource(this.mainCommandBar, Cognex.Explorer.ImageListType.TextMenuImagesList);
            this.mainCommandBar.Name = "mainCommandBar";
            this.mainCommandBar.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.cbrToolbars});
            // 
            // mnuFile
            //
            resources.ApplyResources(this.mnuFile, "mnuFile");
            this.mnuFile.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuNewJob,
            this.mnuOpenJob,
            this.mnuSaveJob,
            this.mnuSaveJobAs,
            this.radMenuSeparatorItem1,
            this.mnuOpenImage,
            this.mnuSaveImageAs,
            this.radMenuSeparatorItem2,
            this.mnuPageSetup,
            this.mnuPrintPreview,
            this.mnuPrint,
            this.radMenuSeparatorItem3,
            this.mnuExit});
            this.mnuFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.ShowArrow = false;
            this.mnuFile.Tag = "File";
            this.mnuFile.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuNewJob
            // 
            resources.ApplyResources(this.mnuNewJob, "mnuNewJob");
            this.mnuNewJob.HintText = "Ctrl+N";
            this.mnuNewJob.MergeType = System.Windows.Forms.MenuMerge.Replace;
            this.mnuNewJob.Name = "mnuNewJob";
            this.menuShortcutManager1.SetShortcut(this.mnuNewJob, System.Windows.Forms.Shortcut.CtrlN);
            this.mnuNewJob.Tag = "New";
            this.mnuNewJob.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuOpenJob
            // 
            resources.ApplyResources(this.mnuOpenJob, "mnuOpenJob");
            this.mnuOpenJob.HintText = "Ctrl+O";
            this.mnuOpenJob.MergeType = System.Windows.Forms.MenuMerge.Replace;
            this.mnuOpenJob.Name = "mnuOpenJob";
            this.menuShortcutManager1.SetShortcut(this.mnuOpenJob, System.Windows.Forms.Shortcut.CtrlO);
            this.mnuOpenJob.Tag = "Open";
            this.mnuOpenJob.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSaveJob
            //
            resources.ApplyResources(this.mnuSaveJob, "mnuSaveJob");
            this.mnuSaveJob.HintText = "Ctrl+S";
            this.mnuSaveJob.MergeType = System.Windows.Forms.MenuMerge.Replace;
            this.mnuSaveJob.Name = "mnuSaveJob";
            this.menuShortcutManager1.SetShortcut(this.mnuSaveJob, System.Windows.Forms.Shortcut.CtrlS);
            this.mnuSaveJob.Tag = "Save";
            this.mnuSaveJob.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSaveJobAs
            // 
            resources.ApplyResources(this.mnuSaveJobAs, "mnuSaveJobAs");
            this.mnuSaveJobAs.HintText = "F12";
            this.mnuSaveJobAs.Name = "mnuSaveJobAs";
            this.menuShortcutManager1.SetShortcut(this.mnuSaveJobAs, System.Windows.Forms.Shortcut.F12);
            this.mnuSaveJobAs.Tag = "Save";
            this.mnuSaveJobAs.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem1
            // 
            resources.ApplyResources(this.radMenuSeparatorItem1, "radMenuSeparatorItem1");
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Tag = "Save";
            this.radMenuSeparatorItem1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuOpenImage
            // 
            resources.ApplyResources(this.mnuOpenImage, "mnuOpenImage");
            this.mnuOpenImage.HintText = "Ctrl+Shift+O";
            this.mnuOpenImage.Name = "mnuOpenImage";
            this.menuShortcutManager1.SetShortcut(this.mnuOpenImage, System.Windows.Forms.Shortcut.CtrlShiftO);
            this.mnuOpenImage.Tag = "Save";
            this.mnuOpenImage.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSaveImageAs
            // 
            resources.ApplyResources(this.mnuSaveImageAs, "mnuSaveImageAs");
            this.mnuSaveImageAs.HintText = "Ctrl+Shift+S";
            this.mnuSaveImageAs.Name = "mnuSaveImageAs";
            this.menuShortcutManager1.SetShortcut(this.mnuSaveImageAs, System.Windows.Forms.Shortcut.CtrlShiftS);
            this.mnuSaveImageAs.Tag = "Save";
            this.mnuSaveImageAs.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem2
            // 
            resources.ApplyResources(this.radMenuSeparatorItem2, "radMenuSeparatorItem2");
            this.radMenuSeparatorItem2.MergeType = System.Windows.Forms.MenuMerge.Remove;
            this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPageSetup
            // 
            resources.ApplyResources(this.mnuPageSetup, "mnuPageSetup");
            this.mnuPageSetup.HintText = "Ctrl+Shift+U";
            this.mnuPageSetup.Name = "mnuPageSetup";
            this.menuShortcutManager1.SetShortcut(this.mnuPageSetup, System.Windows.Forms.Shortcut.CtrlShiftU);
            this.mnuPageSetup.Tag = "PrintOptions";
            this.mnuPageSetup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPrintPreview
            // 
            resources.ApplyResources(this.mnuPrintPreview, "mnuPrintPreview");
            this.mnuPrintPreview.HintText = "Ctrl+Shift+P";
            this.mnuPrintPreview.MergeType = System.Windows.Forms.MenuMerge.Replace;
            this.mnuPrintPreview.Name = "mnuPrintPreview";
            this.menuShortcutManager1.SetShortcut(this.mnuPrintPreview, System.Windows.Forms.Shortcut.CtrlShiftP);
            this.mnuPrintPreview.Tag = "PrintPreview";
            this.mnuPrintPreview.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPrint
            //
            resources.ApplyResources(this.mnuPrint, "mnuPrint");
            this.mnuPrint.HintText = "Ctrl+P";
            this.mnuPrint.MergeType = System.Windows.Forms.MenuMerge.Replace;
            this.mnuPrint.Name = "mnuPrint";
            this.menuShortcutManager1.SetShortcut(this.mnuPrint, System.Windows.Forms.Shortcut.CtrlP);
            this.mnuPrint.Tag = "Print";
            this.mnuPrint.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem3
            // 
            resources.ApplyResources(this.radMenuSeparatorItem3, "radMenuSeparatorItem3");
            this.radMenuSeparatorItem3.MergeType = System.Windows.Forms.MenuMerge.Remove;
            this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuExit
            // 
            resources.ApplyResources(this.mnuExit, "mnuExit");
            this.mnuExit.MergeType = System.Windows.Forms.MenuMerge.Replace;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Tag = "Exit";
            this.mnuExit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuEdit
            // 
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            this.mnuEdit.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuUndo,
            this.mnuRedo,
            this.radMenuSeparatorItem4,
            this.mnuCut,
            this.mnuCopy,
            this.mnuPaste,
            this.mnuDelete,
            this.radMenuSeparatorItem5,
            this.mnuMaximizeCellRegion,
            this.mnuEditVisionViewViewSelection});
            this.mnuEdit.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.ShowArrow = false;
            this.mnuEdit.Tag = "Edit";
            this.mnuEdit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuUndo
            // 
            resources.ApplyResources(this.mnuUndo, "mnuUndo");
            this.mnuUndo.HintText = "Ctrl+Z";
            this.mnuUndo.Name = "mnuUndo";
            this.menuShortcutManager1.SetShortcut(this.mnuUndo, System.Windows.Forms.Shortcut.CtrlZ);
            this.mnuUndo.Tag = "UndoRedoPoint";
            this.mnuUndo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRedo
            //
            resources.ApplyResources(this.mnuRedo, "mnuRedo");
            this.mnuRedo.HintText = "Ctrl+Y";
            this.mnuRedo.Name = "mnuRedo";
            this.menuShortcutManager1.SetShortcut(this.mnuRedo, System.Windows.Forms.Shortcut.CtrlY);
            this.mnuRedo.Tag = "UndoRedoPoint";
            this.mnuRedo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem4
            // 
            resources.ApplyResources(this.radMenuSeparatorItem4, "radMenuSeparatorItem4");
            this.radMenuSeparatorItem4.Name = "radMenuSeparatorItem4";
            this.radMenuSeparatorItem4.Tag = "UndoRedoPoint";
            this.radMenuSeparatorItem4.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCut
            // 
            resources.ApplyResources(this.mnuCut, "mnuCut");
            this.mnuCut.HintText = "Ctrl+X";
            this.mnuCut.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuCut.Name = "mnuCut";
            this.menuShortcutManager1.SetShortcut(this.mnuCut, System.Windows.Forms.Shortcut.CtrlX);
            this.mnuCut.Tag = "Cut";
            this.mnuCut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCopy
            // 
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.HintText = "Ctrl+C";
            this.mnuCopy.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuCopy.Name = "mnuCopy";
            this.menuShortcutManager1.SetShortcut(this.mnuCopy, System.Windows.Forms.Shortcut.CtrlC);
            this.mnuCopy.Tag = "Copy";
            this.mnuCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPaste
            // 
            resources.ApplyResources(this.mnuPaste, "mnuPaste");
            this.mnuPaste.HintText = "Ctrl+V";
            this.mnuPaste.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuPaste.Name = "mnuPaste";
            this.menuShortcutManager1.SetShortcut(this.mnuPaste, System.Windows.Forms.Shortcut.CtrlV);
            this.mnuPaste.Tag = "Paste";
            this.mnuPaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuDelete
            //
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            this.mnuDelete.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Tag = "Delete";
            this.mnuDelete.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem5
            // 
            resources.ApplyResources(this.radMenuSeparatorItem5, "radMenuSeparatorItem5");
            this.radMenuSeparatorItem5.Name = "radMenuSeparatorItem5";
            this.radMenuSeparatorItem5.Tag = "AfterEditingCommandsPoint";
            this.radMenuSeparatorItem5.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuMaximizeCellRegion
            // 
            resources.ApplyResources(this.mnuMaximizeCellRegion, "mnuMaximizeCellRegion");
            this.mnuMaximizeCellRegion.HintText = "Ctrl+Shift+M";
            this.mnuMaximizeCellRegion.Name = "mnuMaximizeCellRegion";
            this.menuShortcutManager1.SetShortcut(this.mnuMaximizeCellRegion, System.Windows.Forms.Shortcut.CtrlShiftM);
            this.mnuMaximizeCellRegion.Tag = "AfterEditingCommandsPoint";
            this.mnuMaximizeCellRegion.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuEditVisionViewViewSelection
            // 
            resources.ApplyResources(this.mnuEditVisionViewViewSelection, "mnuEditVisionViewViewSelection");
            this.mnuEditVisionViewViewSelection.Name = "mnuEditVisionViewViewSelection";
            this.mnuEditVisionViewViewSelection.Tag = "AfterEditingCommandsPoint";
            this.mnuEditVisionViewViewSelection.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuView
            // 
            resources.ApplyResources(this.mnuView, "mnuView");
            this.mnuView.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuToolBars,
            this.radMenuSeparatorItem6,
            this.mnuShowSelectedToolGraphicsOnly,
            this.mnuShowImmediateFeedback,
            this.mnuTextScaleMode,
            this.radMenuSeparatorItem7,
            this.mnuViewFilmstrip,
            this.mnuViewFocusMetric,
            this.radMenuSeparatorItem8,
            this.mnuAppSteps,
            this.radMenuSeparatorItem9,
            this.mnuSpreadsheet});
            this.mnuView.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuView.Name = "mnuView";
            this.mnuView.ShowArrow = false;
            this.mnuView.Tag = "View";
            this.mnuView.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuToolBars
            // 
            resources.ApplyResources(this.mnuToolBars, "mnuToolBars");
            this.mnuToolBars.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEasyBuilderToolBar});
            this.mnuToolBars.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuToolBars.Name = "mnuToolBars";
            this.mnuToolBars.Tag = "Toolbars";
            this.mnuToolBars.Visibility = Telerik.WinControls.ElementVisibility.Visible;

            // 
            // mnuEasyBuilderToolBar
            // 
            resources.ApplyResources(this.mnuEasyBuilderToolBar, "mnuEasyBuilderToolBar");
            this.mnuEasyBuilderToolBar.Name = "mnuEasyBuilderToolBar";
            this.mnuEasyBuilderToolBar.Tag = "ViewToolbars";
            this.mnuEasyBuilderToolBar.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem6
            // 
            resources.ApplyResources(this.radMenuSeparatorItem6, "radMenuSeparatorItem6");
            this.radMenuSeparatorItem6.Name = "radMenuSeparatorItem6";
            this.radMenuSeparatorItem6.Tag = "ViewCommandsPoint";
            this.radMenuSeparatorItem6.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuShowSelectedToolGraphicsOnly
            // 
            resources.ApplyResources(this.mnuShowSelectedToolGraphicsOnly, "mnuShowSelectedToolGraphicsOnly");
            this.mnuShowSelectedToolGraphicsOnly.Name = "mnuShowSelectedToolGraphicsOnly";
            this.mnuShowSelectedToolGraphicsOnly.Tag = "ViewCommandsPoint";
            this.mnuShowSelectedToolGraphicsOnly.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuShowImmediateFeedback
            // 
            resources.ApplyResources(this.mnuShowImmediateFeedback, "mnuShowImmediateFeedback");
            this.mnuShowImmediateFeedback.Name = "mnuShowImmediateFeedback";
            this.mnuShowImmediateFeedback.Tag = "ViewCommandsPoint";
            this.mnuShowImmediateFeedback.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuTextScaleMode
            // 
            resources.ApplyResources(this.mnuTextScaleMode, "mnuTextScaleMode");
            this.mnuTextScaleMode.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuTextScaleModeScale,
            this.mnuTextScaleModeShrink,
            this.mnuTextScaleModeFixed});
            this.mnuTextScaleMode.Name = "mnuTextScaleMode";
            this.mnuTextScaleMode.Tag = "ViewCommandsPoint";
            this.mnuTextScaleMode.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuTextScaleMode.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.mnuTextScaleMode_DropDownOpening);
            // 
            // mnuTextScaleModeScale
            // 
            resources.ApplyResources(this.mnuTextScaleModeScale, "mnuTextScaleModeScale");
            this.mnuTextScaleModeScale.Name = "mnuTextScaleModeScale";
            this.mnuTextScaleModeScale.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuTextScaleModeScale.Click += new System.EventHandler(this.mnuTextScaleModeScale_Activate);
            // 
            // mnuTextScaleModeShrink
            // 
            resources.ApplyResources(this.mnuTextScaleModeShrink, "mnuTextScaleModeShrink");
            this.mnuTextScaleModeShrink.Name = "mnuTextScaleModeShrink";
            this.mnuTextScaleModeShrink.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuTextScaleModeShrink.Click += new System.EventHandler(this.mnuTextScaleModeShrink_Activate);
            // 
            // mnuTextScaleModeFixed
            //
            resources.ApplyResources(this.mnuTextScaleModeFixed, "mnuTextScaleModeFixed");
            this.mnuTextScaleModeFixed.Name = "mnuTextScaleModeFixed";
            this.mnuTextScaleModeFixed.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuTextScaleModeFixed.Click += new System.EventHandler(this.mnuTextScaleModeFixed_Activate);
            // 
            // radMenuSeparatorItem7
            // 
            resources.ApplyResources(this.radMenuSeparatorItem7, "radMenuSeparatorItem7");
            this.radMenuSeparatorItem7.Name = "radMenuSeparatorItem7";
            this.radMenuSeparatorItem7.Tag = "ViewCommandsPoint";
            this.radMenuSeparatorItem7.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewFilmstrip
            // 
            resources.ApplyResources(this.mnuViewFilmstrip, "mnuViewFilmstrip");
            this.mnuViewFilmstrip.Name = "mnuViewFilmstrip";
            this.mnuViewFilmstrip.Tag = "ViewCommandsPoint";
            this.mnuViewFilmstrip.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuViewFocusMetric
            //
            resources.ApplyResources(this.mnuViewFocusMetric, "mnuViewFocusMetric");
            this.mnuViewFocusMetric.Name = "mnuViewFocusMetric";
            this.mnuViewFocusMetric.Tag = "ViewCommandsPoint";
            this.mnuViewFocusMetric.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem8
            // 
            resources.ApplyResources(this.radMenuSeparatorItem8, "radMenuSeparatorItem8");
            this.radMenuSeparatorItem8.Name = "radMenuSeparatorItem8";
            this.radMenuSeparatorItem8.Tag = "ViewCommandsPoint";
            this.radMenuSeparatorItem8.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuAppSteps
            // 
            resources.ApplyResources(this.mnuAppSteps, "mnuAppSteps");
            this.mnuAppSteps.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuGetStarted,
            this.mnuSetUpImage,
            this.radMenuSeparatorItem10,
            this.mnuFindMyPart,
            this.mnuInspectMyPart,
            this.radMenuSeparatorItem11,
            this.mnuSetUpDiscreteIO,
            this.mnuSetUpCommunication,
            this.radMenuSeparatorItem12,
            this.mnuDisplayAndRecord,
            this.mnuSaveMyJob,
            this.mnuRunMyJob});
            this.mnuAppSteps.Name = "mnuAppSteps";
            this.mnuAppSteps.Tag = "ViewCommandsPoint";
            this.mnuAppSteps.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuGetStarted
            // 
            resources.ApplyResources(this.mnuGetStarted, "mnuGetStarted");
            this.mnuGetStarted.Name = "mnuGetStarted";
            this.mnuGetStarted.Tag = "GetStarted";
            this.mnuGetStarted.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSetUpImage
            // 
            resources.ApplyResources(this.mnuSetUpImage, "mnuSetUpImage");
            this.mnuSetUpImage.Name = "mnuSetUpImage";
            this.mnuSetUpImage.Tag = "SetUpImage";
            this.mnuSetUpImage.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem10
            //
            resources.ApplyResources(this.radMenuSeparatorItem10, "radMenuSeparatorItem10");
            this.radMenuSeparatorItem10.Name = "radMenuSeparatorItem10";
            this.radMenuSeparatorItem10.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuFindMyPart
            // 
            resources.ApplyResources(this.mnuFindMyPart, "mnuFindMyPart");
            this.mnuFindMyPart.Name = "mnuFindMyPart";
            this.mnuFindMyPart.Tag = "FindMyPart";
            this.mnuFindMyPart.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuInspectMyPart
            // 
            resources.ApplyResources(this.mnuInspectMyPart, "mnuInspectMyPart");
            this.mnuInspectMyPart.Name = "mnuInspectMyPart";
            this.mnuInspectMyPart.Tag = "InspectMyPart";
            this.mnuInspectMyPart.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem11
            // 
            resources.ApplyResources(this.radMenuSeparatorItem11, "radMenuSeparatorItem11");
            this.radMenuSeparatorItem11.Name = "radMenuSeparatorItem11";
            this.radMenuSeparatorItem11.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSetUpDiscreteIO
            // 
            resources.ApplyResources(this.mnuSetUpDiscreteIO, "mnuSetUpDiscreteIO");
            this.mnuSetUpDiscreteIO.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.InputsOutputs16;
            this.mnuSetUpDiscreteIO.Name = "mnuSetUpDiscreteIO";
            this.mnuSetUpDiscreteIO.Tag = "SetUpDiscreteIO";
            this.mnuSetUpDiscreteIO.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSetUpCommunication
            // 
            resources.ApplyResources(this.mnuSetUpCommunication, "mnuSetUpCommunication");
            this.mnuSetUpCommunication.Name = "mnuSetUpCommunication";
            this.mnuSetUpCommunication.Tag = "SetUpCommunication";
            this.mnuSetUpCommunication.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem12
            // 
            resources.ApplyResources(this.radMenuSeparatorItem12, "radMenuSeparatorItem12");
            this.radMenuSeparatorItem12.Name = "radMenuSeparatorItem12";
            this.radMenuSeparatorItem12.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuDisplayAndRecord
            // 
            resources.ApplyResources(this.mnuDisplayAndRecord, "mnuDisplayAndRecord");
            this.mnuDisplayAndRecord.Name = "mnuDisplayAndRecord";
            this.mnuDisplayAndRecord.Tag = "DisplayAndRecord";
            this.mnuDisplayAndRecord.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSaveMyJob
            // 
            resources.ApplyResources(this.mnuSaveMyJob, "mnuSaveMyJob");
            this.mnuSaveMyJob.Name = "mnuSaveMyJob";
            this.mnuSaveMyJob.Tag = "SaveMyJob";
            this.mnuSaveMyJob.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRunMyJob
            // 
            resources.ApplyResources(this.mnuRunMyJob, "mnuRunMyJob");
            this.mnuRunMyJob.Name = "mnuRunMyJob";
            this.mnuRunMyJob.Tag = "RunMyJob";
            this.mnuRunMyJob.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem9
            // 
            resources.ApplyResources(this.radMenuSeparatorItem9, "radMenuSeparatorItem9");
            this.radMenuSeparatorItem9.Name = "radMenuSeparatorItem9";
            this.radMenuSeparatorItem9.Tag = "ViewCommandsPoint";
            this.radMenuSeparatorItem9.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSpreadsheet
            // 
            resources.ApplyResources(this.mnuSpreadsheet, "mnuSpreadsheet");
            this.mnuSpreadsheet.HintText = "Ctrl+Shift+V";
            this.mnuSpreadsheet.Name = "mnuSpreadsheet";
            this.menuShortcutManager1.SetShortcut(this.mnuSpreadsheet, System.Windows.Forms.Shortcut.CtrlShiftV);
            this.mnuSpreadsheet.Tag = "ViewCommandsPoint";
            this.mnuSpreadsheet.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuImage
            // 
            resources.ApplyResources(this.mnuImage, "mnuImage");
            this.mnuImage.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuManualAcquire,
            this.mnuRepeatingTrigger,
            this.mnuLiveAcquire,
            this.radMenuSeparatorItem13,
            this.mnuRecord,
            this.mnuPlayback,
            this.mnuRecordPlaybackOptions,
            this.radMenuSeparatorItem14,
            this.mnuZoom,
            this.mnuImageOrientation,
            this.mnuShowImageSaturation});
            this.mnuImage.Name = "mnuImage";
            this.mnuImage.ShowArrow = false;
            this.mnuImage.Tag = "ViewMenusPoint";
            this.mnuImage.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuManualAcquire
            // 
            resources.ApplyResources(this.mnuManualAcquire, "mnuManualAcquire");
            this.mnuManualAcquire.Name = "mnuManualAcquire";
            this.mnuManualAcquire.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRepeatingTrigger
            // 
            resources.ApplyResources(this.mnuRepeatingTrigger, "mnuRepeatingTrigger");
            this.mnuRepeatingTrigger.Name = "mnuRepeatingTrigger";
            this.mnuRepeatingTrigger.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuLiveAcquire
            // 
            resources.ApplyResources(this.mnuLiveAcquire, "mnuLiveAcquire");
            this.mnuLiveAcquire.Name = "mnuLiveAcquire";
            this.mnuLiveAcquire.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem13
            // 
            resources.ApplyResources(this.radMenuSeparatorItem13, "radMenuSeparatorItem13");
            this.radMenuSeparatorItem13.Name = "radMenuSeparatorItem13";
            this.radMenuSeparatorItem13.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRecord
            // 
            resources.ApplyResources(this.mnuRecord, "mnuRecord");
            this.mnuRecord.Name = "mnuRecord";
            this.mnuRecord.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPlayback
            // 
            resources.ApplyResources(this.mnuPlayback, "mnuPlayback");
            this.mnuPlayback.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuPlayFirst,
            this.mnuPlayPrevious,
            this.mnuPlay,
            this.mnuPlayNext,
            this.mnuPlayLast});
            this.mnuPlayback.Name = "mnuPlayback";
            this.mnuPlayback.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPlayFirst
            //
            resources.ApplyResources(this.mnuPlayFirst, "mnuPlayFirst");
            this.mnuPlayFirst.Name = "mnuPlayFirst";
            this.mnuPlayFirst.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPlayPrevious
            //
            resources.ApplyResources(this.mnuPlayPrevious, "mnuPlayPrevious");
            this.mnuPlayPrevious.Name = "mnuPlayPrevious";
            this.mnuPlayPrevious.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPlay
            //
            resources.ApplyResources(this.mnuPlay, "mnuPlay");
            this.mnuPlay.Name = "mnuPlay";
            this.mnuPlay.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPlayNext
            // 
            resources.ApplyResources(this.mnuPlayNext, "mnuPlayNext");
            this.mnuPlayNext.Name = "mnuPlayNext";
            this.mnuPlayNext.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPlayLast
            // 
            resources.ApplyResources(this.mnuPlayLast, "mnuPlayLast");
            this.mnuPlayLast.Name = "mnuPlayLast";
            this.mnuPlayLast.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRecordPlaybackOptions
            // 
            resources.ApplyResources(this.mnuRecordPlaybackOptions, "mnuRecordPlaybackOptions");
            this.mnuRecordPlaybackOptions.Name = "mnuRecordPlaybackOptions";
            this.mnuRecordPlaybackOptions.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem14
            // 
            resources.ApplyResources(this.radMenuSeparatorItem14, "radMenuSeparatorItem14");
            this.radMenuSeparatorItem14.Name = "radMenuSeparatorItem14";
            this.radMenuSeparatorItem14.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuZoom
            // 
            resources.ApplyResources(this.mnuZoom, "mnuZoom");
            this.mnuZoom.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuZoomIn,
            this.mnuZoomOut,
            this.mnuZoom1To1,
            this.mnuZoomMax,
            this.radMenuSeparatorItem15,
            this.mnuZoomToFill,
            this.mnuZoomToFit});
            this.mnuZoom.Name = "mnuZoom";
            this.mnuZoom.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuZoomIn
            // 
            resources.ApplyResources(this.mnuZoomIn, "mnuZoomIn");
            this.mnuZoomIn.Name = "mnuZoomIn";
            this.mnuZoomIn.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuZoomOut
            // 
            resources.ApplyResources(this.mnuZoomOut, "mnuZoomOut");
            this.mnuZoomOut.Name = "mnuZoomOut";
            this.mnuZoomOut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuZoom1To1
            // 
            resources.ApplyResources(this.mnuZoom1To1, "mnuZoom1To1");
            this.mnuZoom1To1.Name = "mnuZoom1To1";
            this.mnuZoom1To1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuZoomMax
            // 
            resources.ApplyResources(this.mnuZoomMax, "mnuZoomMax");
            this.mnuZoomMax.Name = "mnuZoomMax";
            this.mnuZoomMax.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem15
            //
            resources.ApplyResources(this.radMenuSeparatorItem15, "radMenuSeparatorItem15");
            this.radMenuSeparatorItem15.Name = "radMenuSeparatorItem15";
            this.radMenuSeparatorItem15.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuZoomToFill
            // 
            resources.ApplyResources(this.mnuZoomToFill, "mnuZoomToFill");
            this.mnuZoomToFill.Name = "mnuZoomToFill";
            this.mnuZoomToFill.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuZoomToFit
            // 
            resources.ApplyResources(this.mnuZoomToFit, "mnuZoomToFit");
            this.mnuZoomToFit.Name = "mnuZoomToFit";
            this.mnuZoomToFit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuImageOrientation
            // 
            resources.ApplyResources(this.mnuImageOrientation, "mnuImageOrientation");
            this.mnuImageOrientation.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuImageNormal,
            this.mnuImageRotateClockwise90,
            this.mnuImageRotate180,
            this.mnuImageRotateCounterclockwise90});
            this.mnuImageOrientation.Name = "mnuImageOrientation";
            this.mnuImageOrientation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuImageOrientation.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.mnuImageOrientation_DropDownOpening);
            // 
            // mnuImageNormal
            // 
            resources.ApplyResources(this.mnuImageNormal, "mnuImageNormal");
            this.mnuImageNormal.Name = "mnuImageNormal";
            this.mnuImageNormal.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuImageNormal.Click += new System.EventHandler(this.mnuImageNormal_Activate);
            // 
            // mnuImageRotateClockwise90
            // 
            resources.ApplyResources(this.mnuImageRotateClockwise90, "mnuImageRotateClockwise90");
            this.mnuImageRotateClockwise90.Name = "mnuImageRotateClockwise90";
            this.mnuImageRotateClockwise90.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuImageRotateClockwise90.Click += new System.EventHandler(this.mnuImageRotateClockwise90_Activate);
            // 
            // mnuImageRotate180
            // 
            resources.ApplyResources(this.mnuImageRotate180, "mnuImageRotate180");
            this.mnuImageRotate180.Name = "mnuImageRotate180";
            this.mnuImageRotate180.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuImageRotate180.Click += new System.EventHandler(this.mnuImageRotate180_Activate);
            // 
            // mnuImageRotateCounterclockwise90
            // 
            resources.ApplyResources(this.mnuImageRotateCounterclockwise90, "mnuImageRotateCounterclockwise90");
            this.mnuImageRotateCounterclockwise90.Name = "mnuImageRotateCounterclockwise90";
            this.mnuImageRotateCounterclockwise90.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuImageRotateCounterclockwise90.Click += new System.EventHandler(this.mnuImageRotateCounterclockwise90_Activate);
            // 
            // mnuShowImageSaturation
            // 
            resources.ApplyResources(this.mnuShowImageSaturation, "mnuShowImageSaturation");
            this.mnuShowImageSaturation.HintText = "Ctrl+Shift+B";
            this.mnuShowImageSaturation.Name = "mnuShowImageSaturation";
            this.menuShortcutManager1.SetShortcut(this.mnuShowImageSaturation, System.Windows.Forms.Shortcut.CtrlShiftB);
            this.mnuShowImageSaturation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSensor
            // 
            resources.ApplyResources(this.mnuSensor, "mnuSensor");
            this.mnuSensor.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuOnlineMode,
            this.radMenuSeparatorItem16,
            this.mnuNetworkSettings,
            this.mnuDateTimeSettings,
            this.mnuHostTable,
            this.radMenuSeparatorItem17,
            this.mnuFtpSettings,
            this.mnuJobServer,
            this.mnuLightSettings,
            this.mnuAuditMessageSettings,
            this.mnuLineScanSettings,
            this.mnuStartupSettings,
            this.mnuUserAccessSettings,
            this.mnuEditCustomPrivileges,
            this.mnuSeparatorFenvavel,
            this.mnuUpdateToolPermissions,
            this.radMenuSeparatorItem19,
            this.mnuGuiConnections,
            this.mnuImageSettings,
            this.mnuImageBuffers,
            this.radMenuSeparatorItem20,
            this.mnuValidation,
            this.mnuJobSizeSettings,
            this.radMenuSeparatorItem21,
            this.mnuSalesModel,
            this.mnuLicensing,
            this.radMenuSeparatorItem22,
            this.mnuResetSensor});
            this.mnuSensor.Name = "mnuSensor";
            this.mnuSensor.ShowArrow = false;
            this.mnuSensor.Tag = "ViewMenusPoint";
            this.mnuSensor.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuOnlineMode
            // 
            resources.ApplyResources(this.mnuOnlineMode, "mnuOnlineMode");
            this.mnuOnlineMode.HintText = "Ctrl+F8";
            this.mnuOnlineMode.Name = "mnuOnlineMode";
            this.menuShortcutManager1.SetShortcut(this.mnuOnlineMode, System.Windows.Forms.Shortcut.CtrlF8);
            this.mnuOnlineMode.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem16
            // 
            resources.ApplyResources(this.radMenuSeparatorItem16, "radMenuSeparatorItem16");
            this.radMenuSeparatorItem16.Name = "radMenuSeparatorItem16";
            this.radMenuSeparatorItem16.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuNetworkSettings
            // 
            resources.ApplyResources(this.mnuNetworkSettings, "mnuNetworkSettings");
            this.mnuNetworkSettings.Name = "mnuNetworkSettings";
            this.mnuNetworkSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuDateTimeSettings
            // 
            resources.ApplyResources(this.mnuDateTimeSettings, "mnuDateTimeSettings");
            this.mnuDateTimeSettings.Name = "mnuDateTimeSettings";
            this.mnuDateTimeSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuHostTable
            // 
            resources.ApplyResources(this.mnuHostTable, "mnuHostTable");
            this.mnuHostTable.Name = "mnuHostTable";
            this.mnuHostTable.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem17
            //
            resources.ApplyResources(this.radMenuSeparatorItem17, "radMenuSeparatorItem17");
            this.radMenuSeparatorItem17.Name = "radMenuSeparatorItem17";
            this.radMenuSeparatorItem17.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuFtpSettings
            // 
            resources.ApplyResources(this.mnuFtpSettings, "mnuFtpSettings");
            this.mnuFtpSettings.Name = "mnuFtpSettings";
            this.mnuFtpSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuJobServer
            // 
            resources.ApplyResources(this.mnuJobServer, "mnuJobServer");
            this.mnuJobServer.Name = "mnuJobServer";
            this.mnuJobServer.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuLightSettings
            // 
            resources.ApplyResources(this.mnuLightSettings, "mnuLightSettings");
            this.mnuLightSettings.Name = "mnuLightSettings";
            this.mnuLightSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuAuditMessageSettings
            // 
            resources.ApplyResources(this.mnuAuditMessageSettings, "mnuAuditMessageSettings");
            this.mnuAuditMessageSettings.Name = "mnuAuditMessageSettings";
            this.mnuAuditMessageSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuLineScanSettings
            // 
            resources.ApplyResources(this.mnuLineScanSettings, "mnuLineScanSettings");
            this.mnuLineScanSettings.Name = "mnuLineScanSettings";
            this.mnuLineScanSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuStartupSettings
            // 
            resources.ApplyResources(this.mnuStartupSettings, "mnuStartupSettings");
            this.mnuStartupSettings.Name = "mnuStartupSettings";
            this.mnuStartupSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuUserAccessSettings
            // 
            resources.ApplyResources(this.mnuUserAccessSettings, "mnuUserAccessSettings");
            this.mnuUserAccessSettings.Name = "mnuUserAccessSettings";
            this.mnuUserAccessSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuEditCustomPrivileges
            // 
            resources.ApplyResources(this.mnuEditCustomPrivileges, "mnuEditCustomPrivileges");
            this.mnuEditCustomPrivileges.Name = "mnuEditCustomPrivileges";
            this.mnuEditCustomPrivileges.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuSeparatorFenvavel
            // 
            this.mnuSeparatorFenvavel.Name = "mnuSeparatorFenvavel";
            this.mnuSeparatorFenvavel.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuUpdateToolPermissions
            // 
            resources.ApplyResources(this.mnuUpdateToolPermissions, "mnuUpdateToolPermissions");
            this.mnuUpdateToolPermissions.Name = "mnuUpdateToolPermissions";
            this.mnuUpdateToolPermissions.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem19
            // 
            resources.ApplyResources(this.radMenuSeparatorItem19, "radMenuSeparatorItem19");
            this.radMenuSeparatorItem19.Name = "radMenuSeparatorItem19";
            this.radMenuSeparatorItem19.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuGuiConnections
            // 
            resources.ApplyResources(this.mnuGuiConnections, "mnuGuiConnections");
            this.mnuGuiConnections.Name = "mnuGuiConnections";
            this.mnuGuiConnections.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuImageSettings
            // 
            resources.ApplyResources(this.mnuImageSettings, "mnuImageSettings");
            this.mnuImageSettings.Name = "mnuImageSettings";
            this.mnuImageSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuImageBuffers
            // 
            resources.ApplyResources(this.mnuImageBuffers, "mnuImageBuffers");
            this.mnuImageBuffers.Name = "mnuImageBuffers";
            this.mnuImageBuffers.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem20
            // 
            resources.ApplyResources(this.radMenuSeparatorItem20, "radMenuSeparatorItem20");
            this.radMenuSeparatorItem20.Name = "radMenuSeparatorItem20";
            this.radMenuSeparatorItem20.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuValidation
            // 
            resources.ApplyResources(this.mnuValidation, "mnuValidation");
            this.mnuValidation.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuNewValidation,
            this.radMenuSeparatorItem23,
            this.mnuConfigureValidation,
            this.mnuRunValidation,
            this.mnuBatchRun,
            this.radMenuSeparatorItem24,
            this.mnuRepair,
            this.radMenuSeparatorItem25,
            this.mnuImportValidation,
            this.mnuExportValidation});
            this.mnuValidation.Name = "mnuValidation";
            this.mnuValidation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuNewValidation
            // 
            resources.ApplyResources(this.mnuNewValidation, "mnuNewValidation");
            this.mnuNewValidation.Name = "mnuNewValidation";
            this.mnuNewValidation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem23
            // 
            resources.ApplyResources(this.radMenuSeparatorItem23, "radMenuSeparatorItem23");
            this.radMenuSeparatorItem23.Name = "radMenuSeparatorItem23";
            this.radMenuSeparatorItem23.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuConfigureValidation
            // 
            resources.ApplyResources(this.mnuConfigureValidation, "mnuConfigureValidation");
            this.mnuConfigureValidation.Name = "mnuConfigureValidation";
            this.mnuConfigureValidation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRunValidation
            // 
            resources.ApplyResources(this.mnuRunValidation, "mnuRunValidation");
            this.mnuRunValidation.Name = "mnuRunValidation";
            this.mnuRunValidation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuBatchRun
            // 
            resources.ApplyResources(this.mnuBatchRun, "mnuBatchRun");
            this.mnuBatchRun.Name = "mnuBatchRun";
            this.mnuBatchRun.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem24
            // 
            resources.ApplyResources(this.radMenuSeparatorItem24, "radMenuSeparatorItem24");
            this.radMenuSeparatorItem24.Name = "radMenuSeparatorItem24";
            this.radMenuSeparatorItem24.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRepair
            // 
            resources.ApplyResources(this.mnuRepair, "mnuRepair");
            this.mnuRepair.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuRepairValue,
            this.mnuRepairTest});
            this.mnuRepair.Name = "mnuRepair";
            this.mnuRepair.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRepairValue
            // 
            resources.ApplyResources(this.mnuRepairValue, "mnuRepairValue");
            this.mnuRepairValue.Name = "mnuRepairValue";
            this.mnuRepairValue.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRepairTest
            // 
            resources.ApplyResources(this.mnuRepairTest, "mnuRepairTest");
            this.mnuRepairTest.Name = "mnuRepairTest";
            this.mnuRepairTest.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem25
            // 
            resources.ApplyResources(this.radMenuSeparatorItem25, "radMenuSeparatorItem25");
            this.radMenuSeparatorItem25.Name = "radMenuSeparatorItem25";
            this.radMenuSeparatorItem25.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuImportValidation
            // 
            resources.ApplyResources(this.mnuImportValidation, "mnuImportValidation");
            this.mnuImportValidation.Name = "mnuImportValidation";
            this.mnuImportValidation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuExportValidation
            // 
            resources.ApplyResources(this.mnuExportValidation, "mnuExportValidation");
            this.mnuExportValidation.Name = "mnuExportValidation";
            this.mnuExportValidation.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuJobSizeSettings
            // 
            resources.ApplyResources(this.mnuJobSizeSettings, "mnuJobSizeSettings");
            this.mnuJobSizeSettings.Name = "mnuJobSizeSettings";
            this.mnuJobSizeSettings.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem21
            // 
            resources.ApplyResources(this.radMenuSeparatorItem21, "radMenuSeparatorItem21");
            this.radMenuSeparatorItem21.Name = "radMenuSeparatorItem21";
            this.radMenuSeparatorItem21.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuLicensing
            // 
            resources.ApplyResources(this.mnuLicensing, "mnuLicensing");
            this.mnuLicensing.Name = "mnuLicensing";
            this.mnuLicensing.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem22
            // 
            resources.ApplyResources(this.radMenuSeparatorItem22, "radMenuSeparatorItem22");
            this.radMenuSeparatorItem22.Name = "radMenuSeparatorItem22";
            this.radMenuSeparatorItem22.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuResetSensor
            // 
            resources.ApplyResources(this.mnuResetSensor, "mnuResetSensor");
            this.mnuResetSensor.Name = "mnuResetSensor";
            this.mnuResetSensor.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuHelp
            //
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            this.mnuHelp.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuSeparatorItem26,
            this.mnuEasyBuilderHelp,
            this.radMenuSeparatorItem27});
            this.mnuHelp.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.ShowArrow = false;
            this.mnuHelp.Tag = "Help";
            this.mnuHelp.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem26
            // 
            this.radMenuSeparatorItem26.Name = "radMenuSeparatorItem26";
            this.radMenuSeparatorItem26.Tag = "ViewHelpInsertionPoint";
            this.radMenuSeparatorItem26.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuEasyBuilderHelp
            //
            resources.ApplyResources(this.mnuEasyBuilderHelp, "mnuEasyBuilderHelp");
            this.mnuEasyBuilderHelp.Name = "mnuEasyBuilderHelp";
            this.mnuEasyBuilderHelp.Tag = "ViewHelpInsertionPoint";
            this.mnuEasyBuilderHelp.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem27
            //
            this.radMenuSeparatorItem27.Name = "radMenuSeparatorItem27";
            this.radMenuSeparatorItem27.Tag = "ViewHelpInsertionPoint";
            this.radMenuSeparatorItem27.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mainMenuBar
            // 
            this.mainMenuBar.AllowMerge = false;
            this.mImageSource.SetImageSource(this.mainMenuBar, Cognex.Explorer.ImageListType.TextMenuImagesList);
            this.mainMenuBar.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuImage,
            this.mnuSensor,
            this.mnuHelp});
            resources.ApplyResources(this.mainMenuBar, "mainMenuBar");
            this.mainMenuBar.Name = "mainMenuBar";
             
             
            // 
            // mnuSalesModel
            // 
            resources.ApplyResources(this.mnuSalesModel, "mnuSalesModel");
            this.mnuSalesModel.Name = "mnuSalesModel";
            this.mnuSalesModel.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // EasyBuilderViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainCommandBar);            
            this.Controls.Add(this.mainMenuBar);
 
            this.Name = "EasyBuilderViewForm";
            this.RootElement.ApplyShapeToControl = true;
            this.Load += new System.EventHandler(this.Form1_Load);

            ((System.ComponentModel.ISupportInitialize)(this.mainCommandBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

            this.ResumeLayout(false);
            this.PerformLayout();
        }
                
    }
}
