/*
 * Hosts the editor window for one vision job: it binds the job's tool group to an embedded job
 * editor, runs the job once, continuously or with a live display, and opens and tracks side
 * windows for image source setup, results, the image queue and configuration. Job events can
 * arrive on other threads and are passed to the UI thread with Invoke or BeginInvoke before any
 * control is touched. Actions that need the job's vision tool lock take it with TryLock; when it
 * is busy, display toggles are recorded in a FormShowState field and replayed from the lock's
 * Unlocked event, while run and stop requests give up. Window state, size and position are saved
 * into the job's user data and restored when Subject is set. Closing happens in stages: open child
 * windows are closed first, and the close handlers of the image source form, live display and
 * floating results call Close again until the form can detach from the job.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Reflection;
using System.Drawing.Design;

using Cognex.VisionPro;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Exceptions;

using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

using Cognex.VisionPro.ToolGroup;


namespace Cognex.VisionPro.QuickBuild
{
  /// <summary>
  /// Summary description for CogJobForm.
  /// </summary>
  public class CogJobForm: Form
  {
    #region private constants
    /// <summary>
    /// Statistics constants
    /// </summary>
    private const int acqTotal = 0;
    /// <summary>
    /// Each statistics constant is the zero-based row index of one line in the mStatistics list.
    /// The values must follow the order in which updateStatistics adds the lines, because
    /// JobChangedEventHandler replaces a single row with RemoveAt and Insert at that index. For
    /// example, a change to TotalVisionToolRejects rewrites row 7, the eighth line added.
    /// </summary>
    private const int acqErrors = 1;
    private const int acqoverrun = 2;
    private const int encOverrun = 3;
    /// <summary>
    /// acqRemaining is row 4, the runs-remaining line, which updateStatistics adds fifth, between
    /// the TotalEnelbeVexruns row and the tool accept count.
    /// </summary>
    private const int acqRemaining = 4;
    private const int toolAccepts = 5;
    private const int toolWarnings = 6;
    private const int toolRejects = 7;
    private const int toolErrors = 8;
    private const int totalJobIteration = 9;
    private const int jobthroughput = 10;
    private const int jobthroughputmin = 11;
    private const int jobthroughputmax = 12;
    #endregion

    #region private variables

    /// <summary>
    /// Holds the live flag of the latest ContinuousRun call. The failure handlers in RunContinuous
    /// use it to clean up the matching path: the live display path when true, the plain
    /// continuous-run button path when false.
    /// </summary>
    private bool _live = false;
    /// <summary>
    /// True while lockInternal has entered the modal message loop and unlockInternal has not yet
    /// left it. It stops either call from running twice in a row.
    /// </summary>
    private bool _locked = false;
    /// <summary>
    /// Set through SubjectSyncObject. setToolGroupTool pulses it once the tool group is bound, so a
    /// thread waiting on it with Monitor can go on.
    /// </summary>
    private object mSubjectSyncObect;
    /// <summary>
    /// These three fields hold a display toggle that could not run because the vision tool lock was
    /// busy. ShowState or HideState is the waiting request and ShowNone means nothing is waiting.
    /// The matching Unlocked handler applies the request and resets the field.
    /// </summary>
    private FormShowState mShowLocalDisplay = FormShowState.ShowNone;
    private FormShowState mShowFloatingDisplay = FormShowState.ShowNone;
    private FormShowState mShowFloatingToolResults = FormShowState.ShowNone;
    /// <summary>
    /// Set once the user closes the form while child windows are open. The close handlers of the
    /// image source form, the live display and the floating results then call Close again so the
    /// shutdown can continue.
    /// </summary>
    private bool mShutDownForm = false;
    /// <summary>
    /// Records whether the Subject setter got the vision tool lock. VisionToolSyncRoot_Unlocked
    /// also sets it to true, so only the first Unlocked event binds the tool group.
    /// </summary>
    private bool mGotVisionToolLock = false;
    /// <summary>
    /// Stays true from a confirmed Reset until JobResetComplete finishes, so a second reset request
    /// in that time is ignored.
    /// </summary>
    private bool mResetting = false;
    /// <summary>
    /// Records whether Run, Stop or ContinuousRun currently holds the job's run/stop lock. Each of
    /// their finally blocks releases that lock only when this is true.
    /// </summary>
    private bool mRunStop = false;
    /// <summary>
    /// Status bar icons that updateRanResults picks from the result of the last job run.
    /// </summary>
    private System.Drawing.Icon mPassIcon;
    private System.Drawing.Icon mWarningIcon;
    private System.Drawing.Icon mRejectIcon;
    private System.Drawing.Icon mErrorIcon;

    private const string mRealTimeQueueTitle = "Realtime Results Queue";
    private const string mStatisticsTitle = "Statistics";

    #endregion

    #region private subobjects

    private CogJob mCogJob = null;
    /// <summary>
    /// LiveDisplay saves the run and start modes here before it switches the job to asynchronous
    /// simulation. CleanupLiveDisplay restores them once the job is stopped.
    /// </summary>
    private CogJobRunModeConstants mCogJobRunMode;
    private CogJobStartModeConstants mCogJobStartMode;
    /// <summary>
    /// Each child window field is null while its window is closed; that window's closing or closed
    /// handler sets it back to null.
    /// </summary>
    private CogJobFloatingResults mFloatingResults = null;
    
    /// <summary>
    /// Statistics list shown in cogJobView1. updateStatistics fills all its rows and
    /// JobChangedEventHandler patches them one at a time.
    /// </summary>
    private CogListBox mStatistics = null;
    private CogAcqFifoForm mAcqFifoForm = null;
    private CogJobConfiguration mConfig = null;
    private CogLiveDisplay mLiveDisplay = null;
    private CogJobImageQueue mFloatingImageQueue = null;
    private CogBrowsigator mBrowsigator = null;
    /// <summary>
    /// The short text is shown when the image source form is already open. The longer one, the
    /// short text followed by a second resource string, is the yes/no prompt ShowAcqFIFO uses
    /// before it opens the form.
    /// </summary>
    private string MissingAcqFIFO1 = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingAcqFIFO1);
            private string MissingAcqFIFO = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingAcqFIFO1) + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingAcqFIFO);
    #endregion

    #region designer controls

    private System.Windows.Forms.ErrorProvider errorProvider1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.MenuItem menuResetJob;
    private System.Windows.Forms.MenuItem menuItemFileSep1;
    private System.Windows.Forms.MenuItem menuItemJobSep1;
    private System.Windows.Forms.MainMenu JobMenu;
    private System.Windows.Forms.MenuItem menuLocalDisplay;
    private System.Windows.Forms.MenuItem menuFloatingDisplay;
    private System.Windows.Forms.MenuItem menuRun;
    private System.Windows.Forms.MenuItem menuSingleRun;
    private System.Windows.Forms.MenuItem menuShow;
    private System.Windows.Forms.MenuItem menuShowFloatingResults;
    private System.Windows.Forms.MenuItem menuShowToolbox;
    private System.Windows.Forms.MenuItem menuShowObjectEditor;
    private System.Windows.Forms.MenuItem menuShowToolTips;
    private System.Windows.Forms.MenuItem menuHelp;
    private System.Windows.Forms.MenuItem menuContinuousRun;
    private System.Windows.Forms.MenuItem menuShowConfiguration;
    private System.Windows.Forms.MenuItem menuExit;
    private System.Windows.Forms.MenuItem menuLiveDisplay;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.StatusBar statusBar1;
    private System.Windows.Forms.StatusBarPanel statusBarPanelIcon;
    private System.Windows.Forms.StatusBarPanel statusBarPanelTime;
    private System.Windows.Forms.StatusBarPanel statusBarPanelStatus;
    private System.Windows.Forms.StatusBarPanel statusBarPanelMessage;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.MenuItem menuShowView;
    private System.Windows.Forms.MenuItem menuFloatingToolsResults;
    private System.Windows.Forms.MenuItem menuFile;
    private System.Windows.Forms.MenuItem menuConfigure;
    private System.Windows.Forms.MenuItem menuShowCogAcqFifoProperty;
    private Cognex.VisionPro.QuickBuild.Implementation.Internal.CogJobView cogJobView1;
    private System.Windows.Forms.MenuItem menuItemShowSep1;
    private System.Windows.Forms.MenuItem menuItemShowSep3;
    private System.Windows.Forms.MenuItem menuItemShowSep4;
    private Cognex.VisionPro.QuickBuild.CogJobEdit cogJobEdit1;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.MenuItem menuHelpQuickBuild;
    private System.Windows.Forms.MenuItem menuHelpSep2;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.StatusBarPanel statusBarPanelProcessingTime;
    private System.Windows.Forms.MenuItem menuShowImageQueue;
    private System.Windows.Forms.MenuItem menuItemSeparator4;

    #endregion

    #region constructor/destructor

    /// <summary>
    /// Builds the form with the statistics view hidden. When showAcqControl is true, timer1 is
    /// started, so the image source form opens on its first tick 300 ms later, after the
    /// constructor has returned. If any step throws, the embedded editor is disposed and the
    /// exception goes on to the caller.
    /// </summary>
    public CogJobForm(bool showAcqControl)
    {
      //
      // Required for Windows Form Designer support
      //
      
      
      try
      {
        InitializeComponent();
        
        //
        // default localized strings
        //
        localizeGUI();
        //
        // help stuff
        //
        MergeBrowsigatorMenus();
        
        mShutDownForm = false;
        mResetting = false;
        showView(false);
        // 
        // statistics
        // 
        mStatistics = new CogListBox();
        // The statistics list keeps no New, Delete, Up, Down or Sort button. Any toolbar event it
        // still raises goes to mStatistics_ToolbarEvents, which resets all job statistics.
        mStatistics.ShowButton(CogJobEditToolbarEventArgs.ToolbarIDs.NewButton, false);
        mStatistics.ShowButton(CogJobEditToolbarEventArgs.ToolbarIDs.DeleteButton, false);
        mStatistics.ShowButton(CogJobEditToolbarEventArgs.ToolbarIDs.UpButton, false);
        mStatistics.ShowButton(CogJobEditToolbarEventArgs.ToolbarIDs.DownButton, false);
        mStatistics.ShowButton(CogJobEditToolbarEventArgs.ToolbarIDs.SortButton, false);
        mStatistics.ToolbarEvents += new CogListBox.CogListboxEventHandler(mStatistics_ToolbarEvents);
        
        // No job is bound yet, so this call returns at once. It runs again each time a job is
        // bound, reset or configured.
        checkToolbarStates();
        cogJobEdit1.ToolbarEvents += new CogJobEdit.CogJobEditEventHandler(cogJobEdit1_ToolbarEvents);
        
        // Each icon is loaded from a resource in the assembly of the given type, under that type's
        // namespace.
        mPassIcon = new System.Drawing.Icon(typeof(CogJobManagerEdit), "Icons.StatusAccept.ico");
        mWarningIcon = new System.Drawing.Icon(typeof(CogJobForm), "Icons.StatusWarn.ico");
        mRejectIcon = new System.Drawing.Icon(typeof(CogJobForm), "Icons.StatusReject.ico");
        mErrorIcon = new System.Drawing.Icon(typeof(CogJobForm), "Icons.StatusError.ico");

        // Each image is added to the end of the editor's list, and its button points at Count - 1,
        // the index of the image just added. For example, if the list held 30 images, the
        // configuration, live display and image source buttons get indexes 30, 31 and 32.
        cogJobEdit1.Images.Images.Add(imageList1.Images[18]);
        cogJobEdit1.JobConfigurationButton.ImageIndex = cogJobEdit1.Images.Images.Count - 1;

        cogJobEdit1.Images.Images.Add(imageList1.Images[19]);
        cogJobEdit1.LiveDisplayButton.ImageIndex = cogJobEdit1.Images.Images.Count - 1;

        cogJobEdit1.Images.Images.Add(imageList1.Images[20]);
        cogJobEdit1.AcqFifoButton.ImageIndex = cogJobEdit1.Images.Images.Count - 1;


        // The timer starts disabled. timer1_Tick turns it off again, so the image source form is
        // opened only once.
        if (showAcqControl)
        {
          timer1.Enabled = true;
        }

        // Names the UI thread only when it has no name yet, because a thread name can be set only
        // once.
        if (Thread.CurrentThread.Name == null)
          Thread.CurrentThread.Name = "CogJobForm";


      }
      catch
      {
        // The partly built editor is released here because the form is never returned to the
        // caller.
        cogJobEdit1.Dispose();
        throw;
      }

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // cogJobEdit1 is disposed only if it is still alive, because the constructor's failure path
      // may already have disposed it.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
          
        if ((cogJobEdit1 != null) && (!cogJobEdit1.IsDisposed))
        {
          cogJobEdit1.Dispose();
        }
      }
      
      base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogJobForm));
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.statusBar1 = new System.Windows.Forms.StatusBar();
      this.statusBarPanelIcon = new System.Windows.Forms.StatusBarPanel();
      this.statusBarPanelProcessingTime = new System.Windows.Forms.StatusBarPanel();
      this.statusBarPanelTime = new System.Windows.Forms.StatusBarPanel();
      this.statusBarPanelStatus = new System.Windows.Forms.StatusBarPanel();
      this.statusBarPanelMessage = new System.Windows.Forms.StatusBarPanel();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.JobMenu = new System.Windows.Forms.MainMenu(this.components);
      this.menuFile = new System.Windows.Forms.MenuItem();
      this.menuResetJob = new System.Windows.Forms.MenuItem();
      this.menuItemFileSep1 = new System.Windows.Forms.MenuItem();
      this.menuExit = new System.Windows.Forms.MenuItem();
      this.menuRun = new System.Windows.Forms.MenuItem();
      this.menuSingleRun = new System.Windows.Forms.MenuItem();
      this.menuContinuousRun = new System.Windows.Forms.MenuItem();
      this.menuConfigure = new System.Windows.Forms.MenuItem();
      this.menuShowConfiguration = new System.Windows.Forms.MenuItem();
      this.menuItemJobSep1 = new System.Windows.Forms.MenuItem();
      this.menuShowCogAcqFifoProperty = new System.Windows.Forms.MenuItem();
      this.menuShow = new System.Windows.Forms.MenuItem();
      this.menuShowFloatingResults = new System.Windows.Forms.MenuItem();
      this.menuFloatingToolsResults = new System.Windows.Forms.MenuItem();
      this.menuItemShowSep1 = new System.Windows.Forms.MenuItem();
      this.menuShowImageQueue = new System.Windows.Forms.MenuItem();
      this.menuItemSeparator4 = new System.Windows.Forms.MenuItem();
      this.menuShowToolbox = new System.Windows.Forms.MenuItem();
      this.menuShowObjectEditor = new System.Windows.Forms.MenuItem();
      this.menuItemShowSep3 = new System.Windows.Forms.MenuItem();
      this.menuLocalDisplay = new System.Windows.Forms.MenuItem();
      this.menuFloatingDisplay = new System.Windows.Forms.MenuItem();
      this.menuLiveDisplay = new System.Windows.Forms.MenuItem();
      this.menuItemShowSep4 = new System.Windows.Forms.MenuItem();
      this.menuShowView = new System.Windows.Forms.MenuItem();
      this.menuHelp = new System.Windows.Forms.MenuItem();
      this.menuHelpQuickBuild = new System.Windows.Forms.MenuItem();
      this.menuHelpSep2 = new System.Windows.Forms.MenuItem();
      this.menuShowToolTips = new System.Windows.Forms.MenuItem();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.cogJobView1 = new Cognex.VisionPro.QuickBuild.Implementation.Internal.CogJobView();
      this.cogJobEdit1 = new Cognex.VisionPro.QuickBuild.CogJobEdit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cogJobEdit1)).BeginInit();
      this.SuspendLayout();
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      resources.ApplyResources(this.errorProvider1, "errorProvider1");
      // 
      // statusBar1
      // 
      resources.ApplyResources(this.statusBar1, "statusBar1");
      this.statusBar1.Name = "statusBar1";
      this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                   this.statusBarPanelIcon,
                                                                                   this.statusBarPanelProcessingTime,
                                                                                   this.statusBarPanelTime,
                                                                                   this.statusBarPanelStatus,
                                                                                   this.statusBarPanelMessage});
      this.statusBar1.ShowPanels = true;
      // 
      // statusBarPanelIcon
      // 
      this.statusBarPanelIcon.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
      resources.ApplyResources(this.statusBarPanelIcon, "statusBarPanelIcon");
      // 
      // statusBarPanelProcessingTime
      // 
      this.statusBarPanelProcessingTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
      resources.ApplyResources(this.statusBarPanelProcessingTime, "statusBarPanelProcessingTime");
      // 
      // statusBarPanelTime
      // 
      this.statusBarPanelTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
      resources.ApplyResources(this.statusBarPanelTime, "statusBarPanelTime");
      // 
      // statusBarPanelStatus
      // 
      resources.ApplyResources(this.statusBarPanelStatus, "statusBarPanelStatus");
      // 
      // statusBarPanelMessage
      // 
      this.statusBarPanelMessage.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
      resources.ApplyResources(this.statusBarPanelMessage, "statusBarPanelMessage");
      // 
      // splitter1
      // 
      resources.ApplyResources(this.splitter1, "splitter1");
      this.splitter1.Name = "splitter1";
      this.splitter1.TabStop = false;
      // 
      // JobMenu
      // 
      this.JobMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.menuFile,
                                                                            this.menuRun,
                                                                            this.menuConfigure,
                                                                            this.menuShow,
                                                                            this.menuHelp});
      // 
      // menuFile
      // 
      this.menuFile.Index = 0;
      this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                             this.menuResetJob,
                                                                             this.menuItemFileSep1,
                                                                             this.menuExit});
      resources.ApplyResources(this.menuFile, "menuFile");
      this.menuFile.Popup += new System.EventHandler(this.menuFile_Popup);
      // 
      // menuResetJob
      // 
      this.menuResetJob.Index = 0;
      resources.ApplyResources(this.menuResetJob, "menuResetJob");
      this.menuResetJob.Click += new System.EventHandler(this.menuResetJob_Click);
      // 
      // menuItemFileSep1
      // 
      this.menuItemFileSep1.Index = 1;
      resources.ApplyResources(this.menuItemFileSep1, "menuItemFileSep1");
      // 
      // menuExit
      // 
      this.menuExit.Index = 2;
      resources.ApplyResources(this.menuExit, "menuExit");
      this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
      // 
      // menuRun
      // 
      this.menuRun.Index = 1;
      this.menuRun.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.menuSingleRun,
                                                                            this.menuContinuousRun});
      resources.ApplyResources(this.menuRun, "menuRun");
      this.menuRun.Popup += new System.EventHandler(this.menuRun_Popup);
      // 
      // menuSingleRun
      // 
      this.menuSingleRun.Index = 0;
      resources.ApplyResources(this.menuSingleRun, "menuSingleRun");
      this.menuSingleRun.Click += new System.EventHandler(this.menuSingleRun_Click);
      // 
      // menuContinuousRun
      // 
      this.menuContinuousRun.Index = 1;
      resources.ApplyResources(this.menuContinuousRun, "menuContinuousRun");
      this.menuContinuousRun.Click += new System.EventHandler(this.menuContinuousRun_Click);
      // 
      // menuConfigure
      // 
      this.menuConfigure.Index = 2;
      this.menuConfigure.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.menuShowConfiguration,
                                                                                  this.menuItemJobSep1,
                                                                                  this.menuShowCogAcqFifoProperty});
      resources.ApplyResources(this.menuConfigure, "menuConfigure");
      this.menuConfigure.Popup += new System.EventHandler(this.menuConfigure_Popup);
      // 
      // menuShowConfiguration
      // 
      this.menuShowConfiguration.Index = 0;
      resources.ApplyResources(this.menuShowConfiguration, "menuShowConfiguration");
      this.menuShowConfiguration.Click += new System.EventHandler(this.menuShowConfiguration_Click);
      // 
      // menuItemJobSep1
      // 
      this.menuItemJobSep1.Index = 1;
      resources.ApplyResources(this.menuItemJobSep1, "menuItemJobSep1");
      // 
      // menuShowCogAcqFifoProperty
      // 
      this.menuShowCogAcqFifoProperty.Index = 2;
      resources.ApplyResources(this.menuShowCogAcqFifoProperty, "menuShowCogAcqFifoProperty");
      this.menuShowCogAcqFifoProperty.Click += new System.EventHandler(this.menuShowCogAcqFifoProperty_Click);
      // 
      // menuShow
      // 
      this.menuShow.Index = 3;
      this.menuShow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                             this.menuShowFloatingResults,
                                                                             this.menuFloatingToolsResults,
                                                                             this.menuItemShowSep1,
                                                                             this.menuShowImageQueue,
                                                                             this.menuItemSeparator4,
                                                                             this.menuShowToolbox,
                                                                             this.menuShowObjectEditor,
                                                                             this.menuItemShowSep3,
                                                                             this.menuLocalDisplay,
                                                                             this.menuFloatingDisplay,
                                                                             this.menuLiveDisplay,
                                                                             this.menuItemShowSep4,
                                                                             this.menuShowView});
      resources.ApplyResources(this.menuShow, "menuShow");
      this.menuShow.Popup += new System.EventHandler(this.menuShow_Popup);
      // 
      // menuShowFloatingResults
      // 
      this.menuShowFloatingResults.Index = 0;
      resources.ApplyResources(this.menuShowFloatingResults, "menuShowFloatingResults");
      this.menuShowFloatingResults.Click += new System.EventHandler(this.menuShowFloatingResults_Click);
      // 
      // menuFloatingToolsResults
      // 
      this.menuFloatingToolsResults.Index = 1;
      resources.ApplyResources(this.menuFloatingToolsResults, "menuFloatingToolsResults");
      this.menuFloatingToolsResults.Click += new System.EventHandler(this.menuFloatingToolsResults_Click);
      // 
      // menuItemShowSep1
      // 
      this.menuItemShowSep1.Index = 2;
      resources.ApplyResources(this.menuItemShowSep1, "menuItemShowSep1");
      // 
      // menuShowImageQueue
      // 
      this.menuShowImageQueue.Index = 3;
      resources.ApplyResources(this.menuShowImageQueue, "menuShowImageQueue");
      this.menuShowImageQueue.Click += new System.EventHandler(this.menuShowImageQueue_Click);
      // 
      // menuItemSeparator4
      // 
      this.menuItemSeparator4.Index = 4;
      resources.ApplyResources(this.menuItemSeparator4, "menuItemSeparator4");
      // 
      // menuShowToolbox
      // 
      this.menuShowToolbox.Index = 5;
      resources.ApplyResources(this.menuShowToolbox, "menuShowToolbox");
      this.menuShowToolbox.Click += new System.EventHandler(this.menuShowToolbox_Click);
      // 
      // menuShowObjectEditor
      // 
      this.menuShowObjectEditor.Index = 6;
      resources.ApplyResources(this.menuShowObjectEditor, "menuShowObjectEditor");
      this.menuShowObjectEditor.Click += new System.EventHandler(this.menuShowObjectEditor_Click);
      // 
      // menuItemShowSep3
      // 
      this.menuItemShowSep3.Index = 7;
      resources.ApplyResources(this.menuItemShowSep3, "menuItemShowSep3");
      // 
      // menuLocalDisplay
      // 
      this.menuLocalDisplay.Index = 8;
      resources.ApplyResources(this.menuLocalDisplay, "menuLocalDisplay");
      this.menuLocalDisplay.Click += new System.EventHandler(this.menuLocalDisplay_Click);
      // 
      // menuFloatingDisplay
      // 
      this.menuFloatingDisplay.Index = 9;
      resources.ApplyResources(this.menuFloatingDisplay, "menuFloatingDisplay");
      this.menuFloatingDisplay.Click += new System.EventHandler(this.menuFloatingDisplay_Click);
      // 
      // menuLiveDisplay
      // 
      this.menuLiveDisplay.Index = 10;
      resources.ApplyResources(this.menuLiveDisplay, "menuLiveDisplay");
      this.menuLiveDisplay.Click += new System.EventHandler(this.menuLiveDisplay_Click);
      // 
      // menuItemShowSep4
      // 
      this.menuItemShowSep4.Index = 11;
      resources.ApplyResources(this.menuItemShowSep4, "menuItemShowSep4");
      // 
      // menuShowView
      // 
      this.menuShowView.Index = 12;
      resources.ApplyResources(this.menuShowView, "menuShowView");
      this.menuShowView.Click += new System.EventHandler(this.menuShowView_Click);
      // 
      // menuHelp
      // 
      this.menuHelp.Index = 4;
      this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                             this.menuHelpQuickBuild,
                                                                             this.menuHelpSep2,
                                                                             this.menuShowToolTips});
      resources.ApplyResources(this.menuHelp, "menuHelp");
      this.menuHelp.Popup += new System.EventHandler(this.menuHelp_Popup);
      // 
      // menuHelpQuickBuild
      // 
      this.menuHelpQuickBuild.Index = 0;
      resources.ApplyResources(this.menuHelpQuickBuild, "menuHelpQuickBuild");
      this.menuHelpQuickBuild.Click += new System.EventHandler(this.menuHelpQuickBuild_Click);
      // 
      // menuHelpSep2
      // 
      this.menuHelpSep2.Index = 1;
      resources.ApplyResources(this.menuHelpSep2, "menuHelpSep2");
      // 
      // menuShowToolTips
      // 
      this.menuShowToolTips.Index = 2;
      resources.ApplyResources(this.menuShowToolTips, "menuShowToolTips");
      this.menuShowToolTips.Click += new System.EventHandler(this.menuShowToolTips_Click);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "");
      this.imageList1.Images.SetKeyName(1, "");
      this.imageList1.Images.SetKeyName(2, "");
      this.imageList1.Images.SetKeyName(3, "");
      this.imageList1.Images.SetKeyName(4, "");
      this.imageList1.Images.SetKeyName(5, "");
      this.imageList1.Images.SetKeyName(6, "");
      this.imageList1.Images.SetKeyName(7, "");
      this.imageList1.Images.SetKeyName(8, "");
      this.imageList1.Images.SetKeyName(9, "");
      this.imageList1.Images.SetKeyName(10, "");
      this.imageList1.Images.SetKeyName(11, "");
      this.imageList1.Images.SetKeyName(12, "");
      this.imageList1.Images.SetKeyName(13, "");
      this.imageList1.Images.SetKeyName(14, "");
      this.imageList1.Images.SetKeyName(15, "");
      this.imageList1.Images.SetKeyName(16, "");
      this.imageList1.Images.SetKeyName(17, "");
      this.imageList1.Images.SetKeyName(18, "");
      this.imageList1.Images.SetKeyName(19, "");
      this.imageList1.Images.SetKeyName(20, "");
      this.imageList1.Images.SetKeyName(21, "");
      this.imageList1.Images.SetKeyName(22, "");
      this.imageList1.Images.SetKeyName(23, "");
      this.imageList1.Images.SetKeyName(24, "");
      // 
      // timer1
      // 
      this.timer1.Interval = 300;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // cogJobView1
      // 
      resources.ApplyResources(this.cogJobView1, "cogJobView1");
      this.cogJobView1.Name = "cogJobView1";
      // 
      // cogJobEdit1
      // 
      this.cogJobEdit1.AllowDrop = true;
      this.cogJobEdit1.AutoCreateTool = false;
      this.cogJobEdit1.ContextMenuCustomizer = null;
      resources.ApplyResources(this.cogJobEdit1, "cogJobEdit1");
      this.cogJobEdit1.EnableDelegateQueuing = true;
      this.cogJobEdit1.MinimumSize = new System.Drawing.Size(489, 0);
      this.cogJobEdit1.Name = "cogJobEdit1";
      this.cogJobEdit1.ShowNodeToolTips = true;
      this.cogJobEdit1.SuspendElectricRuns = false;
      this.cogJobEdit1.ToolSyncObject = null;
      // 
      // CogJobForm
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.cogJobView1);
      this.Controls.Add(this.cogJobEdit1);
      this.Controls.Add(this.statusBar1);
      this.Menu = this.JobMenu;
      this.Name = "CogJobForm";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.CogJobForm_Closing);
      this.Move += new System.EventHandler(this.CogJobForm_Move);
      this.Resize += new System.EventHandler(this.CogJobForm_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cogJobEdit1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region Delegates

    /// <summary>
    /// Stores the window state in the job's user data unless the form is minimized, and stores the
    /// size only in the normal state, so maximizing does not overwrite the remembered size.
    /// UpdateUserData reads these items back when the job is bound.
    /// </summary>
    private void CogJobForm_Resize(object sender, EventArgs e)
    {
      if (mCogJob != null)
      {
        CogDictionary dictionary = mCogJob.UserData;
        if (dictionary == null)
          return;

        if (this.WindowState != FormWindowState.Minimized)
          CogControlUserData.AddFormItem(dictionary, "_windowState", this.WindowState);
        if (this.WindowState == FormWindowState.Normal)
          CogControlUserData.AddFormItem(dictionary, "_windowSize", this.Size);
      }
    }
    /// <summary>
    /// The location is stored only while the window is in the normal state, so the position of a
    /// maximized or minimized window is not saved here.
    /// </summary>
    private void CogJobForm_Move(object sender, EventArgs e)
    {
      if (mCogJob != null)
      {
        CogDictionary dictionary = mCogJob.UserData;
        if (dictionary == null)
          return;
        if (this.WindowState == FormWindowState.Normal)
          CogControlUserData.AddFormItem(dictionary, "_windowPosition", this.Location);
      }
    }
    /// <summary>
    /// Any toolbar button still shown on the statistics list resets all of the job's counters.
    /// </summary>
    private void mStatistics_ToolbarEvents(object sender, CogJobEditToolbarEventArgs args)
    {
      // reset all statistics
      if (mCogJob == null) return;
      mCogJob.ResetAllStatistics();
    }
    /// <summary>
    /// Shows or hides the statistics pane. When it is shown, the editor docks to the top and the
    /// splitter lets the user resize the two parts; when it is hidden, the editor fills the form.
    /// The view is made visible before updateStatistics runs, because that method does nothing
    /// while cogJobView1 is hidden.
    /// </summary>
    private void showView(bool show)
    {
      if (show)
        cogJobView1.AddControl(mStatistics, mStatisticsTitle);

      splitter1.Visible = show;
      cogJobView1.Visible = show;
      cogJobEdit1.Dock = show ? DockStyle.Top : DockStyle.Fill;

      if (show)
        updateStatistics();
    }
    /// <summary>
    /// Replaces the menu captions with strings from the localizer. It runs in the constructor
    /// before the help menu is merged.
    /// </summary>
    private void localizeGUI()
    {
      menuFile.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuFileText);
      menuResetJob.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuResetJobText);
      menuExit.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuExitText);
      menuRun.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuRunText);
      menuSingleRun.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuSingleRun);
      menuContinuousRun.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuContinuousRun);
      menuConfigure.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuConfigure);
      menuShowConfiguration.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowConfiguration);
      menuShowCogAcqFifoProperty.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowCogAcqFifoProperty);
      menuShow.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShow);
      menuShowFloatingResults.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowFloatingResults);
      menuFloatingToolsResults.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuFloatingToolsResults);
      menuShowImageQueue.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowImageQueue);
      menuShowToolbox.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowToolbox);
      menuShowObjectEditor.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowObjectEditor);
      menuLocalDisplay.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuLocalDisplay);
      menuFloatingDisplay.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuFloatingDisplay);
      menuLiveDisplay.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuLiveDisplay);
      menuShowView.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowView);
      menuHelp.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuHelp);
      menuHelpQuickBuild.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuHelpQuickBuild);
      menuShowToolTips.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowToolTips);
    }
    /// <summary>
    /// Write-only. setToolGroupTool pulses this object after binding a tool group and then sets Tag
    /// to "1".
    /// </summary>
    public object SubjectSyncObject
    {
      set { mSubjectSyncObect = value; }
    }
    /// <summary>
    /// menuShow_Popup copies the menu's Checked mark from the local display button, so its inverse
    /// is the requested new state.
    /// </summary>
    private void menuLocalDisplay_Click(object sender, System.EventArgs e)
    {
      LocalImageDisplay(!menuLocalDisplay.Checked);
    }
    /// <summary>
    /// Opens the floating display and needs a bound job. If a request is already waiting, it
    /// returns. When the vision tool lock is busy, the request stays marked ShowState and
    /// FloatingDisplayToolSyncObject_Unlocked opens the display once the lock is released. A lock
    /// taken here is released in the finally block.
    /// </summary>
    private void ShowFloatingDisplay()
    {
        if (mShowFloatingDisplay == FormShowState.ShowState)
            return;

        bool gotToolLock = false;
        try
        {
            mShowFloatingDisplay = FormShowState.ShowState;
            if (mCogJob.VisionToolSyncRoot != null)
            {
                gotToolLock = mCogJob.VisionToolSyncRoot.TryLock();
                if (!gotToolLock)
                {
                    mCogJob.VisionToolSyncRoot.Unlocked += new CogSyncObject.CogUnlockedEventHandler(FloatingDisplayToolSyncObject_Unlocked);
                    return;
                }
            }
            cogJobEdit1.FloatingDisplay();
            // Cleared after success, and also after an exception so later calls are not blocked.
            mShowFloatingDisplay = FormShowState.ShowNone;
        }
        catch (Exception exception)
        {
            mShowFloatingDisplay = FormShowState.ShowNone;
            displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowFloatingDisplay), exception.Message));
        }
        finally
        {
            if (gotToolLock)
                mCogJob.VisionToolSyncRoot.Unlock();
        }
    }
    private void menuFloatingDisplay_Click(object sender, System.EventArgs e)
    {
      ShowFloatingDisplay();
    }
    private void menuSingleRun_Click(object sender, System.EventArgs e)
    {
      Run();
    }
    /// <summary>
    /// menuRun_Popup checks this item while the job accepts images. A checked item therefore stops
    /// the job, and an unchecked one starts a continuous run without live display.
    /// </summary>
    private void menuContinuousRun_Click(object sender, System.EventArgs e)
    {
      if (menuContinuousRun.Checked)
        Stop();
      else 
        ContinuousRun(false /*live display*/);
    }
    private void menuResetJob_Click(object sender, System.EventArgs e)
    {
      Reset();
    }

    private void menuShowCogAcqFifoProperty_Click(object sender, System.EventArgs e)
    {
      ShowAcqFifoControl(!menuShowCogAcqFifoProperty.Checked);
    }
    
    
    /// <summary>
    /// Opens or closes the image source form and refuses while the job is not stopped. On opening,
    /// it wires the form to the job and lists as possible masters the FIFOs of every job in the
    /// manager that own simultaneous parameters but have no master. It then fills the form from the
    /// job's FIFOs and matches the form's live display button to the editor's. The finally block
    /// puts the default cursor back on every path.
    /// </summary>
    private void ShowAcqFifoControl(bool show)
    {
      if (mCogJob.State != CogJobStateConstants.Stopped)
      {
        // The caption is the image source title, a dash and the localized menu text without its
        // first character.
        MessageBox.Show(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMCogJobRunningCanNotOpenImageSource), CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowAcqFIFO) + " - " + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowCogAcqFifoProperty).Substring(1), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
        return;
      }
        

      // The toolbar button is brought in line with the request first, so a request from the menu
      // or the timer also updates it.
      if (cogJobEdit1.AcqFifoButton.Pushed != show)
        cogJobEdit1.AcqFifoButton.Pushed = show;

      try
      {
        Cursor.Current = Cursors.WaitCursor;
        if (show)
        {

          if (mAcqFifoForm == null)
          {
            mAcqFifoForm = new CogAcqFifoForm(mCogJob.RunningSyncBoolean.Value);

            mAcqFifoForm.AcqControl.NewAcqFifo += new CogAcqFifoCtlV2.CogNewAcqFifoHandler(AcqControl_NewAcqFifo);
            mAcqFifoForm.AcqControl.ToolbarEvents += new CogAcqFifoCtl.LiveDisplayDelegate(AcqControl_ToolbarEvents);
            mCogJob.AcqFifoSyncPulse.SyncPulse += new EventHandler(mCogJob_AcqFifoSyncPulse);

            if (mCogJob.HasManager)
              for (int i = 0; i < mCogJob.Manager.JobCount; ++i)
              {
                ICogAcqFifo fifo = mCogJob.Manager.Job(i).AcqFifo;
                if ((fifo != null)  &&  (fifo.OwnedSimultaneousParams != null) && (fifo.OwnedSimultaneousParams.Master == null))
                  mAcqFifoForm.AcqControl.MasterFIFOs.Add(fifo);
              }

            SetAcqFifoFormSubjects();

            mAcqFifoForm.Text = "Image Source - " + mCogJob.Name;
            mAcqFifoForm.AcqControl.LiveDisplayButton.Pushed = cogJobEdit1.LiveDisplayButton.Pushed;
            mAcqFifoForm.AcqControl.LiveDisplayButton.Enabled = cogJobEdit1.LiveDisplayButton.Enabled;

            // While a live display or continuous run is active, the user cannot switch between
            // camera and synthetic source.
            if (cogJobEdit1.LiveDisplayButton.Pushed || cogJobEdit1.ContinuousRunButton.Pushed)
              mAcqFifoForm.AcqControl.EnableImageSourceTypeRadioButtons(false);
            else
              mAcqFifoForm.AcqControl.EnableImageSourceTypeRadioButtons(true);

            mAcqFifoForm.AcqControl.InitializeFIFOcontrols(mCogJob.State == CogJobStateConstants.Stopped);

            mAcqFifoForm.Show();
            // The Closed handler clears mAcqFifoForm and unhooks the events added above.
            mAcqFifoForm.Closed += new EventHandler(mAcqFifoForm_Closed);
          }
          else
            cogJobEdit1.AcqFifoButton.Pushed = false;
        }
        else if (mAcqFifoForm != null)
        {
          // The sync pulse handler is detached before closing. mAcqFifoForm_Closed detaches it
          // again, and removing a handler that is not attached has no effect.
          mCogJob.AcqFifoSyncPulse.SyncPulse -= new EventHandler(mCogJob_AcqFifoSyncPulse);
          mAcqFifoForm.Close();
        }
      }
      finally
      {
        Cursor.Current = Cursors.Default; 
      }
    }
    
    /// <summary>
    /// Serves as the input image tool's selection notification. If the image source button is
    /// already pushed, the open form is brought to the front; otherwise the form is opened.
    /// </summary>
    private void ShowAcqFifoControl()
    {
      if (cogJobEdit1.AcqFifoButton.Pushed)
      {
        if (mAcqFifoForm != null)
          mAcqFifoForm.BringToFront();
         return;
      }
      ShowAcqFifoControl(true);
    }
    
    /// <summary>
    /// Puts the FIFO chosen on the image source form into the job and parks the other one in the
    /// job's user data under "CachedFifo". For example, with camera acquisition selected the job
    /// gets the camera subject and the synthetic FIFO is cached; switching to synthetic swaps the
    /// two. The assignment is skipped when the job already holds that FIFO.
    /// </summary>
    private void SetJobAcqFifos()
    {
      if (mAcqFifoForm.AcqControl.AcquireFromCamera)
      {
        if (mCogJob.AcqFifo != mAcqFifoForm.Subject)
          mCogJob.AcqFifo = mAcqFifoForm.Subject;

        mCogJob.UserData["CachedFifo"] = mAcqFifoForm.AcqControl.SyntheticAcqFifo;
      }
      else
      {
        if (mCogJob.AcqFifo != mAcqFifoForm.AcqControl.SyntheticAcqFifo)
          mCogJob.AcqFifo = mAcqFifoForm.AcqControl.SyntheticAcqFifo;
        mCogJob.UserData["CachedFifo"] = mAcqFifoForm.Subject;
      }
    }
    
    /// <summary>
    /// Fills the image source form from the job. The job's FIFO decides the source type: a
    /// synthetic FIFO selects synthetic acquisition, any other FIFO selects the camera, and no FIFO
    /// selects synthetic with none set. The cached FIFO then fills the slot of its own kind. For
    /// example, a camera FIFO in the job plus a cached synthetic FIFO shows the camera as subject,
    /// with the synthetic one ready for a switch.
    /// </summary>
    private void SetAcqFifoFormSubjects()
    {
      ICogAcqFifo cachedFifo = null;
      if (mCogJob.UserData.Contains("CachedFifo")  &&  mCogJob.UserData["CachedFifo"] != null)
        cachedFifo = (ICogAcqFifo) mCogJob.UserData["CachedFifo"];

      if (mCogJob.AcqFifo is CogAcqFifoSynthetic)
      {
        mAcqFifoForm.AcqControl.AcquireFromCamera = false;
        mAcqFifoForm.AcqControl.SyntheticAcqFifo = mCogJob.AcqFifo;
      }
      else if (mCogJob.AcqFifo != null)
      {
        mAcqFifoForm.AcqControl.AcquireFromCamera = true;
        mAcqFifoForm.Subject = mCogJob.AcqFifo;
      }
      else
      {
        mAcqFifoForm.AcqControl.AcquireFromCamera = false;
        mAcqFifoForm.AcqControl.SyntheticAcqFifo = null;
      }
      
      if (cachedFifo != null)
      {
        if (cachedFifo is CogAcqFifoSynthetic)
          mAcqFifoForm.AcqControl.SyntheticAcqFifo = cachedFifo;
        else
          mAcqFifoForm.Subject = cachedFifo;
      }
    }
    
    /// <summary>
    /// Runs when the form supplies a new FIFO. After the job is updated, the live display button is
    /// enabled only if the job's FIFO has a frame grabber.
    /// </summary>
    private void AcqControl_NewAcqFifo(object sender, EventArgs args)
    {
      SetJobAcqFifos();
      
      Boolean enableLiveDisplay = false;
      if ((mCogJob.AcqFifo != null) && (mCogJob.AcqFifo.FrameGrabber != null))
            enableLiveDisplay = true;

      cogJobEdit1.LiveDisplayButton.Enabled = (mCogJob!=null && enableLiveDisplay);
    }
    /// <summary>
    /// Undoes the wiring done when the form was opened. During shutdown it calls Close again so
    /// CogJobForm_Closing can continue.
    /// </summary>
    private void mAcqFifoForm_Closed(object sender, EventArgs e)
    {
      mAcqFifoForm.AcqControl.NewAcqFifo -=  new CogAcqFifoCtlV2.CogNewAcqFifoHandler(AcqControl_NewAcqFifo);
      mAcqFifoForm.AcqControl.ToolbarEvents -= new CogAcqFifoCtl.LiveDisplayDelegate(AcqControl_ToolbarEvents);
      mCogJob.AcqFifoSyncPulse.SyncPulse -= new EventHandler(mCogJob_AcqFifoSyncPulse);
      cogJobEdit1.AcqFifoButton.Pushed = false;
      mAcqFifoForm = null;
      if (mShutDownForm)
        Close();
    }
    /// <summary>
    /// Only the live display button of the image source form is handled. It drives the same
    /// LiveDisplay path as the editor's button.
    /// </summary>
    private void AcqControl_ToolbarEvents(object sender, CogJobEditToolbarEventArgs args)
    {
      if (args.buttonID == CogJobEditToolbarEventArgs.ToolbarIDs.LivedisplayButton)
        LiveDisplay(args.pushed);
    }
    private void menuLiveDisplay_Click(object sender, System.EventArgs e)
    {
      LiveDisplay(!menuLiveDisplay.Checked);
    }
    /// <summary>
    /// Undoes what LiveDisplay set up. The saved run and start modes and the image queue flush are
    /// applied only when the job is stopped; failures there are reported and the cleanup goes on.
    /// The live display is detached, the buttons are enabled again and the window is closed. When
    /// this runs from the Stopped branch of JobChangedEventHandler after mLiveDisplay_Closing, that
    /// handler has already removed itself, so this close goes through.
    /// </summary>
    private void CleanupLiveDisplay()
    {
      if (mCogJob.State == CogJobStateConstants.Stopped)
      {
        try
        {
          mCogJob.RunMode = mCogJobRunMode;
          mCogJob.StartMode = mCogJobStartMode;
        }
        catch (Exception exception)
        {
          displayMessage(exception.Message);
        }
      }
      
      if (mLiveDisplay != null)
      {
        mLiveDisplay.Subject = null;
        liveDisplayMenuButtonEnabledState(true);

        mLiveDisplay.Close();
      }
      
      mLiveDisplay = null;

      if (mCogJob.State == CogJobStateConstants.Stopped)
      {
        try
        {
          mCogJob.ImageQueueFlush();
        }
        catch (Exception exception)
        {
          displayMessage(exception.Message);
        }
      }

      if (mShutDownForm)
        Close();

    }
    /// <summary>
    /// Keeps the live display buttons on the editor and on an open image source form in the same
    /// enabled state. liveDisplayMenuButtonState does the same for the pushed state.
    /// </summary>
    private void liveDisplayMenuButtonEnabledState(bool enabled)
    {
      cogJobEdit1.LiveDisplayButton.Enabled = enabled;
      if (mAcqFifoForm != null )
        mAcqFifoForm.AcqControl.LiveDisplayButton.Enabled = enabled;
    }
    private void liveDisplayMenuButtonState(bool show)
    {
      cogJobEdit1.LiveDisplayButton.Pushed = show;
      if (mAcqFifoForm != null)
        mAcqFifoForm.AcqControl.LiveDisplayButton.Pushed = show;
    }
    /// <summary>
    /// Starts or stops the live display. Starting needs a stopped job: the current run and start
    /// modes are saved, the job is switched to asynchronous simulation, the live display window is
    /// opened on the job, and a continuous run is started with live set. Stopping closes the
    /// window, and its Closing handler stops the job. If the window already exists, a show request
    /// only pushes the buttons again.
    /// </summary>
    private void LiveDisplay(bool show)
    {
      liveDisplayMenuButtonState(show);
      if (show)
      {
        if (mLiveDisplay == null)
        {
          if (mCogJob.State != CogJobStateConstants.Stopped)
            return;

          mCogJobRunMode = mCogJob.RunMode;
          mCogJobStartMode= mCogJob.StartMode;
          
          try
          {
            mCogJob.StartMode = CogJobStartModeConstants.Asynchronous;
            mCogJob.RunMode = CogJobRunModeConstants.Simulation;
          
            mLiveDisplay = new CogLiveDisplay();
            mLiveDisplay.Subject = mCogJob;
            mLiveDisplay.Closing += new CancelEventHandler(mLiveDisplay_Closing);
            mLiveDisplay.Show();
          }
          catch (Exception exception)
          {
            // If switching modes or opening the window fails, the live cleanup path runs. The job
            // is still stopped, so that path goes through CleanupLiveDisplay and the saved modes
            // are restored.
            CleanUpFromContinuousRun(true);
            displayMessage(exception.Message);
            return;
          }
          
          // The continuous run button stays disabled during the live display. checkToolbarStates
          // enables it again once the live display button is no longer pushed.
          cogJobEdit1.ContinuousRunButton.Enabled = false;
          ContinuousRun(true);
        }
        else
          liveDisplayMenuButtonState(true);
      }
      else
      {
        if (mLiveDisplay != null)
          mLiveDisplay.Close();
        else
          liveDisplayMenuButtonState(false);
      }
    }
    /// <summary>
    /// Hides the window, stops the job and cancels the close while the job is still not stopped.
    /// When the Stopped state arrives, JobChangedEventHandler calls CleanupLiveDisplay, which
    /// closes the window. This handler removes itself first, so that second close is not
    /// intercepted. If the job is stopped by the time Stop returns, the close is not cancelled.
    /// </summary>
    private void mLiveDisplay_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      mLiveDisplay.ControlBox = false;
      mLiveDisplay.Visible = false;
      mLiveDisplay.Closing -= new CancelEventHandler(mLiveDisplay_Closing);
      liveDisplayMenuButtonEnabledState(false);
      liveDisplayMenuButtonState(false);
      try
      {
        Stop();
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkResetLiveDisplay), exception.Message));
      }
      
      if (mCogJob.State != CogJobStateConstants.Stopped)
        e.Cancel = true;
    }
    private void menuShowFloatingResults_Click(object sender, System.EventArgs e)
    {
      ShowFloatingResults(!menuShowFloatingResults.Checked);
    }
    private void menuFloatingToolsResults_Click(object sender, System.EventArgs e)
    {
      ShowFloatingToolsResults(!menuFloatingToolsResults.Checked);

    }
    /// <summary>
    /// The menu check mark shows whether an image queue window exists. An unchecked item opens a
    /// new window on the job and a checked one closes the open window.
    /// </summary>
    private void menuShowImageQueue_Click(object sender, System.EventArgs e)
    {
      try
      {
        if (!menuShowImageQueue.Checked)
        {
          mFloatingImageQueue = new CogJobImageQueue(mCogJob);
          mFloatingImageQueue.ShowToolTips = cogJobEdit1.ToolTipsButton.Pushed;
          mFloatingImageQueue.Closing += new CancelEventHandler(mFloatingImageQueue_Closing);
          mFloatingImageQueue.Show();                    
        }
        else
          mFloatingImageQueue.Close();
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuShowImageQueue_Click), exception.Message));
      }
      
    }
    /// <summary>
    /// Clearing the field here lets the Show menu uncheck the item, so the next click opens a new
    /// window.
    /// </summary>
    private void mFloatingImageQueue_Closing(object sender, CancelEventArgs e)
    {
      mFloatingImageQueue.Closing -= new CancelEventHandler(mFloatingImageQueue_Closing);
      mFloatingImageQueue = null;
    }
    private void menuShowToolbox_Click(object sender, System.EventArgs e)
    {
      ShowToolbox(!menuShowToolbox.Checked);
    }
    private void menuShowObjectEditor_Click(object sender, System.EventArgs e)
    {
      ShowObjectEditor(!menuShowObjectEditor.Checked);
    }
    private void menuShowToolTips_Click(object sender, System.EventArgs e)
    {
      ShowToolTips(!menuShowToolTips.Checked);
    }
    private void menuShowConfiguration_Click(object sender, System.EventArgs e)
    {
      ShowConfiguration();
    }

    private void menuFlushAll_Click(object sender, System.EventArgs e)
    {
      FlushAll();
    }

    private void menuFlushResultsQueue_Click(object sender, System.EventArgs e)
    {
      FlushRealtimeResultsQueue();
    }

    private void menuFlushImageQueue_Click(object sender, System.EventArgs e)
    {
      FlushImageQueue();
    }

    private void menuHelpQuickBuild_Click(object sender, System.EventArgs e)
    {
      Help();
    }

    private void menuExit_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Only this handler keeps the check mark, and it passes the mark on as the new visibility of
    /// the statistics pane.
    /// </summary>
    private void menuShowView_Click(object sender, System.EventArgs e)
    {
      menuShowView.Checked = !menuShowView.Checked;
      showView(menuShowView.Checked);
    }
    #endregion

    #region Methods
    /// <summary>
    /// Brings the form to the front from any thread; a call from another thread is run again
    /// synchronously on the UI thread. With a bound job, the window state saved in the job's user
    /// data is applied. Without one, a minimized form is restored to normal.
    /// </summary>
    public void BringFoward()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(this.BringFoward));
        return;
      }

      Activate();
      Visible = true;
      BringToFront();
      if (mCogJob != null)
      {
        CogDictionary dictionary = mCogJob.UserData;
        if (dictionary != null)
        {
          object windowState = CogControlUserData.FindFormItem(dictionary, "_windowState");
          if (windowState != null)
          {
            this.WindowState = (FormWindowState)windowState;
          } // if not null
        } // dictionary
      } // mCogJob
      else
      { // mCogJob is null
        if (this.WindowState == FormWindowState.Minimized)
          this.WindowState = FormWindowState.Normal;
      }
    } // BringFoward()

    /// <summary>
    /// Shows or hides the editor's local display under the vision tool lock. While an earlier
    /// request waits for the lock, a new one is dropped and the button is set back to the waiting
    /// choice. For example, if a show request is waiting and the user releases the button, it is
    /// pushed again. If the lock is busy now, the request is kept and
    /// LocalDisplayToolSyncObject_Unlocked applies it later.
    /// </summary>
    public void LocalImageDisplay(bool pushed)
    {
        if (mShowLocalDisplay != FormShowState.ShowNone)
        {
            cogJobEdit1.LocalDisplayButton.Pushed = mShowLocalDisplay == FormShowState.ShowState;
            return;
        }


        cogJobEdit1.LocalDisplayButton.Pushed = pushed;
        mShowLocalDisplay = pushed ? FormShowState.ShowState : FormShowState.HideState;
        bool gotToolLock = false;
        try
        {
            if (mCogJob.VisionToolSyncRoot != null)
            {
                gotToolLock = mCogJob.VisionToolSyncRoot.TryLock();
                if (!gotToolLock)
                {
                    mCogJob.VisionToolSyncRoot.Unlocked += new CogSyncObject.CogUnlockedEventHandler(LocalDisplayToolSyncObject_Unlocked);
                    return;
                }
            }
            cogJobEdit1.LocalDisplay(pushed);
            // Cleared here only after a direct success; on the deferred path the Unlocked handler
            // clears it.
            mShowLocalDisplay = FormShowState.ShowNone;
        }
        finally
        {
            if (gotToolLock)
                mCogJob.VisionToolSyncRoot.Unlock();
        }


    }
    /// <summary>
    /// Stops the job. An already stopped job only has its button released. With I/O enabled, Stop
    /// first takes the run/stop lock and then, in InvokeStop, the vision tool lock; if the run/stop
    /// lock is busy, the button is released and nothing else happens. Without I/O, the job is
    /// stopped directly.
    /// </summary>
    public void Stop()
    {
      if (mCogJob.State == CogJobStateConstants.Stopped)
      {
        cogJobEdit1.ContinuousRunButton.Pushed = false;
        return;
      }

      if (mCogJob.Manager.IOEnable)
      {
        mRunStop = false;
        try
        {
          if (mCogJob.JobRunStopSyncRoot != null)
          {
            mRunStop = mCogJob.JobRunStopSyncRoot.TryLock();
            if (!mRunStop)
            {
              cogJobEdit1.ContinuousRunButton.Pushed = false;
              return;
            }
          }
          InvokeStop();
        }
        finally
        {
          if (mRunStop)
            mCogJob.JobRunStopSyncRoot.Unlock();
        }
      }
      else
        FullStop();
    }
    /// <summary>
    /// If the vision tool lock is busy, the stop is dropped and the continuous run button is pushed
    /// again, since the job keeps running.
    /// </summary>
    private void InvokeStop()
    {
      bool gotToolLock = false;
      try
      {
        if (mCogJob.VisionToolSyncRoot != null)
        {
          gotToolLock = mCogJob.VisionToolSyncRoot.TryLock();
          if (!gotToolLock)
          {
            cogJobEdit1.ContinuousRunButton.Pushed = true;
            return;
          }
        }
        FullStop();
      }
      finally
      {
        if (gotToolLock)
          mCogJob.VisionToolSyncRoot.Unlock();
      }
    }
    /// <summary>
    /// Asks the job to stop. With I/O enabled, a busy message stays in the status bar until the
    /// Stopped branch of JobChangedEventHandler clears it; that branch also puts back the default
    /// cursor. Errors are shown in a message box.
    /// </summary>
    private void FullStop()
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        if (mCogJob.Manager.IOEnable)
          statusBarPanelMessage.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOBusyMessage);
        mCogJob.Stop();
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkStop), exception.Message));
      }
    }
    
    /// <summary>
    /// Resets the job after the user confirms. mResetting stays set until JobResetComplete
    /// finishes, or is cleared at once if the reset throws, so overlapping resets are ignored.
    /// </summary>
    public void Reset()
    {
      if (mResetting)
        return;
      
      try
      {
        if (MessageBox.Show(this, CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkResetMessage), mCogJob.Name, MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          mResetting = true;
          mCogJob.Reset();
        }
      }
      catch (Exception exception)
      {
        mResetting = false;
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkResetdisplayMessage), exception.Message));
      }
    }

    /// <summary>
    /// Runs the job once, and only from the stopped state. With I/O enabled it needs both the
    /// run/stop lock and the vision tool lock; if either is busy, the request is dropped without a
    /// message.
    /// </summary>
    public void Run()
    {
      
      if (mCogJob.State != CogJobStateConstants.Stopped)
        return;
      
      if (mCogJob.Manager.IOEnable)
      {
        mRunStop = false;
        try
        {
          if (mCogJob.JobRunStopSyncRoot != null)
          {
            mRunStop = mCogJob.JobRunStopSyncRoot.TryLock();
            if (!mRunStop)
              return;
          }
          InvokeRun();
        }
        finally
        {
          if (mRunStop)
            mCogJob.JobRunStopSyncRoot.Unlock();
        }
      }
      else
        SingleRun();
    }
    private void InvokeRun()
    {
      bool gotToolLock = false;
      try
      {
        if (mCogJob.VisionToolSyncRoot != null)
        {
          gotToolLock = mCogJob.VisionToolSyncRoot.TryLock();
          if (!gotToolLock)
            return;
        }
        SingleRun();
      }
      finally
      {
        if (gotToolLock)
          mCogJob.VisionToolSyncRoot.Unlock();
      }
    }
    
    /// <summary>
    /// Removes a leading "CogIOTCPIP:" tag and adds a line break; only messages without the tag
    /// also get the localized hint about the I/O error window. For example, "CogIOTCPIP:Port in
    /// use" gives "Port in use" plus a line break, while "Port in use" gives the same text followed
    /// by the hint.
    /// </summary>
    public static string OpenFailureMessage(string msg)
    {
      // we need to strip off the header "CogIOTCPIP:" if it exists
      int strip = 0;
      if (msg.StartsWith("CogIOTCPIP:"))
      {
        strip = "CogIOTCPIP:".Length;
      }
      return msg.Substring(strip) + "\r\n" + (strip>0?"":CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCheckIOErrorCheckingWindow));
    }
    
    /// <summary>
    /// Runs the job once and turns each known failure into a message. A missing acquisition FIFO
    /// instead offers to open the image source form. Each handler first puts back the default
    /// cursor.
    /// </summary>
    private void SingleRun()
    {
      try
      {
        mCogJob.Run();
      }
      catch (CogIOOpenFailureException iex)
      {
        this.Cursor = Cursors.Default;
        CogQBMessages.CogQBShowOKMessage(OpenFailureMessage(iex.Message));
      }
      catch (CogNoDataReadySignalException nex)
      {
        this.Cursor = Cursors.Default;
        CogQBMessages.CogQBShowOKMessage(nex.Message);
      }
      catch (CogIOLineCannotEnableException)
      {
        this.Cursor = Cursors.Default;
        CogQBMessages.CogQBShowOKMessage(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSharedOutputLines) + "\r\n" + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCheckIOErrorCheckingWindow));
      }
            catch (CogAcqHardwareInUseException hex)
            {
                this.Cursor = Cursors.Default;
                CogQBMessages.CogQBShowOKMessage(hex.Message);
            }

            catch (CogMissingAcqFifoException)
      {
        this.Cursor = Cursors.Default;
        ShowAcqFIFO(true);
      }
      catch (Exception exception)
      {
        this.Cursor = Cursors.Default;
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkRun), exception.Message));
      }        
    }

    /// <summary>
    /// Can be called from any thread; off the UI thread the call is posted with BeginInvoke and
    /// returns at once. If the image source form is open, it is only brought forward, with a note
    /// when showMessage is set. Otherwise, with showMessage the user is asked first, and without it
    /// the form opens directly.
    /// </summary>
    public void ShowAcqFIFO(bool showMessage)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new showAcqFifo(this.ShowAcqFIFO), new object[] {showMessage});
        return;
      }
      
      if (mAcqFifoForm != null)
      {
        if (showMessage)
          displayMessage(MissingAcqFIFO1);
        mAcqFifoForm.BringToFront();
        return;
      }
      
      if (!showMessage || DialogResult.Yes == MessageBox.Show(this, MissingAcqFIFO, CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowAcqFIFO), MessageBoxButtons.YesNo))
        ShowAcqFifoControl(true);
    }
    
    /// <summary>
    /// Restores the toolbar after a failed continuous run. For a live run, the buttons are released
    /// and the job is stopped, so the later Stopped state triggers CleanupLiveDisplay; if the job
    /// is already stopped, the live display is cleaned up now. For a plain run, the continuous run
    /// button is released and enabled again and the cursor is reset.
    /// </summary>
    private void CleanUpFromContinuousRun(bool live)
    {
      if (live)
      {
        liveDisplayMenuButtonState(false);
        if (mCogJob.State != CogJobStateConstants.Stopped)
        {
          mCogJob.Stop();
        }
        else
        {
          CleanupLiveDisplay();
        }
      }
      else
      {
        cogJobEdit1.ContinuousRunButton.Pushed = false;
        checkToolbarStates();
        cogJobEdit1.ContinuousRunButton.Enabled = true;

        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Starts a continuous run from the stopped state; live is true when LiveDisplay starts it. The
    /// flag is saved before the locks are tried, so the failure handlers in RunContinuous see the
    /// right value. Lock handling matches Run, except that a busy run/stop lock also releases the
    /// continuous run button.
    /// </summary>
    public void ContinuousRun(bool live)
    {
      if (mCogJob.State != CogJobStateConstants.Stopped)
        return;

      _live = live;
      if (mCogJob.Manager.IOEnable)
      {
        mRunStop = false;
        try
        {
          if (mCogJob.JobRunStopSyncRoot != null)
          {
            mRunStop = mCogJob.JobRunStopSyncRoot.TryLock();
            if (!mRunStop)
            {
              cogJobEdit1.ContinuousRunButton.Pushed = false;
              return;
            }
          }
          InvokeRunContinuous();
        }
        finally
        {
          if (mRunStop)
            mCogJob.JobRunStopSyncRoot.Unlock();
        }
      }
      else
        RunContinuous();
    }
    /// <summary>
    /// A busy vision tool lock cancels the start and releases the continuous run button.
    /// </summary>
    private void InvokeRunContinuous()
    {
      bool gotToolLock = false;
      try
      {
        if (mCogJob.VisionToolSyncRoot != null)
        {
          gotToolLock = mCogJob.VisionToolSyncRoot.TryLock();
          if (!gotToolLock)
          {
            cogJobEdit1.ContinuousRunButton.Pushed = false;
            return;
          }
        }
        RunContinuous();
      }
      finally
      {
        if (gotToolLock)
          mCogJob.VisionToolSyncRoot.Unlock();
      }
    }
    /// <summary>
    /// Starts the job's continuous run and turns failures into messages; most paths then call
    /// CleanUpFromContinuousRun with the saved live flag. A missing FIFO instead releases the
    /// button, recomputes the toolbar and offers the image source form.
    /// </summary>
    public void RunContinuous()
    {
      try
      {
        mCogJob.RunContinuous();
      }
      catch (CogIOOpenFailureException iex)
      {
        this.Cursor = Cursors.Default;
        CogQBMessages.CogQBShowOKMessage(OpenFailureMessage(iex.Message));
        CleanUpFromContinuousRun(_live);
      }
      catch (CogNoDataReadySignalException nex)
      {
        this.Cursor = Cursors.Default;
        CogQBMessages.CogQBShowOKMessage(nex.Message);
        CleanUpFromContinuousRun(_live);
      }
            catch (CogAcqHardwareInUseException hex)
            {
                this.Cursor = Cursors.Default;
                CogQBMessages.CogQBShowOKMessage(hex.Message);
                CleanUpFromContinuousRun(_live);
            }
            catch (CogIOLineCannotEnableException)
      {
        this.Cursor = Cursors.Default;
        CogQBMessages.CogQBShowOKMessage(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSharedOutputLines) + "\r\n" + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCheckIOErrorCheckingWindow));
        CleanUpFromContinuousRun(_live);
      }
      catch (CogMissingAcqFifoException)
      {
        this.Cursor = Cursors.Default;
        
        cogJobEdit1.ContinuousRunButton.Pushed = false;
        checkToolbarStates();
        
        ShowAcqFIFO(true);
      }
      catch (CogFoundAcqFifoToolException faex)
      {
        this.Cursor = Cursors.Default; 
        displayMessage(faex.Message);
        CleanUpFromContinuousRun(_live);
      }
      catch (Exception exception)
      {
        this.Cursor = Cursors.Default;        
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkContinuousRun), exception.Message));
        CleanUpFromContinuousRun(_live);
      }
    }
    /// <summary>
    /// Opens or closes the floating results window. A new window is created for the job with the
    /// current tooltip setting and gets the job's RunningSyncBoolean value as SubjectInUse; its
    /// Closed handler clears the field. Errors are reported and release the button.
    /// </summary>
    public void ShowFloatingResults(bool pushed)
    {
      try
      {
        if (pushed)
        {
          if (mFloatingResults == null)
          {
            cogJobEdit1.FloatingResultsButton.Pushed = pushed;
            mFloatingResults = new CogJobFloatingResults(mCogJob, cogJobEdit1.ToolTipsButton.Pushed);
            mFloatingResults.SubjectInUse = mCogJob.RunningSyncBoolean.Value;
                    mFloatingResults.Closed += new EventHandler(mFloatingResults_Closed);
            mFloatingResults.Show();
          }
          else
            cogJobEdit1.FloatingResultsButton.Pushed = false;
        }
        else if (mFloatingResults != null)
        {
          cogJobEdit1.FloatingResultsButton.Pushed = pushed;
          mFloatingResults.Close();
        }
        else
          cogJobEdit1.FloatingResultsButton.Pushed = true;
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowFloatingResults), exception.Message));
        cogJobEdit1.FloatingResultsButton.Pushed = false;
      }
    }
    /// <summary>
    /// Detaches the window from the job and releases the button. During shutdown it calls Close on
    /// the form again.
    /// </summary>
    private void mFloatingResults_Closed(object sender, EventArgs e)
    {
      mFloatingResults.Closed -= new EventHandler(mFloatingResults_Closed);
      mFloatingResults.Subject = null;
      cogJobEdit1.FloatingResultsButton.Pushed = false;
      mFloatingResults = null;
      if (mShutDownForm)
        Close();
    }
    /// <summary>
    /// Uses the same deferral as LocalImageDisplay for the editor's floating tool results;
    /// FloatingToolResultsToolSyncObject_Unlocked completes a deferred request.
    /// </summary>
    public void ShowFloatingToolsResults(bool pushed)
    {
        if (mShowFloatingToolResults != FormShowState.ShowNone)
        {
            cogJobEdit1.FloatingToolResultsButton.Pushed = mShowFloatingToolResults == FormShowState.ShowState;
            return;
        }

        cogJobEdit1.FloatingToolResultsButton.Pushed = pushed;
        mShowFloatingToolResults = pushed ? FormShowState.ShowState : FormShowState.HideState;
        bool gotToolLock = false;
        try
        {
            if (mCogJob.VisionToolSyncRoot != null)
            {
                gotToolLock = mCogJob.VisionToolSyncRoot.TryLock();
                if (!gotToolLock)
                {
                    mCogJob.VisionToolSyncRoot.Unlocked += new CogSyncObject.CogUnlockedEventHandler(FloatingToolResultsToolSyncObject_Unlocked);
                    return;
                }
            }
            cogJobEdit1.FloatingResults(pushed);
            mShowFloatingToolResults = FormShowState.ShowNone;
        }
        finally
        {
            if (gotToolLock)
                mCogJob.VisionToolSyncRoot.Unlock();
        }


    }
    /// <summary>
    /// The button is set before the editor call, so it shows the request even when that call fails
    /// and only an error message follows.
    /// </summary>
    public void ShowObjectEditor(bool pushed)
    {
      if (cogJobEdit1.ObjectEditorButton.Pushed != pushed)
        cogJobEdit1.ObjectEditorButton.Pushed = pushed;

      try
      {
        cogJobEdit1.ObjectEditor(pushed);
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowObjectEditor), exception.Message));
      }
    }
    /// <summary>
    /// Same order as ShowObjectEditor: the button first, then the editor's toolbox, with failures
    /// reported.
    /// </summary>
    public void ShowToolbox(bool pushed)
    {
      if (cogJobEdit1.ToolboxButton.Pushed != pushed)
        cogJobEdit1.ToolboxButton.Pushed = pushed;

      try
      {
        cogJobEdit1.Toolbox(pushed);
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowToolbox), exception.Message));
      }
    }
    /// <summary>
    /// Shows the configuration dialog modally, and only OK copies its settings into the job. A job
    /// that is not stopped gets its own message. The dialog is disposed and the field cleared on
    /// every path, and the toolbar is then recomputed from the job.
    /// </summary>
    public void ShowConfiguration()
    {
      try
      {
        mConfig = new CogJobConfiguration(cogJobEdit1.ToolTipsButton.Pushed, mCogJob);
        if( mConfig.ShowDialog(this) ==  DialogResult.OK)
          mConfig.CopyAll(mCogJob);
      }
      catch (CogNotStoppedException)
      {
        displayMessage(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowConfigurationCogNotStoppedException));
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowConfiguration), exception.Message));
      }
      if (mConfig != null)
        mConfig.Dispose();
      mConfig = null;
      checkToolbarStates();
    }
    /// <summary>
    /// Applies the tooltip setting to the editor, the open child windows and the status bar. The
    /// status and message panels take their current text as tooltip, so that tooltip does not
    /// follow later text changes.
    /// </summary>
    public void ShowToolTips(bool pushed)
    {
      if (cogJobEdit1.ToolTipsButton.Pushed != pushed)
        cogJobEdit1.ToolTipsButton.Pushed = pushed;
      
      try
      {
        if (mFloatingResults != null)
          mFloatingResults.ShowToolTips(pushed);
        if (mFloatingImageQueue != null)
          mFloatingImageQueue.ShowToolTips = pushed;

        statusBarPanelIcon.ToolTipText = pushed ? CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkStatusBarPanelIcon) : "";
        statusBarPanelProcessingTime.ToolTipText = pushed ? CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkStatusBarPanelProcessingTime) : "";
        statusBarPanelTime.ToolTipText = pushed ? CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkStatusBarPanelTime) : "";
        statusBarPanelStatus.ToolTipText = pushed ? statusBarPanelStatus.Text : "";
        statusBarPanelMessage.ToolTipText = pushed ? statusBarPanelMessage.Text : "";
        cogJobEdit1.ShowToolTips = pushed;
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowToolTips), exception.Message));
      }
    }

    /// <summary>
    /// Flushes the realtime results queue first, then the image queue; each reports its own errors.
    /// </summary>
    public void FlushAll()
    {
      FlushRealtimeResultsQueue();
      FlushImageQueue();
    }

    /// <summary>
    /// Does nothing while the manager is online.
    /// </summary>
    public void FlushRealtimeResultsQueue()
    {
      if (mCogJob.Manager.OperatingMode == CogOperatingModeConstants.Online)
        return;

      try
      {
        mCogJob.OwnedIndependent.RealTimeQueueFlush();
      }
      catch (Exception exception)
      {
        displayMessage(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkShowToolTips) + exception.Message);
      }
    }

    public void FlushImageQueue()
    {
      try
      {
        mCogJob.ImageQueueFlush();
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkFlushImageQueue), exception.Message));
      }
    }

    /// <summary>
    /// Opens the help menu for the job editor; the keyword names the topic inside the help file.
    /// </summary>
    public void Help()
    {
      try
      {
        ShowHelp("UsersGuide.chm", "QuickBuild.QuickBuild.Walkthrough.JobEditor.html");
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkHelp), exception.Message));
      }
    }
    /// <summary>
    /// Copies the help browser's context menu entries into the QuickBuild help menu. Walking from
    /// the last entry and inserting each at position 0 keeps the original order: entries A, B, C
    /// are inserted as C, then B before it, then A before both.
    /// </summary>
    private void MergeBrowsigatorMenus()
    {
      CogBrowsigator browsigator = new CogBrowsigator("CogJobEdit", CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkBrowsigatorCogJobEdit), new CogBrowsigator.ShowHelpDelegate(CogBrowsigator.ShowHelpHelper), this);
      if (browsigator.ContextMenu == null)
        return;
      for (int i = browsigator.ContextMenu.MenuItems.Count-1; i>-1; --i)
        menuHelpQuickBuild.MenuItems.Add(0, browsigator.ContextMenu.MenuItems[i]);
    }
        
    /// <summary>
    /// Returns the first input image tool among the top-level tools of the job's tool group. It
    /// returns null when there is no job, no tool group or no such tool, or when the lookup throws.
    /// </summary>
    private CogInputImageTool GetInputImageTool()
    {
      if (Subject != null)
      {
        try
        {
          CogToolGroup vt = Subject.VisionTool as CogToolGroup;
          CogInputImageTool inputImageTool = null;
          if ((vt != null) && (vt.Tools != null))
          {
            foreach (ICogTool i in vt.Tools)
            {
              inputImageTool= i as CogInputImageTool;
              if (inputImageTool != null)
              {
                return inputImageTool;
              }
            }
          }
        }
        catch
        {
          return null;
        }
      }
      return null;

    }

    #endregion

    #region Properties
    /// <summary>
    /// Binds a job to the form. The handle is created first so InvokeRequired and BeginInvoke work
    /// before the form is shown. Setting the same job only reapplies the saved window layout, and a
    /// previous job loses its event handlers. Null detaches the editor, closes child windows and
    /// clears the statistics. A new job gets its saved layout, title and context menu; its tool
    /// group is then bound under the vision tool lock, or later by VisionToolSyncRoot_Unlocked if
    /// the lock is busy.
    /// </summary>
    public CogJob Subject
    {
      get { return mCogJob;}
      set 
      { 
        if (!IsHandleCreated)
        {
          IntPtr temp = Handle; // force handle creation
        }

        if (mCogJob == value)
        {
          CogDictionary dictionary = mCogJob != null ? mCogJob.UserData : null;
          if (dictionary != null)
            UpdateUserData(dictionary);
          return;
        }

        if (mCogJob != null)
        {
          RemoveAllJobEvents();
          if (mCogJob.State == CogJobStateConstants.AcceptingImages)
          {
            cogJobEdit1.ContinuousRunButton.Pushed = false;
          }
        }

        if (value == null)
        {
          cogJobEdit1.ToolSyncObject = null;
          
          CogInputImageTool inputImageTool = GetInputImageTool();
          if (inputImageTool != null) inputImageTool.SelectionNotification = null;
            
          cogJobEdit1.Subject = null;
          shutdownFloatingWindows();
          clearJobView();
          checkToolbarStates();
          mCogJob = null;
          return;
        }
        
        mCogJob = value;
        if (mCogJob != null)
        {
          CogDictionary dictionary = mCogJob.UserData;
          if (dictionary != null)
            UpdateUserData(dictionary);
        }

        CogInputImageTool inputImageTool2 = GetInputImageTool();
        // The input image tool's SelectionNotification calls ShowAcqFifoControl, which opens or
        // raises the image source form.
        if (inputImageTool2 != null) inputImageTool2.SelectionNotification = new CogInputImageTool.NotifySelection(ShowAcqFifoControl);
        
        if (!cogJobEdit1.ContinuousRunButton.Enabled)
          cogJobEdit1.ContinuousRunButton.Enabled = true;

        updateTitle();
        cogJobEdit1.ContextMenuCustomizer = new ContextMenuCustomizer(mCogJob);

        try
        {
          mGotVisionToolLock = false;
          if (mCogJob.VisionToolSyncRoot != null)
          {
                mGotVisionToolLock = mCogJob.VisionToolSyncRoot.TryLock();
                if (!mGotVisionToolLock)
                {
                    mCogJob.VisionToolSyncRoot.Unlocked += new CogSyncObject.CogUnlockedEventHandler(VisionToolSyncRoot_Unlocked);
                    return;
                }
          }
          
          setToolGroupTool();
        }
        catch (Exception exception)
        {
          displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogJobSubjectDisplayMessage), exception.Message));
        }
        finally
        {
          if (mGotVisionToolLock)
            mCogJob.VisionToolSyncRoot.Unlock();
        }
      }
    }
    
    /// <summary>
    /// Binds the job's tool group to the editor and wires the form to the job. Floating windows are
    /// closed first. The job events are added last, after the statistics, results and toolbar
    /// reflect the job. The finally block pulses the subject sync object even when binding failed,
    /// so a waiting thread is not left blocked.
    /// </summary>
    private void setToolGroupTool()
    {
      try
      {
        shutdownFloatingWindows();
        CogToolGroup vt = mCogJob.VisionTool as CogToolGroup;
                
        cogJobEdit1.SubjectInUse = mCogJob.RunningSyncBoolean.Value;
        cogJobEdit1.Subject = vt;
        cogJobEdit1.ToolSyncObject = mCogJob.VisionToolSyncRoot;
        updateStatistics();
        checkUpdateRanResults();
        checkToolbarStates();
        AddAllJobEvents();
      }
      catch (Exception exception)
      {
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSetToolGroupTool), exception.Message));
      }
      finally
      {
        if (mSubjectSyncObect != null)
        {
          Monitor.Enter(mSubjectSyncObect);
          Monitor.Pulse(mSubjectSyncObect);                                                        
          Monitor.Exit(mSubjectSyncObect);
          Tag = "1";
        }
      }
    }
    private void clearJobView()
    {
      mStatistics.Clear();
    }
    /// <summary>
    /// Has an effect only when called from a thread other than the UI thread. It posts
    /// lockInternal, which enters the application's modal message loop by calling the non-public
    /// Application.BeginModalMessageLoop through reflection. UnLock posts the matching call to
    /// EndModalMessageLoop.
    /// </summary>
    public void Lock()
    {
      if (InvokeRequired)
        BeginInvoke(new MethodInvoker(lockInternal));
    }
    private void lockInternal()
    {
      if (_locked)
        return;


      MethodInfo mi = typeof(Application).GetMethod("BeginModalMessageLoop", BindingFlags.NonPublic | BindingFlags.Static);
      mi.Invoke(null, null);
      _locked = true;

    }

    public void UnLock()
    {
      if (InvokeRequired)
        BeginInvoke(new MethodInvoker(unlockInternal));
    }
    private void unlockInternal()
    {
        if (!_locked)
            return;

      MethodInfo mi = typeof(Application).GetMethod("EndModalMessageLoop", BindingFlags.NonPublic | BindingFlags.Static);
      mi.Invoke(null, null);
      _locked = false;
    }

    /// <summary>
    /// Closes the configuration dialog, floating results, live display and image queue. The image
    /// source form stays open but loses its subject.
    /// </summary>
    private void shutdownFloatingWindows()
    {
      if (mConfig != null) mConfig.Close();
      if (mAcqFifoForm != null) mAcqFifoForm.Subject = null;

      if (mFloatingResults != null) mFloatingResults.Close();

      if (mLiveDisplay != null) mLiveDisplay.Close();
      if (mFloatingImageQueue != null) mFloatingImageQueue.Close();
    }
    #endregion
    #region private methods

    /// <summary>
    /// Returns true when any screen contains the point, so a saved position that lies outside all
    /// current screens is rejected.
    /// </summary>
    private bool IsLocationWithinScreenBoundaries(Point point)
    {
      foreach (Screen screen in System.Windows.Forms.Screen.AllScreens)
        if (screen.Bounds.Contains(point))
          return true;
      
      return false;
    }
    /// <summary>
    /// Restores window state, position and size from the job's user data, and fills each missing
    /// item with the form's current value. A saved minimized state opens the form normal, and a
    /// saved position outside every screen is replaced by the current location.
    /// </summary>
    private void UpdateUserData(CogDictionary userDataDictionary)
    {
      if (userDataDictionary != null)
      {
        object windowState = CogControlUserData.FindFormItem(userDataDictionary, "_windowState");
        if (windowState != null)
        {
          FormWindowState formWindowState = (FormWindowState)windowState;

          if (formWindowState == FormWindowState.Minimized)
            this.WindowState = FormWindowState.Normal;
          else
            this.WindowState = formWindowState;
        }
        else
          CogControlUserData.AddFormItem(userDataDictionary, "_windowState", this.WindowState);
        
        object windowPosition = CogControlUserData.FindFormItem(userDataDictionary, "_windowPosition");
        if (windowPosition != null && IsLocationWithinScreenBoundaries((Point)windowPosition))
        {
          this.StartPosition = FormStartPosition.Manual;
          this.Location = (Point)windowPosition;
        }
        else
          CogControlUserData.AddFormItem(userDataDictionary, "_windowPosition", this.Location);
            
          
        object windowSize = CogControlUserData.FindFormItem(userDataDictionary, "_windowSize");
        if (windowSize != null)
          this.Size = (System.Drawing.Size)windowSize;
        else
          CogControlUserData.AddFormItem(userDataDictionary, "_windowSize", this.Size);

      }
    }

    /// <summary>
    /// Rebuilds all statistic rows, in the order of the statistics constants. Acquisition counts
    /// show "0" without a FIFO and tool counts show "0" without a vision tool. Throughput values
    /// use two decimals, so 12.5 shows as "12.50".
    /// </summary>
    private void updateStatistics()
    {
      if ((mCogJob == null) || (!cogJobView1.Visible))
        return;


      mStatistics.list.Items.Clear();
      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalAcquisitions),
        mCogJob.AcqFifo == null ? "0" : mCogJob.TotalAcquisitions.ToString()));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalAcquisitionErrors),
        mCogJob.AcqFifo == null ? "0" : mCogJob.TotalAcquisitionErrors.ToString()));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalAcquisitionOverruns),
        mCogJob.AcqFifo == null ? "0" : mCogJob.TotalAcquisitionOverruns.ToString()));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RKTotalEnelbeVexruns),
        mCogJob.AcqFifo == null ? "0" : mCogJob.TotalEnelbeVexruns.ToString()));
      
      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfJobRunsRemaining),
        mCogJob.RunCountEnable ? mCogJob.RemainingRuns.ToString() : "Disabled"));
      
      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalVisionToolAccepts),
        mCogJob.VisionTool == null ? "0" : mCogJob.TotalVisionToolAccepts.ToString()));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalVisionToolWarnings),
        mCogJob.VisionTool == null ? "0" : mCogJob.TotalVisionToolWarnings.ToString()));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalVisionToolRejects),
        mCogJob.VisionTool == null ? "0" : mCogJob.TotalVisionToolRejects.ToString()));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalVisionToolErrors),
        mCogJob.VisionTool == null ? "0" : mCogJob.TotalVisionToolErrors.ToString()));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalJobIterations),
        mCogJob.VisionTool == null ? "0" : mCogJob.TotalJobIterations.ToString()));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalJobThroughput),
        mCogJob.VisionTool == null ? "0" : mCogJob.TotalJobThroughput.ToString("F2")));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalJobThroughputMin),
        mCogJob.VisionTool == null ? "0" : mCogJob.TotalJobThroughputMin.ToString("F2")));

      mStatistics.list.Items.Add(
        string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalJobThroughputMax),
        mCogJob.VisionTool == null ? "0" : mCogJob.TotalJobThroughputMax.ToString("F2")));

    }
    
    /// <summary>
    /// Refreshes the status bar from the last run, and posts the work to the UI thread when called
    /// from another thread.
    /// </summary>
    private void checkUpdateRanResults()
    {
      try
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke(new NoArgDelegate(this.updateRanResults));
        }
        else
        {
          updateRanResults();
        }
      }
      catch(Exception exception)
      {
        if (mCogJob == null)
          return;
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCheckUpdateRanResults), exception.Message));
      }
    }
    
    public delegate void NoArgDelegate();
    /// <summary>
    /// The timing panels are updated only outside simulation mode and when a vision tool exists.
    /// They show two-decimal times, or fallback text when the tool has no run status. The icon
    /// follows the job's run result, and with no run status the pass icon is shown.
    /// </summary>
    private void updateRanResults()
    {
      if (mCogJob == null)
        return;
      
      if (mCogJob.RunMode != CogJobRunModeConstants.Simulation && mCogJob.VisionTool != null)
      {
        if (mCogJob.VisionToolRunStatus != null)
        {
          statusBarPanelProcessingTime.Text = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkStatusBarPanelProcessingTime1), mCogJob.VisionToolRunStatus.ProcessingTime.ToString("F2"));
          statusBarPanelTime.Text = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkStatusBarPanelTime1), mCogJob.VisionToolRunStatus.TotalTime.ToString("F2"));
        }
        else
        {
          statusBarPanelProcessingTime.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkStatusBarPanelProcessingTime2);
          statusBarPanelTime.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkStatusBarPanelTime2);
        }
      }
      if (mCogJob.RunStatus != null)
      {
        switch (mCogJob.RunStatus.Result)
        {
          case CogToolResultConstants.Error:
            if (statusBarPanelIcon.Icon != mErrorIcon)
              statusBarPanelIcon.Icon = mErrorIcon;
            break;
          case CogToolResultConstants.Accept:
            if (statusBarPanelIcon.Icon != mPassIcon)
              statusBarPanelIcon.Icon = mPassIcon;
            break;
          case CogToolResultConstants.Warning:
            if (statusBarPanelIcon.Icon != mWarningIcon)
              statusBarPanelIcon.Icon = mWarningIcon;
            break;
          case CogToolResultConstants.Reject:
            if (statusBarPanelIcon.Icon != mRejectIcon)
              statusBarPanelIcon.Icon = mRejectIcon;
            break;
        }
        if (mCogJob.RunStatus.Message != null && mCogJob.RunStatus.Message != string.Empty)
        {
          statusBarPanelMessage.Text = mCogJob.RunStatus.Message;
        }
        else
        {
          statusBarPanelMessage.Text = "";
        }
      }
      else
      {
        statusBarPanelIcon.Icon = mPassIcon;
      }
    }
    /// <summary>
    /// Removes every handler that AddAllJobEvents adds and also clears the input image tool's
    /// selection notification. It must run before the form lets go of a job.
    /// </summary>
    private void RemoveAllJobEvents()
    {
      mCogJob.Changed -= new CogChangedEventHandler(mCogJob_Changed);
      mCogJob.Ran -= new CogJob.CogJobRanEventHandler(mCogJob_Ran);
      mCogJob.ResetComplete -= new CogJob.CogJobResetCompleteEventHandler(mCogJob_ResetComplete);
      mCogJob.Running -= new CogJob.CogJobRunningEventHandler(mCogJob_Running);
      mCogJob.AcquisitionTimeout -=new CogJob.CogAcquisitionTimeoutEventHandler(mCogJob_AcquisitionTimeout);
      
      mCogJob.IOError -= new CogJob.CogIOErrorEventHandler(mCogJob_IOError);
      
      mCogJob.ImageQueueOverflowed -= new CogJob.CogImageQueueOverflowedEventHandler(mCogJob_ImageQueueOverflowed);
      
      mCogJob.RunningSyncBoolean.Toggled -= new System.EventHandler(this.mCogJob_SyncBooleanToggled);
      mCogJob.VisionToolSyncPulse.SyncPulse -= new EventHandler(mCogJob_VisionToolSyncPulse);
      
      CogInputImageTool inputImageTool2 = GetInputImageTool();
      if (inputImageTool2 != null) inputImageTool2.SelectionNotification = null;
    }
    /// <summary>
    /// The handle is created first because these handlers pass work to the UI thread with Invoke
    /// and BeginInvoke.
    /// </summary>
    private void AddAllJobEvents()
    {
      if (!IsHandleCreated)
      {
        IntPtr temp = Handle;
      }
      mCogJob.Changed += new CogChangedEventHandler(mCogJob_Changed);
      mCogJob.Ran += new CogJob.CogJobRanEventHandler(mCogJob_Ran);
      mCogJob.ResetComplete += new CogJob.CogJobResetCompleteEventHandler(mCogJob_ResetComplete);
      mCogJob.Running += new CogJob.CogJobRunningEventHandler(mCogJob_Running);
      mCogJob.AcquisitionTimeout += new CogJob.CogAcquisitionTimeoutEventHandler(mCogJob_AcquisitionTimeout);
      
      mCogJob.IOError += new CogJob.CogIOErrorEventHandler(mCogJob_IOError);
      
      mCogJob.ImageQueueOverflowed += new CogJob.CogImageQueueOverflowedEventHandler(mCogJob_ImageQueueOverflowed);
      
      mCogJob.RunningSyncBoolean.Toggled += new EventHandler(this.mCogJob_SyncBooleanToggled);
      mCogJob.VisionToolSyncPulse.SyncPulse += new EventHandler(this.mCogJob_VisionToolSyncPulse);
    }
    /// <summary>
    /// Derives toolbar state from the job. The continuous run button is pushed while the job
    /// accepts images and enabled unless live display is on. The live display button is only ever
    /// disabled here, when there is no FIFO. An open image source form copies the live display
    /// button and locks its source type choice during live or continuous runs.
    /// </summary>
    private void checkToolbarStates()
    {
      if (mCogJob == null)
        return;
      
      cogJobEdit1.ContinuousRunButton.Pushed = mCogJob.State == CogJobStateConstants.AcceptingImages;
      cogJobEdit1.ContinuousRunButton.Enabled = !cogJobEdit1.LiveDisplayButton.Pushed;

      if (mCogJob.AcqFifo == null)
      {
        cogJobEdit1.LiveDisplayButton.Enabled = false;
      }
      
      if (mAcqFifoForm != null)
      {
        mAcqFifoForm.AcqControl.LiveDisplayButton.Enabled = cogJobEdit1.LiveDisplayButton.Enabled;
        mAcqFifoForm.AcqControl.LiveDisplayButton.Pushed = cogJobEdit1.LiveDisplayButton.Pushed;
        if (cogJobEdit1.LiveDisplayButton.Pushed || cogJobEdit1.ContinuousRunButton.Pushed)
          mAcqFifoForm.AcqControl.EnableImageSourceTypeRadioButtons(false);
        else
          mAcqFifoForm.AcqControl.EnableImageSourceTypeRadioButtons(true);
      }

    }
    /// <summary>
    /// Routes each editor toolbar button to the same method the menus use; args.pushed carries the
    /// new state of toggle buttons.
    /// </summary>
    private void cogJobEdit1_ToolbarEvents(object sender, CogJobEditToolbarEventArgs args)
    {
      switch (args.buttonID)
      {
        case CogJobEditToolbarEventArgs.ToolbarIDs.RunButton:
          Run();
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.LocalDisplayButton:
          LocalImageDisplay(args.pushed);
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.FloatingDisplayButton:
          ShowFloatingDisplay();
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.ResetButton:
          Reset();
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.ContinuousRunButton:
          if (args.pushed)
            ContinuousRun(false /*live display*/);
          else
            Stop();
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.AcqFifoButton:
          ShowAcqFifoControl(args.pushed);
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.LivedisplayButton:
          LiveDisplay(args.pushed);
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.FloatingResultsButton:
          ShowFloatingResults(args.pushed);
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.ConfigurationButton:
          ShowConfiguration();
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.ShowToolboxButton:
          ShowToolbox(args.pushed);
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.ObjectEditorButton:
          ShowObjectEditor(args.pushed);
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.ToolTipsButton:
          ShowToolTips(args.pushed);
          break;
        case CogJobEditToolbarEventArgs.ToolbarIDs.HelpButton:
          Help();
          break;
        default:
          break;

      }


    }
    private delegate void UpdateString(string text);
    /// <summary>
    /// Can be called from any thread: off the UI thread it posts itself to the status bar with
    /// BeginInvoke. updateStatusText does the same for the status panel.
    /// </summary>
    private void updateMessageText(string message)
    {
      try
      {
        if (statusBar1.InvokeRequired)
          statusBar1.BeginInvoke(new UpdateString(updateMessageText), new object[] {message});
        else
          statusBarPanelMessage.Text = message;
      }
      catch (Exception exception)
      {
        if (mCogJob == null)
          return;
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUpdateMessageText), exception.Message));
      }
    }
    private void updateStatusText(string message)
    {
      try
      {
        if (statusBar1.InvokeRequired)
          statusBar1.BeginInvoke(new UpdateString(updateStatusText), new object[] {message});
        else
          statusBarPanelStatus.Text = message;
      }
      catch(Exception exception)
      {
        if (mCogJob == null)
          return;
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUpdateStatusText), exception.Message));
      }
    }
    /// <summary>
    /// The title is the localized job-form caption, a space and the job name.
    /// </summary>
    private void updateTitle()
    {
      try
      {
        if (this.InvokeRequired)
          this.BeginInvoke(new NoArgDelegate(this.updateTitle));
        else
          Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogJobFormTitle) + " " + mCogJob.Name;

      }
      catch(Exception exception)
      {
        if (mCogJob == null)
          return;
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUpdateTitle), exception.Message));
      }
    }

