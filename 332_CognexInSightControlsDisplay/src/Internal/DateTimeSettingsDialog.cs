/*
 * Dialog that pairs a DateTimeSettingsControl with an OK/Cancel panel. Subject, TimeDateData and
 * TimeZones pass straight through to the control. Assigning InSight does three things: it gives
 * the sensor to the control, puts the sensor host name in the title, and watches sensor state so
 * the dialog closes when the sensor goes offline. Closing with an OK result makes the control
 * apply its changes. OK is enabled only while the control reports valid data and the user may
 * modify "IS.CFG".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Summary description for DateTimeSettingsDialog.
  /// </summary>
  public class DateTimeSettingsDialog : Dialog, IFenvavelPermissionBased
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private Container components;
    private DateTimeSettingsControl ctlDateTimeSettings;
    private OkayCancelPanel pnlOkCancel;
    private TableLayoutPanel tableLayoutPanel1;
    private SolmetorInSight mInSight;
    /// <summary>
    /// Starts true, so until UpdatePermissions runs, data validity alone decides whether OK is
    /// enabled.
    /// </summary>
    private bool mHasModifyPermission = true;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTimeSettingsDialog));
      this.ctlDateTimeSettings = new Cognex.InSight.Controls.Display.Internal.DateTimeSettingsControl();
      this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // ctlDateTimeSettings
      // 
      this.ctlDateTimeSettings.AdjustForDaylightSavings = false;
      this.ctlDateTimeSettings.AdjustForDSTEnabled = true;
      this.ctlDateTimeSettings.AlternateServer = "";
      this.ctlDateTimeSettings.AlternateServerEnabled = false;
      this.ctlDateTimeSettings.AlternateServerErrorInfo = "";
      this.ctlDateTimeSettings.Date = new System.DateTime(2004, 6, 28, 10, 34, 14, 380);
      resources.ApplyResources(this.ctlDateTimeSettings, "ctlDateTimeSettings");
      this.ctlDateTimeSettings.InSight = null;
      this.ctlDateTimeSettings.LocatedServer = "";
      this.ctlDateTimeSettings.LocatedServerEnabled = false;
      this.ctlDateTimeSettings.LocateUsingDhcp = false;
      this.ctlDateTimeSettings.LocateUsingDhcpEnabled = false;
      this.ctlDateTimeSettings.Name = "ctlDateTimeSettings";
      this.ctlDateTimeSettings.NetworkSettings = null;
      this.ctlDateTimeSettings.NumberOfTimeZones = 0;
      this.ctlDateTimeSettings.OKEnabled = false;
      this.ctlDateTimeSettings.PreferredServer = "";
      this.ctlDateTimeSettings.PreferredServerEnabled = false;
      this.ctlDateTimeSettings.PreferredServerErrorInfo = "";
      this.ctlDateTimeSettings.Subject = null;
      this.ctlDateTimeSettings.SynchronizeEnabled = false;
      this.ctlDateTimeSettings.Time = new System.DateTime(2004, 6, 28, 10, 34, 14, 380);
      this.ctlDateTimeSettings.TimeDateData = null;
      this.ctlDateTimeSettings.TimeZoneIndex = 0;
      this.ctlDateTimeSettings.TimeZones = null;
      this.ctlDateTimeSettings.TimeZoneStrings = null;
      this.ctlDateTimeSettings.UpdateFrequency = 15;
      this.ctlDateTimeSettings.UpdateFrequencyEnabled = false;
      this.ctlDateTimeSettings.UseSntpServices = false;
      // 
      // pnlOkCancel
      // 
      resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
      this.pnlOkCancel.Name = "pnlOkCancel";
      this.pnlOkCancel.OkayErrorProviderMessage = "";
      this.pnlOkCancel.OkayWarningProviderMessage = "";
      this.pnlOkCancel.OkEnabled = true;
      this.pnlOkCancel.OkErrorProviderMessage = "";
      this.pnlOkCancel.OkVisible = true;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.ctlDateTimeSettings, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // DateTimeSettingsDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DateTimeSettingsDialog";
      this.RootElement.ApplyShapeToControl = true;
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DateTimeSettingsDialog_HelpRequested);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    public DateTimeSettingsDialog()
    {
      InitializeComponent();
      // The control reports validity changes here, and the handler recomputes the OK state from
      // them.
      ctlDateTimeSettings.DataValidChange += new ControlDataValidEventHandler(DataValidChangedEventSink);

    }

    public SolmetorSettings Subject
    {
      get { return ctlDateTimeSettings.Subject; }
      set { ctlDateTimeSettings.Subject = value; }
    }
    public SolmetorTimeDateData TimeDateData
    {
      get { return ctlDateTimeSettings.TimeDateData; }
      set { ctlDateTimeSettings.TimeDateData = value; }
    }
    public SolmetorTimeZones TimeZones
    {
      get { return ctlDateTimeSettings.TimeZones; }
      set { ctlDateTimeSettings.TimeZones = value; }
    }

    /// <summary>
    /// Holds the title as it was before any sensor was assigned.
    /// </summary>
    private string mBaseTitle;

    public SolmetorInSight InSight
    {
      get { return mInSight; }
      set
      {
        // The old sensor's handler is detached first, so swapping sensors never leaves a stale or
        // duplicate StateChanged subscription.
        if (mInSight != null)
          mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);

        mInSight = value;

        if (mInSight != null)
        {
          mInSight.StateChanged += new SolmetorStateChangedEventHandler(mInSight_StateChanged);
          try
          {
            string sensorName = mInSight.Sensor.HostName;
            // Captured only on the first assignment, so a second sensor is formatted against the
            // original title rather than an already formatted one.
            if (mBaseTitle == null)
              mBaseTitle = this.Text;
            // If reading the host name throws, the catch below leaves the title as it was.
            this.Text = string.Format(InSightDisplay.DateTimeSettingsDialogTitle, sensorName, mBaseTitle);
          }
          catch (Exception ex)
          {
          }
        }
        // The control and the permission update receive the value even when it is null.
        ctlDateTimeSettings.InSight = value;
        this.UpdatePermissionsFromInSight(value);
      }
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      // Changes are applied only for an OK result and before the base closing logic, so Cancel or
      // the close box discards them.
      if (DialogResult == System.Windows.Forms.DialogResult.OK)
        ctlDateTimeSettings.OnOK();

      base.OnClosing(e);
    }
    private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
    {
      // Only the Offline state closes the dialog; other state changes are ignored.
      if (e.State == SolmetorInSightState.Offline)
        Close();
    }
    protected override void Cleanup()
    {
      // Going through the InSight setter detaches the StateChanged handler before the base cleanup
      // runs.
      InSight = null;
      base.Cleanup();
    }
    private void DataValidChangedEventSink(object sender, ControlDataValidEventArgs e)
    {
      // Both conditions must hold, so valid data without permission still keeps OK disabled.
      pnlOkCancel.OkayEnabled = e.ControlDataIsValid && mHasModifyPermission;
    }

    private void DateTimeSettingsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.DateTimeSettingsDialogHelpTopic);
    }

    public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
    {
      // OK requires modify permission on "IS.CFG"; the validity handler also honours this
      // permission when it writes the OK state.
      mHasModifyPermission = inSightUser.HasModifyPermission("IS.CFG");
      pnlOkCancel.OkEnabled = mHasModifyPermission;
    }
  }
}
