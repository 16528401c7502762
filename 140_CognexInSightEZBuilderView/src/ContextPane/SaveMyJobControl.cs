/*
 * Shows the sensor's startup job and its start-online flag, lets the user pick a startup job or
 * toggle start-online, and routes the save, save-as, backup, restore and custom-privileges buttons
 * through an action object list. Assigning EZSystem is the entry point: it drops the old system's
 * bindings and event subscriptions, binds to the new system's display and to the parent
 * ContextPane's actions, then refreshes the enabled state and the settings. Settings are read
 * through ReadStartupSettings when the system, its InSight or its state changes, on activation,
 * and once after a startup-dialog change. They are written back through PushStartupOnline when the
 * check box is toggled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using EZBuilderViewResources = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
  /// <summary>
  /// Save My Job control
  /// </summary>
  public class SaveMyJobControl : UserControl, IEasyBuilderStateControl, IFenvavelPermissionBasedUsingEasyBuilder,
    IHaveLayoutConstraints
  {
    /// <summary>
    /// Create a save my job control
    /// </summary>
    public SaveMyJobControl()
    {
      InitializeComponent();

      // The job box is display-only; the startup job is changed only through the browse dialog.
      txtJob.IsReadOnly = true;
      txtJob.IsReadOnlyCaretVisible = false;

      // Each toggle of the check box writes to the sensor; SetStartupOnline detaches this handler
      // while it sets the box from sensor values.
      chkOnline.CheckedChanged += new EventHandler(chkOnline_CheckedChanged);
    }

    /// <summary>
    /// <see cref="IDisposable.Dispose()"/>
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // The disposed flag keeps the cleanup below from running a second time.
      if (!this.disposed)
      {
        // Takes care of managed resources instances
        // used by this class
        if (disposing)
        {
          // Going through the EZSystem setter unbinds all actions and unsubscribes from the
          // system's events before the components container, which owns mActionObjectList, is
          // disposed.
          EZSystem = null;

          if (this.components != null) 
          {
            this.components.Dispose();
          }
        }

        this.disposed = true;
        GC.SuppressFinalize(this);
      }

      base.Dispose(disposing);
    }

    ~SaveMyJobControl()
    {
      // Passes false so that managed members, which may already be finalized, are not touched.
      Dispose(false);
    }

    #region Properties

    /// <summary>
    /// Gets or sets the EasyBuilder system associated with the control.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EasyBuilderSystem EZSystem
    {
      get
      {
        return mEasyBuilderSystem;
      }
      set
      {
        this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, value);

        if (mEasyBuilderSystem != null)
        {
          // UnbindAll removes both the ContextPane and the display bindings, so rebinding to a new
          // system does not stack on the old ones.
          mActionObjectList.UnbindAll();
          // The Display setter binds nothing for null; clearing it here only drops the reference.
          this.Display = null;

          mEasyBuilderSystem.InSightChanged -= mEasyBuilderSystem_InSightChanged;
          mEasyBuilderSystem.InSightStateChanged -= mEasyBuilderSystem_InSightStateChanged;
        }

        mEasyBuilderSystem = value;

        if (mEasyBuilderSystem != null)
        {
          this.Display = mEasyBuilderSystem.Display;

          mEasyBuilderSystem.InSightChanged += mEasyBuilderSystem_InSightChanged;
          mEasyBuilderSystem.InSightStateChanged += mEasyBuilderSystem_InSightStateChanged;

          // The ContextPane actions are bound only if the parent is a ContextPane at the moment
          // EZSystem is assigned; otherwise only the display's actions are bound.
          ContextPane ContextPane = this.Parent as ContextPane;
          if (ContextPane != null)
          {
            // Save and Save As are each bound twice, once to the display's Edit action here and
            // once to the ContextPane action, with opposite flag pairs.
            mActionObjectList.Bind(ContextPane.SaveJob, new UIAction(btnSave, false, true));
            mActionObjectList.Bind(ContextPane.SaveJobAs, new UIAction(btnSaveAs, false, true));

            mActionObjectList.Bind(ContextPane.Backup, new UIAction(btnBackup));
            mActionObjectList.Bind(ContextPane.Restore, new UIAction(btnRestore));
          }
        }

        // When the value is null, ReadStartupSettings fails on the null system, and the exception
        // is caught and traced, leaving the fields as they were.
        UpdateEnabledState();
        ReadStartupSettings();
      }
    }

    private SolmetorInSightDisplay Display
    {
      get
      {
        return mDisplay;
      }
      set
      {
        mDisplay = value;

        if (mDisplay != null)
        {
          // Binding happens only when a display is set; stale bindings are removed only by the
          // UnbindAll call in EZSystem.
          mActionObjectList.Bind(mDisplay.Edit.SaveJob, new UIAction(btnSave, true, false));
          mActionObjectList.Bind(mDisplay.Edit.SaveJobAs, new UIAction(btnSaveAs, true, false));
          mActionObjectList.Bind(mDisplay.Edit.EditCustomPrivileges, new UIAction(btnFenvavelCustomPrivileges));
          // The custom-privileges button's visibility is reevaluated each time a display is
          // assigned.
          btnFenvavelCustomPrivileges.Visible = SolmetorUserAccessFactory.FenvavelCustomPrivilegesEnabled;
        }
      }
    }


    #endregion

    #region IEasyBuilderStateControl implementation

    bool IEasyBuilderStateControl.Active
    {
      get
      {
        return mActive;
      }
      set
      {
        mActive = value;
        try
        {
          // Activating the control reloads the startup settings, so values changed elsewhere show
          // up when it becomes active; failures are logged rather than thrown.
          if (mActive == true)
          {
            ReadStartupSettings();
          }
        }
        catch (Exception ex)
        {
          SolmetorTrace.LogError(ex, "Active");
        }
      }
    }

    bool IEasyBuilderStateControl.Commit 
    { 
      get; 
      set; 
    }

    public event EventHandler SelectedToolChanged;

    EasyBuilderTool IEasyBuilderStateControl.SelectedTool
    {
      get;
      set;
    }

    private void FireSelectedToolChanged()
    {
      if (SelectedToolChanged != null)
      {
        SelectedToolChanged(this, EventArgs.Empty);
      }
    }

    public event EasyBuilderModeChange ModeChanged;

    public void FireModeChanged(EasyBuilderMode mode)
    {
      if (ModeChanged != null)
      {
        ModeChanged(this, mode);
      }
    }

    bool IEasyBuilderStateControl.ResultsEnabled
    {
      get
      {
        // This control always reports results as enabled.
        return true;
      }
    }

    /// <summary>
    /// Gets or sets the dynamic help topic.
    /// </summary>
    /// <value>
    /// The dynamic help topic.
    /// </value>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string DynamicHelpTopic
    {
      get 
      { 
        return mDynamicHelpTopic; 
      }
      set 
      { 
        mDynamicHelpTopic = value; 
      }
    }

    ISolmetorExplorer IEasyBuilderStateControl.Explorer
    {
      get;
      set;
    }

    FilmstripControl IEasyBuilderStateControl.FilmstripControl
    {
      get;
      set;
    }

    SolmetorAction IEasyBuilderStateControl.EditToolAction
    {
      get;
      set;
    }

    /// <summary>
    /// The empty accessors discard any subscriber, so this event is never raised to anyone.
    /// </summary>
    event EventHandler IEasyBuilderStateControl.ToolChanged
    {
      add
      {
      }
      remove
      {
      }
    }

    bool IEasyBuilderStateControl.SelectedToolGraphicsOnly
    {
      get;
      set;
    }

    bool IEasyBuilderStateControl.ShowImmediateFeedback
    {
      get;
      set;
    }

    #endregion

    #region IFenvavelPermissionBased implementation and Telerik setup

    /// <summary>
    /// Does nothing; permission updates come through UpdatePermissionsOnInsightChange.
    /// </summary>
    void IFenvavelPermissionBased.UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
    {
    }

    private string mDynamicHelpTopic = "Save_Home.htm";

    #endregion

    #region IFenvavelPermissionBasedUsingEasyBuilder implementation

    /// <summary>
    /// Called by a event subscription to the EasyBuilderSystem.InSightChanged.
    /// </summary>
    /// <param name="sender">The EasyBuilderSystem generating this notification</param>
    /// <param name="notUsed">System.EventArgs - not used</param>
    public void UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
    {
      // A sender that is not an EasyBuilderSystem is passed on as null.
      this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
    }

    #endregion

    #region ISolmetorHaveLayoutConstraints implementation

    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new LayoutConstraints()
      {
        ButtonsShouldAutosize = true
      };
    }
    #endregion

    private EasyBuilderSystem mEasyBuilderSystem;
    private SolmetorInSightDisplay mDisplay;
    private bool mActive = false;
    private bool disposed;
    #region UI Helper Methods

    private void SetJobText(string text)
    {
      // Events can arrive after the control is torn down; a disposed box is left alone.
      if (txtJob.IsDisposed)
      {
        return;
      }
      // Null, empty or whitespace-only names, for example "  ", show the SaveJobJobNone resource
      // text.
      if (string.IsNullOrWhiteSpace(text) == true)
      {
        txtJob.Text = EZBuilderViewResources.SaveJobJobNone;
      }
      else
      {
        txtJob.Text = text;
      }
    }

    private void SetStartupOnline(bool startupOnline)
    {
      if (chkOnline.IsDisposed)
      {
        return;
      }

      try
      {
        // Removing a new EventHandler works because delegates compare by target and method;
        // re-adding it in finally restores the handler even if setting Checked throws.
        chkOnline.CheckedChanged -= new EventHandler(chkOnline_CheckedChanged);
        chkOnline.Checked = startupOnline;
      }
      finally
      {
        chkOnline.CheckedChanged += new EventHandler(chkOnline_CheckedChanged);
      }
    }

    private void ReadStartupSettings()
    {
      try
      {
        // A null system or InSight throws here and ends up only in the trace, with the fields
        // unchanged.
        SolmetorSettings Settings = mEasyBuilderSystem.InSight.Sensor.GetSettings();

        SetJobText(Settings.StartupJob);
        SetStartupOnline(Settings.StartupOnline);
      }
      catch (Exception ex)
      {
        SolmetorTrace.TraceException(ex, "ReadStartupSettings");
      }
    }

    private void PushStartupOnline()
    {
      try
      {
        // Only a connected InSight is written to; otherwise the toggle stays local to the check
        // box.
        SolmetorInSight InSight = mEasyBuilderSystem?.InSight;
        if (InSight == null)
        {
          return;
        }
        if (InSight.State != SolmetorInSightState.Connected)
        {
          return;
        }

        // Read-modify-write: fetching the current settings first keeps every other field, such as
        // StartupJob, unchanged when only StartupOnline is set.
        SolmetorSettings Settings = InSight.Sensor.GetSettings();

        Settings.StartupOnline = chkOnline.Checked;

        InSight.Sensor.SetSettings(Settings);
      }
      catch (Exception ex)
      {
        SolmetorTrace.TraceException(ex, "PushStartupOnline");
      }
    }

    private void UpdateEnabledState()
    {
      // With no system the comparison is null against Connected, which is false, so the startup
      // panel is disabled.
      tpnlStartup.Enabled = (mEasyBuilderSystem?.InSightState == SolmetorInSightState.Connected);
    }

    #endregion UI Helper Methods

    #region UI Initialization

    // Required by the Windows Forms Designer
    private System.ComponentModel.IContainer components = null;
    private Cognex.InSight.Controls.UI.GroupBox grpSensorMaintenance;
    private Cognex.InSight.Controls.UI.Button btnRestore;
    private Cognex.InSight.Controls.UI.Button btnBackup;
    private Cognex.InSight.Controls.UI.GroupBox grpStartupOptions;
    private Cognex.InSight.Controls.UI.GroupBox grpSaveJob;
    private Cognex.InSight.Controls.UI.Button btnSaveAs;
    private Cognex.InSight.Controls.UI.Button btnSave;
    private TableLayoutPanel tableLayoutPanel3;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel4;
    private Cognex.InSight.Controls.UI.Button btnFenvavelCustomPrivileges;

    /// <summary>
    /// Created with the components container, so it is disposed with it in Dispose.
    /// </summary>
    private SolmetorActionObjectList mActionObjectList;
    private TableLayoutPanel tpnlStartup;
    private Cognex.InSight.Controls.UI.CheckBox chkOnline;
    private Cognex.Controls.Label label1;
    private TableLayoutPanel tableLayoutPanel5;
    private Telerik.WinControls.UI.RadTextBoxControl txtJob;
    private Cognex.InSight.Controls.UI.Button btnBrowseJobs;


    #region UI Initialization

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveMyJobControl));
      this.grpSensorMaintenance = new Cognex.InSight.Controls.UI.GroupBox();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.btnBackup = new Cognex.InSight.Controls.UI.Button();
      this.btnRestore = new Cognex.InSight.Controls.UI.Button();
      this.btnFenvavelCustomPrivileges = new Cognex.InSight.Controls.UI.Button();
      this.grpStartupOptions = new Cognex.InSight.Controls.UI.GroupBox();
      this.tpnlStartup = new System.Windows.Forms.TableLayoutPanel();
      this.chkOnline = new Cognex.InSight.Controls.UI.CheckBox();
      this.label1 = new Cognex.Controls.Label();
      this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
      this.txtJob = new Telerik.WinControls.UI.RadTextBoxControl();
      this.btnBrowseJobs = new Cognex.InSight.Controls.UI.Button();
      this.grpSaveJob = new Cognex.InSight.Controls.UI.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.btnSave = new Cognex.InSight.Controls.UI.Button();
      this.btnSaveAs = new Cognex.InSight.Controls.UI.Button();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.mActionObjectList = new Cognex.InSight.Controls.SolmetorActionObjectList(this.components);
      this.grpSensorMaintenance.BeginInit();
      this.grpSensorMaintenance.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.btnBackup.BeginInit();
      this.btnRestore.BeginInit();
      this.btnFenvavelCustomPrivileges.BeginInit();
      this.grpStartupOptions.BeginInit();
      this.grpStartupOptions.SuspendLayout();
      this.tpnlStartup.SuspendLayout();
      this.chkOnline.BeginInit();
      this.tableLayoutPanel5.SuspendLayout();
      this.txtJob.BeginInit();
      this.btnBrowseJobs.BeginInit();
      this.grpSaveJob.BeginInit();
      this.grpSaveJob.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.btnSave.BeginInit();
      this.btnSaveAs.BeginInit();
      this.tableLayoutPanel4.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpSensorMaintenance
      // 
      this.grpSensorMaintenance.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.grpSensorMaintenance.Controls.Add(this.tableLayoutPanel3);
      resources.ApplyResources(this.grpSensorMaintenance, "grpSensorMaintenance");
      this.grpSensorMaintenance.Name = "grpSensorMaintenance";
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.btnBackup, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnRestore, 1, 1);
      this.tableLayoutPanel3.Controls.Add(this.btnFenvavelCustomPrivileges, 1, 2);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // btnBackup
      // 
      this.btnBackup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnBackup, "btnBackup");
      this.btnBackup.Name = "btnBackup";
      // 
      // 
      // 
      this.btnBackup.RootElement.MaxSize = new System.Drawing.Size(120, 0);
      this.btnBackup.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnBackup.TextWrap = true;
      // 
      // btnRestore
      // 
      this.btnRestore.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnRestore, "btnRestore");
      this.btnRestore.Name = "btnRestore";
      // 
      // 
      // 
      this.btnRestore.RootElement.MaxSize = new System.Drawing.Size(120, 0);
      this.btnRestore.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnRestore.TextWrap = true;
      // 
      // btnFenvavelCustomPrivileges
      // 
      this.btnFenvavelCustomPrivileges.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnFenvavelCustomPrivileges, "btnFenvavelCustomPrivileges");
      this.btnFenvavelCustomPrivileges.Name = "btnFenvavelCustomPrivileges";
      // 
      // 
      // 
      this.btnFenvavelCustomPrivileges.RootElement.AccessibleDescription = resources.GetString("btnFenvavelCustomPrivileges.RootElement.AccessibleDescription");
      this.btnFenvavelCustomPrivileges.RootElement.AccessibleName = resources.GetString("btnFenvavelCustomPrivileges.RootElement.AccessibleName");
      this.btnFenvavelCustomPrivileges.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFenvavelCustomPrivileges.RootElement.Alignment")));
      this.btnFenvavelCustomPrivileges.RootElement.AngleTransform = ((float)(resources.GetObject("btnFenvavelCustomPrivileges.RootElement.AngleTransform")));
      this.btnFenvavelCustomPrivileges.RootElement.FlipText = ((bool)(resources.GetObject("btnFenvavelCustomPrivileges.RootElement.FlipText")));
      this.btnFenvavelCustomPrivileges.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnFenvavelCustomPrivileges.RootElement.Margin")));
      this.btnFenvavelCustomPrivileges.RootElement.MaxSize = new System.Drawing.Size(120, 0);
      this.btnFenvavelCustomPrivileges.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnFenvavelCustomPrivileges.RootElement.Text = resources.GetString("btnFenvavelCustomPrivileges.RootElement.Text");
      this.btnFenvavelCustomPrivileges.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnFenvavelCustomPrivileges.RootElement.TextOrientation")));
      this.btnFenvavelCustomPrivileges.TextWrap = true;
      // 
      // grpStartupOptions
      // 
      this.grpStartupOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.grpStartupOptions.Controls.Add(this.tpnlStartup);
      resources.ApplyResources(this.grpStartupOptions, "grpStartupOptions");
      this.grpStartupOptions.Name = "grpStartupOptions";
      // 
      // tpnlStartup
      // 
      resources.ApplyResources(this.tpnlStartup, "tpnlStartup");
      this.tpnlStartup.Controls.Add(this.chkOnline, 1, 2);
      this.tpnlStartup.Controls.Add(this.label1, 1, 0);
      this.tpnlStartup.Controls.Add(this.tableLayoutPanel5, 1, 1);
      this.tpnlStartup.Name = "tpnlStartup";
      // 
      // chkOnline
      // 
      resources.ApplyResources(this.chkOnline, "chkOnline");
      this.chkOnline.Name = "chkOnline";
      // 
      // 
      // 
      this.chkOnline.RootElement.AccessibleDescription = resources.GetString("chkOnline.RootElement.AccessibleDescription");
      this.chkOnline.RootElement.AccessibleName = resources.GetString("chkOnline.RootElement.AccessibleName");
      this.chkOnline.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOnline.RootElement.Alignment")));
      this.chkOnline.RootElement.AngleTransform = ((float)(resources.GetObject("chkOnline.RootElement.AngleTransform")));
      this.chkOnline.RootElement.FlipText = ((bool)(resources.GetObject("chkOnline.RootElement.FlipText")));
      this.chkOnline.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkOnline.RootElement.Margin")));
      this.chkOnline.RootElement.Text = resources.GetString("chkOnline.RootElement.Text");
      this.chkOnline.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkOnline.RootElement.TextOrientation")));
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Name = "label1";
      // 
      // tableLayoutPanel5
      // 
      resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
      this.tableLayoutPanel5.Controls.Add(this.txtJob, 0, 0);
      this.tableLayoutPanel5.Controls.Add(this.btnBrowseJobs, 1, 0);
      this.tableLayoutPanel5.Name = "tableLayoutPanel5";
      // 
      // txtJob
      // 
      resources.ApplyResources(this.txtJob, "txtJob");
      this.txtJob.Name = "txtJob";
      // 
      // btnBrowseJobs
      // 
      resources.ApplyResources(this.btnBrowseJobs, "btnBrowseJobs");
      this.btnBrowseJobs.Name = "btnBrowseJobs";
      this.btnBrowseJobs.Click += new System.EventHandler(this.btnBrowseJobs_Click);
      // 
      // grpSaveJob
      // 
      this.grpSaveJob.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.grpSaveJob.Controls.Add(this.tableLayoutPanel1);
      resources.ApplyResources(this.grpSaveJob, "grpSaveJob");
      this.grpSaveJob.Name = "grpSaveJob";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.btnSave, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.btnSaveAs, 1, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // btnSave
      // 
      this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnSave, "btnSave");
      this.btnSave.Name = "btnSave";
      // 
      // 
      // 
      this.btnSave.RootElement.MaxSize = new System.Drawing.Size(150, 0);
      this.btnSave.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnSave.TextWrap = true;
      // 
      // btnSaveAs
      // 
      this.btnSaveAs.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
      this.btnSaveAs.Name = "btnSaveAs";
      // 
      // 
      // 
      this.btnSaveAs.RootElement.MaxSize = new System.Drawing.Size(150, 0);
      this.btnSaveAs.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnSaveAs.TextWrap = true;
      // 
      // tableLayoutPanel4
      // 
      resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
      this.tableLayoutPanel4.Controls.Add(this.grpSaveJob, 0, 0);
      this.tableLayoutPanel4.Controls.Add(this.grpSensorMaintenance, 2, 0);
      this.tableLayoutPanel4.Controls.Add(this.grpStartupOptions, 1, 0);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      // 
      // SaveMyJobControl
      // 
      this.Controls.Add(this.tableLayoutPanel4);
      this.DoubleBuffered = true;
      resources.ApplyResources(this, "$this");
      this.Name = "SaveMyJobControl";
      this.grpSensorMaintenance.EndInit();
      this.grpSensorMaintenance.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.btnBackup.EndInit();
      this.btnRestore.EndInit();
      this.btnFenvavelCustomPrivileges.EndInit();
      this.grpStartupOptions.EndInit();
      this.grpStartupOptions.ResumeLayout(false);
      this.tpnlStartup.ResumeLayout(false);
      this.tpnlStartup.PerformLayout();
      this.chkOnline.EndInit();
      this.tableLayoutPanel5.ResumeLayout(false);
      this.tableLayoutPanel5.PerformLayout();
      this.txtJob.EndInit();
      this.btnBrowseJobs.EndInit();
      this.grpSaveJob.EndInit();
      this.grpSaveJob.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.btnSave.EndInit();
      this.btnSaveAs.EndInit();
      this.tableLayoutPanel4.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #endregion UI Initialization

    #region Event Handlers

    private void btnBrowseJobs_Click(object sender, EventArgs e)
    {
      try
      {
        if (mEasyBuilderSystem != null)
        {
          // FormClosed is handled only while OpenDialog runs; the using block disposes the dialog
          // once OpenDialog returns.
          using (StartupDialog dlg = new StartupDialog())
          {
            dlg.DoubleClickToAccept = true;
            dlg.InSight = mEasyBuilderSystem.InSight;

            dlg.FormClosed += StartupDialog_FormClosed;
            mEasyBuilderSystem.Display.OpenDialog(dlg, true, true);
            dlg.FormClosed -= StartupDialog_FormClosed;
          }
        }
      }
      catch (Exception ex)
      {
        SolmetorTrace.TraceException(ex, "btnBrowseJobs_Click");
      }
    }

    private void StartupDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
      StartupDialog dlg = sender as StartupDialog;
      // Only an OK result applies the chosen settings; a cancel leaves the sensor untouched.
      if (dlg.DialogResult == DialogResult.OK)
      {
        try
        {
          SolmetorInSight insight = mEasyBuilderSystem.InSight;
          // Removing before adding keeps at most one subscription, even when the dialog is
          // accepted again before the sensor reports a change.
          insight.SensorChanged -= InSight_SensorChanged;
          insight.SensorChanged += InSight_SensorChanged;
          // The display is not refreshed here; it waits for SensorChanged so it shows what the
          // sensor holds after the write.
          insight.Sensor.SetSettings(dlg.Settings);
        }
        catch (Exception ex)
        {
          SolmetorTrace.TraceException(ex, "StartupDialog_FormClosed");
        }
      }
    }

    private void InSight_SensorChanged(object sender, EventArgs e)
    {
      // One-shot handler: it reloads the settings once and then unsubscribes itself.
      ReadStartupSettings();

      SolmetorInSight inSight = sender as SolmetorInSight;
      inSight.SensorChanged -= InSight_SensorChanged;
    }


    private void mEasyBuilderSystem_InSightChanged(object sender, EventArgs e)
    {
      ReadStartupSettings();
    }

    private void mEasyBuilderSystem_InSightStateChanged(object sender, EventArgs e)
    {
      // A state change toggles the startup panel and reloads the settings, for example after a
      // reconnect.
      UpdateEnabledState();
      ReadStartupSettings();
    }

    private void chkOnline_CheckedChanged(object sender, EventArgs e)
    {
      // Fires only for user toggles, because SetStartupOnline detaches this handler while it sets
      // the box from sensor values.
      PushStartupOnline();
    }

    #endregion Event Handlers

    #region IEasyBuilderStateControl extra

    bool IEasyBuilderStateControl.Visible
    {
      get
      {
        // The explicit interface members map straight to the control's own Visible and Enabled
        // properties.
        return this.Visible;
      }
      set
      {
        this.Visible = value;
      }
    }

    bool IEasyBuilderStateControl.Enabled
    {
      get
      {
        return this.Enabled;
      }
      set
      {
        this.Enabled = value;
      }
    }


    #endregion
  }
}