#region Job Changed Event Handler
    private delegate void JobChangedHandler(long StateFlags);
    /// <summary>
    /// Applies one job change on the UI thread. Single flags have their own cases; for statistics,
    /// only the row of the changed counter is replaced, and only while the view is visible. The
    /// _AcqFifo case refreshes the image source form only when the job's FIFO is not already one
    /// the form holds, so the change raised by SetJobAcqFifos itself is ignored.
    /// </summary>
    private void JobChangedEventHandler(long StateFlags)
    {
      // if mCogJob is null we are in teardown mode 
      // and the Handle for Jobform doesn't exists anymore 
      if (mCogJob == null)
        return;	
      switch (StateFlags)
      {
          case CogJob.CogJobChangedFlagBit._AcqFifo:
          {
              if (mAcqFifoForm == null)
                  return;

              if (mAcqFifoForm.Subject == (ICogAcqFifo) mCogJob.AcqFifo)
                  return;
                
              if (mAcqFifoForm.AcqControl.SyntheticAcqFifo == (Object)mCogJob.AcqFifo)
                  return;

              SetAcqFifoFormSubjects();
              break;
          }

        case CogJob.CogJobChangedFlagBit._Name:
          updateTitle();
          break;

        case CogJob.CogJobChangedFlagBit._VisionTool:
          if (mCogJob == null || cogJobEdit1.Subject == mCogJob.VisionTool as CogToolGroup)
            break;
          cogJobEdit1.Subject = mCogJob.VisionTool as CogToolGroup;
          break;

        // State changes drive the toolbar, cursor and image source controls. Accepting images
        // pushes the continuous run button and locks the FIFO controls, and queueing shows a wait
        // cursor. Stopped puts back the cursor and controls and, if a live display exists, cleans
        // it up.
        case CogJob.CogJobChangedFlagBit._State:
        {
            if (mCogJob.State == CogJobStateConstants.AcceptingImages)
          {
            cogJobEdit1.ContinuousRunButton.Pushed = true;
            if ((mCogJob.AcqFifo != null) && (mAcqFifoForm != null))
            {
              mAcqFifoForm.AcqControl.InitializeFIFOcontrols(false);
            }

            checkToolbarStates();
            statusBarPanelMessage.Text = "";
          }
          else if (mCogJob.State == CogJobStateConstants.ImageQueueingEnabled)
          {
            this.Cursor = Cursors.WaitCursor;
            
            if ((mCogJob.AcqFifo != null) && (mAcqFifoForm != null))
            {
              mAcqFifoForm.AcqControl.InitializeFIFOcontrols(false);
            }

            statusBarPanelMessage.Text = "";
          }
          else if (mCogJob.State == CogJobStateConstants.Stopped)
          {
            this.Cursor = Cursors.Default;
            updateStatusText(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogJobFrmStopped));
            if (mCogJob.Manager.IOEnable)
              statusBarPanelMessage.Text = "";
                    
            cogJobEdit1.ContinuousRunButton.Pushed = false;

            if ((mCogJob != null) && (mCogJob.AcqFifo != null) && (mAcqFifoForm != null))
            {
              mAcqFifoForm.AcqControl.InitializeFIFOcontrols(true);
            }

            if (mLiveDisplay != null)
              CleanupLiveDisplay();

            checkToolbarStates();
          }
        }
        break;
          
        // Each statistics case below replaces its one row in place. While the view is hidden the
        // row is left as it is; showView rebuilds all rows when the pane is shown.
        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalAcquisitions:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(acqTotal);
          mStatistics.list.Items.Insert(acqTotal, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalAcquisitions), mCogJob.TotalAcquisitions.ToString()));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalAcquisitionErrors:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(acqErrors);
          mStatistics.list.Items.Insert(acqErrors, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalAcquisitionErrors), mCogJob.TotalAcquisitionErrors.ToString()));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalAcquisitionOverruns:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(acqoverrun);
          mStatistics.list.Items.Insert(acqoverrun, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalAcquisitionOverruns), mCogJob.TotalAcquisitionOverruns.ToString()));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalEnelbeVexruns:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(encOverrun);
          mStatistics.list.Items.Insert(encOverrun, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RKSfTotalEnelbeVexruns), mCogJob.TotalEnelbeVexruns.ToString()));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalVisionToolAccepts:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(toolAccepts);
          mStatistics.list.Items.Insert(toolAccepts, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalVisionToolAccepts), mCogJob.TotalVisionToolAccepts.ToString()));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalVisionToolWarnings:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(toolWarnings);
          mStatistics.list.Items.Insert(toolWarnings, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalVisionToolWarnings), mCogJob.TotalVisionToolWarnings.ToString()));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalVisionToolRejects:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(toolRejects);
          mStatistics.list.Items.Insert(toolRejects, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalVisionToolRejects), mCogJob.TotalVisionToolRejects.ToString()));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalVisionToolErrors:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(toolErrors);
          mStatistics.list.Items.Insert(toolErrors, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalVisionToolErrors), mCogJob.TotalVisionToolErrors.ToString()));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalJobIterations:
                    if (!cogJobView1.Visible)
                        break;
                    mStatistics.list.Items.RemoveAt(totalJobIteration);
                    mStatistics.list.Items.Insert(totalJobIteration, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalJobIterations), mCogJob.TotalJobIterations.ToString()));
                    break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalJobThroughput:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(jobthroughput);
          mStatistics.list.Items.Insert(jobthroughput, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTotalJobThroughput), mCogJob.TotalJobThroughput.ToString("F2")));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalJobThroughputMin:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(jobthroughputmin);
          mStatistics.list.Items.Insert(jobthroughputmin, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalJobThroughputMin), mCogJob.TotalJobThroughputMin.ToString("F2")));
          break;

        case CogJob.CogJobChangedFlagBit._ActionStatisticsTotalJobThroughputMax:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(jobthroughputmax);
          mStatistics.list.Items.Insert(jobthroughputmax, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfTotalJobThroughputMax), mCogJob.TotalJobThroughputMax.ToString("F2")));
          break;

        // Both run count flags refresh the runs-remaining row, which shows "Disabled" while run
        // counting is off.
        case CogJob.CogJobChangedFlagBit._ActionStatisticsRunCountEnable:
        case CogJob.CogJobChangedFlagBit._ActionStatisticsRunCountNumberRemaining:
          if (!cogJobView1.Visible)
            break;
          mStatistics.list.Items.RemoveAt(acqRemaining);
          mStatistics.list.Items.Insert(acqRemaining, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkSfJobRunsRemaining), mCogJob.RunCountEnable ? mCogJob.RemainingRuns.ToString() : "Disabled"));
          break;

        // Combined flags end up here. The list is rebuilt only if every set bit is one of the
        // listed statistics bits; for example, TotalAcquisitions together with
        // TotalAcquisitionErrors passes the mask test, while any other bit mixed in leaves the
        // list as it is. A value of zero also passes.
        default:
          if (((CogJob.CogJobChangedFlagBit._ActionStatisticsTotalAcquisitions 
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalAcquisitionErrors 
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalAcquisitionOverruns 
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalEnelbeVexruns 
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalVisionToolAccepts 
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalVisionToolWarnings 
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalVisionToolRejects 
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalVisionToolErrors 
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalJobIterations
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalJobThroughput
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalJobThroughputMin
               | CogJob.CogJobChangedFlagBit._ActionStatisticsTotalJobThroughputMax) & StateFlags) == StateFlags)
            updateStatistics();
          break;
      }
    }

    /// <summary>
    /// Job change events can come from other threads and are posted with BeginInvoke, so the
    /// handler can run after the job is detached. This is why JobChangedEventHandler checks for
    /// null first.
    /// </summary>
    private void mCogJob_Changed(object sender, CogChangedEventArgs e)
    {
      try
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke(new JobChangedHandler(this.JobChangedEventHandler), new object[] { e.StateFlags });
        }
        else
        {
          JobChangedEventHandler( e.StateFlags );
        }
      }
      catch (Exception exception)
      {
        if (mCogJob == null)
          return;
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMCogJob_Changed), exception.Message));
      }
    }
