/*
 * Shows a fixed-size dialog with an audit-message settings control above an OK/Cancel panel for
 * one connected sensor. Assigning InSight moves the StateChanged subscription to the new object,
 * sets the caption from the sensor host name and applies permissions. The dialog closes itself
 * when the sensor goes offline. Settings passes straight through to the hosted control, and
 * UpdatePermissions enables OK only for a user who may modify the "IS.CFG" key. Cleanup clears
 * InSight so the event handler is detached before base cleanup runs.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
  using System.ComponentModel;
  using System.Windows.Forms;

  using Cognex.InSight.Controls.Display.Resources;
  using Cognex.InSight.Controls.UI;
  using Cognex.InSight.Sensor;
  using Cognex.InSight.UserAccess;
  using Cognex.InSight.UserAccess.Internal;

  public class AuditMessageSettingsDialog : Dialog, IFenvavelPermissionBased
  {
    private SolmetorInSight mInSight = null;

    /// <summary>
    /// Constructor
    /// </summary>
    public AuditMessageSettingsDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Builds a caption in the form "&lt;host&gt; - &lt;resource text&gt;"; any exception while
    /// reading the sensor or host name leaves the current caption unchanged.
    /// </summary>
    private void TrySetCaption()
    {
      try
      {
        string hostName = mInSight.Sensor.HostName;
        Text = string.Format("{0} - {1}",hostName, InSightDisplay.AuditMessageSettings);
      }
      catch
      {
      }
    }

    public SolmetorInSight InSight
    {
      get
      {
        return this.mInSight;
      }
      set
      {
        // Unsubscribe from the previous object first so a replaced or cleared sensor can no longer
        // close this dialog.
        if (this.mInSight != null)
        {
          this.mInSight.StateChanged -= new SolmetorStateChangedEventHandler(this.mInSight_StateChanged);
        }
        this.mInSight = value;
        if (this.mInSight != null)
        {
          this.mInSight.StateChanged += new SolmetorStateChangedEventHandler(this.mInSight_StateChanged);
          TrySetCaption();
        }
        // Runs for null as well as non-null values, so clearing InSight still passes through the
        // permission update.
        this.UpdatePermissionsFromInSight(value);
      }
    }

    protected override void Cleanup()
    {
      this.InSight = null;
      base.Cleanup();
    }

    /// <summary>
    /// Gets/Sets SolmetorSettings.
    /// </summary>
    public SolmetorSettings Settings
    {
      get
      {
        return this.ctlAuditTrailSettings.Settings;
      }
      set
      {
        this.ctlAuditTrailSettings.Settings = value;
      }
    }

    /// <summary>
    /// OffLine => Close the dialog
    /// </summary>
    /// <param name="sender">not used</param>
    /// <param name="e"> Old and new state</param>
    private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
    {
      if (e.State == SolmetorInSightState.Offline)
      {
        this.Close();
      }
    }

    public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
    {
      this.ctlAuditTrailSettings.UpdatePermissions(inSightUser, explorerUser);

      // OK stays disabled unless the sensor-side user has modify permission on "IS.CFG"; the
      // explorer user only affects the hosted control.
      this.pnlOkCancel.OkEnabled = inSightUser.HasModifyPermission("IS.CFG");
    }

    #region Windows Form Designer generated code [Do not change]
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
    private AuditMessageSettingsControl ctlAuditTrailSettings;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;


    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.InSight.Controls.Display.Internal.AuditMessageSettingsDialog));
      this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.ctlAuditTrailSettings = new AuditMessageSettingsControl();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlOkCancel
      // 
      resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
      this.pnlOkCancel.Name = "pnlOkCancel";
      this.pnlOkCancel.OkayErrorProviderMessage = "";
      this.pnlOkCancel.OkayWarningProviderMessage = "";
      this.pnlOkCancel.OkErrorProviderMessage = "";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.ctlAuditTrailSettings, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // ctlAuditTrailSettings
      // 
      resources.ApplyResources(this.ctlAuditTrailSettings, "ctlAuditTrailSettings");
      this.ctlAuditTrailSettings.Name = "ctlAuditTrailSettings";
      // 
      // AuditMessageSettingsDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AuditMessageSettingsDialog";
      resources.ApplyResources(this.RootElement, "RootElement");
      this.RootElement.ApplyShapeToControl = true;
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
