using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Dialog with which a user may inspect and configure the discrete outputs.
  /// </summary>
  public class DiscreteOutputDialog : UI.Dialog, IFenvavelPermissionBased
  {
    #region Public Constructors

    /// <summary>
    /// Creates an instance of DiscreteOutputDialog.
    /// </summary>
    public DiscreteOutputDialog()
    {
      // Required for Windows Form Designer support
      InitializeComponent();
    }
    #endregion

    #region Protected Methods
    /// <summary>
    /// Applies pending changes when the dialog is accepted.
    /// </summary>
    /// <param name="e"></param>
    /// <remarks>
    /// Invoked when the dialog is closed as a result of the
    /// OK being pressed. Ensures are pending changes have been
    /// applied.
    /// </remarks>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      // Changes are applied only when closing with OK; Cancel and the camera going offline discard
      // them.
      if (DialogResult == System.Windows.Forms.DialogResult.OK )
      {
        // Runs before base.OnClosing, so the edits are applied even if a Closing handler then
        // cancels the close.
        ctlDiscreteOutput.OnOK();
      }
      base.OnClosing(e);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Private Methods
    private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
    {
      if (e.State == SolmetorInSightState.Offline)
      {
        Close();
      }
    }

    /// <summary>
    /// Exception safe clean up code.
    /// </summary>
    protected override void Cleanup()
    {
      // Going through the InSight setter removes the StateChanged handler and clears the control's
      // reference as well.
      InSight = null;
      base.Cleanup();
    }

    private void DiscreteOutputDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // opens the help topic in the application help file.
      SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.DiscreteOutputSettingsDialogHelpTopic);
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscreteOutputDialog));
      this.ctlDiscreteOutput = new DiscreteOutputControl();
      this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
      this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.pnlLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // ctlDiscreteOutput
      // 
      this.ctlDiscreteOutput.DeEnergizeOutputsWhileOffline = false;
      resources.ApplyResources(this.ctlDiscreteOutput, "ctlDiscreteOutput");
      this.ctlDiscreteOutput.InSight = null;
      this.ctlDiscreteOutput.Name = "ctlDiscreteOutput";
      this.ctlDiscreteOutput.Subject = null;
      // 
      // pnlLayout
      // 
      resources.ApplyResources(this.pnlLayout, "pnlLayout");
      this.pnlLayout.Controls.Add(this.pnlOkCancel, 0, 1);
      this.pnlLayout.Controls.Add(this.ctlDiscreteOutput, 0, 0);
      this.pnlLayout.Name = "pnlLayout";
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
      this.pnlOkCancel.ShowCancelAsClose = false;
      // 
      // DiscreteOutputDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlLayout);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DiscreteOutputDialog";
      // 
      // 
      // 
      this.RootElement.AccessibleDescription = resources.GetString("DiscreteOutputDialog.RootElement.AccessibleDescription");
      this.RootElement.AccessibleName = resources.GetString("DiscreteOutputDialog.RootElement.AccessibleName");
      this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("DiscreteOutputDialog.RootElement.Alignment")));
      this.RootElement.AngleTransform = ((float)(resources.GetObject("DiscreteOutputDialog.RootElement.AngleTransform")));
      this.RootElement.ApplyShapeToControl = true;
      this.RootElement.FlipText = ((bool)(resources.GetObject("DiscreteOutputDialog.RootElement.FlipText")));
      this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("DiscreteOutputDialog.RootElement.Margin")));
      this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("DiscreteOutputDialog.RootElement.Padding")));
      this.RootElement.Text = resources.GetString("DiscreteOutputDialog.RootElement.Text");
      this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("DiscreteOutputDialog.RootElement.TextOrientation")));
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DiscreteOutputDialog_HelpRequested);
      this.pnlLayout.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    #region Private Fields
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private DiscreteOutputControl ctlDiscreteOutput;
    private System.Windows.Forms.TableLayoutPanel pnlLayout;
    private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
    #endregion

    #region Public Properties

    /// <summary>
    /// Mutable configuration data to display
    /// </summary>
    public Cognex.InSight.Sensor.SolmetorSettings Subject
    {
      get
      {
        return ctlDiscreteOutput.Subject;
      }
      set
      {
        ctlDiscreteOutput.Subject = value;
      }
    }


    private SolmetorInSight mInSight;
    private string mBaseTitle;
    /// <summary>
    /// Real-time InSight manager to interact with.
    /// </summary>
    public SolmetorInSight InSight
    {
      get
      {
        return mInSight;
      }
      // Setting this moves the offline handler to the new camera, updates the title, passes the
      // camera to the control and refreshes permissions; null only detaches.
      set
      {
        if ( mInSight != null )
        {
          // detach our handler
          mInSight.StateChanged -= mInSight_StateChanged;
        }
        mInSight = value;
        if ( mInSight != null )
        {
          // allow us to be closed when the sensor is disconnected
          mInSight.StateChanged += mInSight_StateChanged;
          try
          {
            // Reading the host name can throw while the sensor is busy; the title then keeps its
            // current text.
            string hostName = mInSight.Sensor.HostName;
            // The first title is kept and fed into the format, so a later set does not wrap the
            // title again.
            if ( mBaseTitle == null )
              mBaseTitle = Text;
            Text = string.Format
            (
              Resources.InSightDisplay.DiscreteOutputDialogTitle
               , hostName
               , mBaseTitle
            );
          }
          catch (System.Exception) // ignore sensor busy issues
          {
          }
        }

        // Reached for null as well, so the control always ends with the same camera as the dialog.
        ctlDiscreteOutput.InSight = value;

        // Update permissions
        this.UpdatePermissionsFromInSight(value);
      }
    }
    #endregion

    #region IFenvavelPermissionBased Members

    /// <summary>
    /// Event handler for connected user changes.
    /// </summary>
    /// <param name="inSightUser">The connected InSight user.</param>
    /// <param name="explorerUser">The connected Explorer user.</param>
    public void UpdatePermissions( ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser )
    {
      // This dialog requires "IS.CFG", not the "IS.EDITJOB" right that the details dialog checks.
      pnlOkCancel.OkEnabled = inSightUser.HasModifyPermission("IS.CFG");
    }

    #endregion
  }
}