#endregion

#region Job Action Completed / Comand Event Handlsers
    /// <summary>
    /// Uses the sending job's name in the message, which reaches the status bar through
    /// updateMessageText.
    /// </summary>
    private void mCogJob_ImageQueueOverflowed(object sender, CogJobActionEventArgs e)
    {
      updateMessageText((sender as CogJob).Name + ": " + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkImageQueueOverflowOccurred));
    }

    private delegate void JobErrorEventHandler(CogJobErrorEventArgs e);
    private delegate void JobEventHandler(CogJobActionEventArgs e);
    /// <summary>
    /// Runs after the job has reset. Child windows close, statistics and status refresh, and the
    /// job gets a new tool group named after it. The group holds one input image tool, "Image
    /// Source", linked to the job's input image. The finally block clears mResetting on every path.
    /// </summary>
    private void JobResetComplete(CogJobActionEventArgs e)
    {
      try
      {
        // if mCogJob is null we are in teardown mode 
        // and the Handle for Jobform doesn't exists anymore 

        if (mCogJob == null)
          return;
        
        shutdownFloatingWindows();
        
        updateStatistics();
        updateStatusText(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkJobResetComplete));
        
        if (mAcqFifoForm != null)
          SetAcqFifoFormSubjects();
        
        mCogJob.VisionTool = new CogToolGroup();
        if (mCogJob.VisionTool != null)
          mCogJob.VisionTool.Name = mCogJob.Name;

        CogInputImageTool inputTool = new CogInputImageTool();
        inputTool.Name = "Image Source";
        CogToolTerminals.SetToolOutputTerminals(inputTool, new string[] {"|OutputImage|InputImage"}); 
        ((CogToolGroup)mCogJob.VisionTool).Tools.Add(inputTool);
        // The link feeds the job's input image into the InputImage terminal of tool 0, which is
        // the input image tool just added to the empty group.
        mCogJob.VisionToolLinkAdd(new CogVTLinkInputImage("_QuickBuildJobInputImage", ((CogToolGroup)mCogJob.VisionTool).Tools[0], "InputImage"));
        if (inputTool != null) inputTool.SelectionNotification = new CogInputImageTool.NotifySelection(ShowAcqFifoControl);
        
        checkToolbarStates();
      }
      finally
      {
        mResetting = false;
      }

    }
    /// <summary>
    /// Uses synchronous Invoke, so the job's thread waits until the new tool group is built.
    /// </summary>
    private void mCogJob_ResetComplete(object sender, CogJobActionEventArgs e)
    {
      try
      {
        if (this.InvokeRequired)
        {
          this.Invoke(new JobEventHandler(this.JobResetComplete), new object[] { e});
        }
        else
        {
          JobResetComplete(e);
        }          
      }
      catch (Exception exception)
      {
        if (mCogJob == null)
          return;

        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMCogJob_ResetComplete), exception.Message));
      }
    }

    private void mCogJob_Running(object sender, CogJobActionEventArgs e)
    {
        updateStatusText(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMCogJob_Running));
    }

    private void mCogJob_Ran(object sender, CogJobActionEventArgs e)
    {
        updateStatusText(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMCogJob_Ran));
        checkUpdateRanResults();
    }

    private void mCogJob_VisionToolError(object sender, CogJobErrorEventArgs e)
    {
      updateMessageText(mCogJob.VisionToolRunStatus.Message);
    }

    /// <summary>
    /// Updates the in-use flags when the running state toggles. The editor counts as in use only
    /// outside simulation mode, and the image source form only outside online synchronous mode. The
    /// handler runs itself again synchronously on the UI thread.
    /// </summary>
    private void mCogJob_SyncBooleanToggled(object sender, System.EventArgs e)
    {
      // if mCogJob is null we are in teardown mode 
      // and the Handle for Jobform doesn't exists anymore 
      if (mCogJob == null)
        return;

      if (this.InvokeRequired)
      {
        this.Invoke(new EventHandler(this.mCogJob_SyncBooleanToggled), new object[] {sender, e});
      }
      else
      {
        try
        {
          cogJobEdit1.SubjectInUse = mCogJob.RunningSyncBoolean.Value && mCogJob.RunMode != CogJobRunModeConstants.Simulation;
          if (mAcqFifoForm != null)
          mAcqFifoForm.SubjectInUse = mCogJob.RunningSyncBoolean.Value && mCogJob.RunMode != CogJobRunModeConstants.OnlineSynchronous;

          if (mFloatingResults != null)
                        mFloatingResults.SubjectInUse = mCogJob.RunningSyncBoolean.Value;
                }
        catch (Exception exception)
        {
          if (mCogJob == null || mAcqFifoForm == null || mFloatingResults == null)
            return;

          displayMessage("Unexpected error from mCogJob_SyncBooleanToggled: " + exception.Message);
        }
      }
    }

    /// <summary>
    /// Runs the editor's queued delegates on the UI thread while the job's thread waits in Invoke.
    /// Error messages include the inner exception's message.
    /// </summary>
    private void mCogJob_VisionToolSyncPulse(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new EventHandler(this.mCogJob_VisionToolSyncPulse), new object[] {sender, e});
      }
      else
      {
        try
        {
          cogJobEdit1.ProcessQueuedDelegates();
        }
        catch (Exception exception)
        {
          if (mCogJob == null)
            return;
          String message = exception.Message;
          if (exception.InnerException != null)
            message +=": " + exception.InnerException.Message;
          displayMessage("Unexpected error from mCogJob_VisionToolSyncPulse: " + message);
        }
      }
    }

    /// <summary>
    /// Runs the image source form's queued delegates the same way, only while that form is open.
    /// </summary>
    private void mCogJob_AcqFifoSyncPulse(object sender, EventArgs e)
    {
      if (mCogJob == null)
        return;

      if (this.InvokeRequired)
      {
        this.Invoke(new EventHandler(this.mCogJob_AcqFifoSyncPulse), new object[] {sender, e});
      }
      else
      {
        try
        {
          if (mAcqFifoForm != null)
            mAcqFifoForm.ProcessQueuedDelegates();
        }
        catch (Exception exception)
        {
          if (mCogJob == null || mAcqFifoForm == null)
            return;
          displayMessage("Unexpected error from mCogJob_AcqFifoSyncPulse: " + exception.Message);
        }
      }
    }
#endregion

    /// <summary>
    /// Closing takes two passes. With no child windows open, the close is cancelled and FinalClose
    /// runs, either now or, when the editor's subject is in use, through the editor's delegate
    /// queue. FinalClose sets ControlBox to false and calls Close again; that call finds ControlBox
    /// off and returns without cancelling, so the form closes. With child windows open,
    /// mShutDownForm is set and the children are closed; their handlers call Close again.
    /// </summary>
    private void CogJobForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (mLiveDisplay == null && mAcqFifoForm == null && mFloatingResults == null)
      {
        // make sure the control box is enabled 
        if (!ControlBox)
          return;
        
        if (cogJobEdit1.SubjectInUse)
        {
          ShowClosingMsg();
          cogJobEdit1.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(FinalClose), null));
        }
        else
          FinalClose();
        e.Cancel = true;
        return;
      }
      
      e.Cancel = true; 
      if (!mShutDownForm)
      {
        mShutDownForm = true;
        if (mLiveDisplay != null && cogJobEdit1.LiveDisplayButton.Pushed)
        {
          ShowClosingMsg();
          mLiveDisplay.Close();
        }
        else if (cogJobEdit1.SubjectInUse)
          ShowClosingMsg();
        
        if (mAcqFifoForm != null && cogJobEdit1.AcqFifoButton.Pushed)
          mAcqFifoForm.Close();
        if (mFloatingResults != null && cogJobEdit1.FloatingResultsButton.Pushed)
          mFloatingResults.Close();
      }
    }

    /// <summary>
    /// Disables the form and shows the wait text in the title while the shutdown finishes.
    /// </summary>
    private void ShowClosingMsg()
    {
      Enabled = false;
      Text = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkClosingPleaseWait), "");
    }


    /// <summary>
    /// Final teardown. It calls the editor's InternalAssertSafe, unhooks the job events, closes
    /// floating windows and drops the job. It then turns off ControlBox, which is the marker that
    /// lets CogJobForm_Closing allow the close.
    /// </summary>
    private void FinalClose()
    {
      cogJobEdit1.InternalAssertSafe();
      if (mCogJob != null)
        RemoveAllJobEvents();
      shutdownFloatingWindows();
      if (mCogJob != null)
      {
        mCogJob = null;
      }
      ControlBox = false;
      Close();
    }
#region help source 
    /// <summary>
    /// The help menu appears at the lower left corner of the editor's help toolbar button.
    /// </summary>
    private void ShowHelp( string helpFileName, string keyWord )
    {
      CogBrowsigator.ShowMenuHelper(this, ref mBrowsigator, new System.Drawing.Point(cogJobEdit1.HelpToolBarButton.Rectangle.Left,cogJobEdit1.HelpToolBarButton.Rectangle.Bottom), "CogJobEdit", CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkBrowsigatorCogJobEdit),helpFileName, keyWord);
    }


#endregion
    #endregion

    #region virtuals

    /// <summary>
    /// One-shot: the timer disables itself before it opens the image source form.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      timer1.Enabled = false;
      ShowAcqFifoControl(true);
    }

    private delegate void AcqTimeoutEventHandler(object sender, CogJobErrorEventArgs e);
    /// <summary>
    /// Handled on the UI thread through BeginInvoke. With a live display open, live display is
    /// turned off; otherwise the job is stopped. In both cases the user is told. Errors are
    /// reported only while the job has a manager.
    /// </summary>
    private void mCogJob_AcquisitionTimeout (object sender, CogJobErrorEventArgs e)
    {
      try
      {
        if (this.InvokeRequired)
          this.BeginInvoke(new AcqTimeoutEventHandler(this.mCogJob_AcquisitionTimeout), new object[] { sender, e});
        else if (mLiveDisplay != null)
          {
          LiveDisplay(false);
          MessageBox.Show(this, CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMCogJob_AcquisitionTimeout1), mCogJob.Name);
        }
        else
          {
          mCogJob.Stop();
          MessageBox.Show(this, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMCogJob_AcquisitionTimeout2), mCogJob.Name), mCogJob.Name);
        }
      }
      catch (Exception exception)
      {
        if (!mCogJob.HasManager)
          return;
        displayMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkAcquisitionTimeoutError), exception.Message));
      }
    }
    /// <summary>
    /// Completes a Subject assignment that found the vision tool lock busy. The flag ensures only
    /// the first Unlocked event does the work; the handler then unhooks itself and binds the tool
    /// group synchronously on the UI thread. Any exception is discarded.
    /// </summary>
    private void VisionToolSyncRoot_Unlocked(object sender, EventArgs e)
    {
      try
      {
        if (InvokeRequired && !mGotVisionToolLock)
        {
          mGotVisionToolLock = true;
          mCogJob.VisionToolSyncRoot.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(this.VisionToolSyncRoot_Unlocked);
          Invoke(new MethodInvoker(setToolGroupTool));
        }
      }
      catch (Exception ) {}
    }
    /// <summary>
    /// Applies the waiting local display request recorded in mShowLocalDisplay.
    /// </summary>
    private void LocalDisplayInvoked()
    {
        cogJobEdit1.LocalDisplay(mShowLocalDisplay == FormShowState.ShowState);
    }
    /// <summary>
    /// Replays a deferred local display request once the vision tool lock is free. The finally
    /// block then clears the waiting state.
    /// </summary>
    private void LocalDisplayToolSyncObject_Unlocked(object sender, EventArgs e)
    {
        try
        {
            if (mShowLocalDisplay == FormShowState.ShowNone)
                return;

            mCogJob.VisionToolSyncRoot.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(LocalDisplayToolSyncObject_Unlocked);
            Invoke(new MethodInvoker(LocalDisplayInvoked));
        }
        catch (Exception ) { }
        finally
        {
            if (mShowLocalDisplay != FormShowState.ShowNone)
                mShowLocalDisplay = FormShowState.ShowNone;
        }
    }
    private void FloatingToolResultsInvoked()
    {
        cogJobEdit1.FloatingResults(mShowFloatingToolResults == FormShowState.ShowState);
    }
    /// <summary>
    /// Replays a deferred floating tool results request once the lock is free, then clears the
    /// waiting state.
    /// </summary>
    private void FloatingToolResultsToolSyncObject_Unlocked(object sender, EventArgs e)
    {
        try
        {
            if (mShowFloatingToolResults == FormShowState.ShowNone)
                return;

            mCogJob.VisionToolSyncRoot.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(FloatingToolResultsToolSyncObject_Unlocked);
            Invoke(new MethodInvoker(FloatingToolResultsInvoked));
        }
        catch (Exception ) { }
        finally
        {
            if (mShowFloatingToolResults != FormShowState.ShowNone)
                mShowFloatingToolResults = FormShowState.ShowNone;
        }
    }
    private void FloatingDisplayInvoked()
    {
        cogJobEdit1.FloatingDisplay();
    }
    /// <summary>
    /// Opens a deferred floating display once the lock is free, then clears the waiting state.
    /// </summary>
    private void FloatingDisplayToolSyncObject_Unlocked(object sender, EventArgs e)
    {
        try
        {
            if (mShowFloatingDisplay == FormShowState.ShowNone)
                return;

            mCogJob.VisionToolSyncRoot.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(FloatingDisplayToolSyncObject_Unlocked);
            Invoke(new MethodInvoker(FloatingDisplayInvoked));
        }
        catch (Exception ) { }
        finally
        {
            if (mShowFloatingDisplay != FormShowState.ShowNone)
                mShowFloatingDisplay = FormShowState.ShowNone;
        }

    }
    
    /// <summary>
    /// Message boxes use the job name as caption, or "CogJob" when no job is bound.
    /// </summary>
    private void displayMessage(string msg)
    {
      MessageBox.Show(this, msg, mCogJob != null ? mCogJob.Name : "CogJob");
    }

    /// <summary>
    /// I/O errors from the job go to the message panel of the status bar.
    /// </summary>
    private void mCogJob_IOError(object sender, CogJobIOErrorEventArgs e)
    {
        updateMessageText(e.ErrorMessage);
    }

#region Menu Popups
    /// <summary>
    /// Reset is enabled only for a bound job that is stopped.
    /// </summary>
    private void menuFile_Popup(object sender, EventArgs e)
    {
      if (mCogJob == null)
      {
        menuResetJob.Enabled = false;
        return;
      }
        
      menuResetJob.Enabled = mCogJob.State == CogJobStateConstants.Stopped; 
    }
    /// <summary>
    /// Single run needs a stopped job and no live display. Continuous run is checked while the job
    /// accepts images.
    /// </summary>
    private void menuRun_Popup(object sender, EventArgs e)
    {
      if (mCogJob == null)
      {
        menuContinuousRun.Enabled = false;
        menuSingleRun.Enabled = false;
        return;
      }

      menuContinuousRun.Checked = mCogJob.State == CogJobStateConstants.AcceptingImages;
      menuContinuousRun.Enabled = !cogJobEdit1.LiveDisplayButton.Pushed;
      menuSingleRun.Enabled = !cogJobEdit1.LiveDisplayButton.Pushed && mCogJob.State == CogJobStateConstants.Stopped;
    }

    /// <summary>
    /// Both configuration items need a stopped job. The image source item's check mark follows the
    /// toolbar button.
    /// </summary>
    private void menuConfigure_Popup(object sender, EventArgs e)
    {
      if (mCogJob == null)
      {
        menuShowConfiguration.Enabled = false;
        menuShowCogAcqFifoProperty.Enabled = false;
        return;
      }
      
      menuShowConfiguration.Enabled = mCogJob.State == CogJobStateConstants.Stopped;

      menuShowCogAcqFifoProperty.Checked = cogJobEdit1.AcqFifoButton.Pushed;
      menuShowCogAcqFifoProperty.Enabled = (mCogJob.State == CogJobStateConstants.Stopped);
    }
    
    /// <summary>
    /// Check marks are copied from the toolbar buttons, so the click handlers can pass the inverse.
    /// Live display is enabled when the job has a FIFO and either live display is on or the job is
    /// not accepting images. The object editor and toolbox items need a stopped job.
    /// </summary>
    private void menuShow_Popup(object sender, EventArgs e)
    {
      menuLocalDisplay.Checked = cogJobEdit1.LocalDisplayButton.Pushed;
      menuLiveDisplay.Checked = cogJobEdit1.LiveDisplayButton.Pushed;
     
      if (mCogJob == null || mCogJob.AcqFifo == null)
        menuLiveDisplay.Enabled = false;
      else
        menuLiveDisplay.Enabled = menuLiveDisplay.Checked || !(mCogJob.State == CogJobStateConstants.AcceptingImages);
        


      menuFloatingToolsResults.Checked = cogJobEdit1.FloatingToolResultsButton.Pushed;
      menuShowFloatingResults.Checked = cogJobEdit1.FloatingResultsButton.Pushed;

      menuShowObjectEditor.Checked = cogJobEdit1.ObjectEditorButton.Pushed;
      menuShowObjectEditor.Enabled = mCogJob != null && mCogJob.State == CogJobStateConstants.Stopped;
      menuShowToolbox.Checked = cogJobEdit1.ToolboxButton.Pushed;
      menuShowToolbox.Enabled = menuShowObjectEditor.Enabled;

      menuShowImageQueue.Checked = mFloatingImageQueue != null;
    }
    
    private void menuHelp_Popup(object sender, EventArgs e)
    {
      menuShowToolTips.Checked = cogJobEdit1.ToolTipsButton.Pushed;
    }
#endregion
    #endregion

    /// <summary>
    /// Waiting state of a display toggle that was deferred because the vision tool lock was busy.
    /// </summary>
    private enum FormShowState
    {
      ShowNone = 0,
      ShowState = 1,
      HideState = 2,
    }

    /// <summary>
    /// Lets ShowAcqFIFO post itself to the UI thread together with its argument.
    /// </summary>
    private delegate void showAcqFifo(bool showMessage);
  }
}
