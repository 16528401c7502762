/*
 * Shows and edits the settings of one discrete output line in a dialog that hosts a details
 * control. The constructor titles the dialog, hands the sensor, settings and line to the control,
 * and subscribes to the sensor's state changes so the dialog closes once the sensor goes offline.
 * On load the dialog sizes itself around the control, OK forwards to the control, and Cleanup
 * drops the state subscription.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Explorer.Resources;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
  public class DiscreteOutputDetailsDialog : Dialog, IFenvavelPermissionBased
  {
    #region Public Constructors

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
    internal DiscreteOutputDetailsDialog()
      : this(null, null, null)
    {
    }

    /// <summary>
    /// A null insight skips the subscription. The title is replaced only when both settings and
    /// outputLine are given; otherwise the designer title stays.
    /// </summary>
    public DiscreteOutputDetailsDialog(SolmetorInSight insight, SolmetorSettings settings, ISolmetorDiscreteOutputLine outputLine)
    {
      // Required for Windows Form Designer support
      InitializeComponent();
      // allow it to go away when the sensor is disconnected
      mInSight = insight;
      if (insight != null)
      {
        // Cleanup removes this handler; without that removal the sensor would keep a reference to
        // the closed dialog.
        mInSight.StateChanged += mInSight_StateChanged;
      }
      // set the title text
      if ((settings != null) && (outputLine != null))
      {
        string titleFormat = Resource.OutputDetailsDialogTitle;
        // The line number is first formatted into the per-line text, and that text is then
        // combined with the host name in the dialog title format.
        string line = string.Format(System.Globalization.CultureInfo.CurrentCulture, titleFormat, outputLine.Line.ToString(System.Globalization.CultureInfo.CurrentCulture));
        Text = string.Format(Resources.InSightDisplay.DiscreteOutputDetailsDialogTitle, settings.NetworkSettings.HostName, line);
      }
      // initialize our control
      ctlDiscreteOutputDetails.Initialize(mInSight, settings, outputLine);
      this.UpdatePermissionsFromInSight(insight);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// The client size is the control's desired size plus its margin and the form padding, with the
    /// OK/Cancel panel height added to the height. For example, a desired size of 300x200, a margin
    /// of 3 on each side, no padding and a 40-high panel give 306x246.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.SuspendAll();
      try
      {
        // card layout form never update the size like other dialog. Next two line need to make the dialog refresh it size.
        Padding marg = ctlDiscreteOutputDetails.Margin;
        var size = ctlDiscreteOutputDetails.GetDesiredSize();
        var myOkaySize = this.pnlOkCancel.Size;
        this.ClientSize = new System.Drawing.Size
        {
          Width = size.Width + marg.Horizontal + Padding.Horizontal,
          Height = size.Height + marg.Vertical + myOkaySize.Height + Padding.Vertical
        };
      }
      catch (Exception ex)
      {
        // On failure the dialog keeps its designer size and still opens.
        ExceptionHelper.LogAndDebug(ex);
      }
      finally
      {
        // This runs in finally so that suspended layout resumes even when sizing throws.
        this.ResumeAll(false);
      }
    }

    #endregion

    #region Protected Methods

    protected override void HandleOkayPressed(CancelEventArgs e)
    {
      // The event args are not touched, so closing is never cancelled here.
      ctlDiscreteOutputDetails.OnOK();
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
        // Only the Offline state closes the dialog; other state changes are ignored.
        Close();
      }
    }

    protected override void Cleanup()
    {
      // removed reference held in my ctor
      if (mInSight != null)
      {
        mInSight.StateChanged -= mInSight_StateChanged;
      }
      base.Cleanup();
    }

    private void DiscreteOutputDetailsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // opens the help topic in the application help file.
      SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.DiscreteOutputDetailsHelpTopic);
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscreteOutputDetailsDialog));
      this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
      this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.ctlDiscreteOutputDetails = new DiscreteOutputDetailsControl();
      this.pnlLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlLayout
      // 
      resources.ApplyResources(this.pnlLayout, "pnlLayout");
      this.pnlLayout.Controls.Add(this.pnlOkCancel, 0, 1);
      this.pnlLayout.Controls.Add(this.ctlDiscreteOutputDetails, 0, 0);
      this.pnlLayout.Name = "pnlLayout";
      // 
      // pnlOkCancel
      // 
      resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
      this.pnlOkCancel.Name = "pnlOkCancel";
      this.pnlOkCancel.OkayErrorProviderMessage = "";
      this.pnlOkCancel.OkayWarningProviderMessage = "";
      this.pnlOkCancel.OkErrorProviderMessage = "";
      // 
      // ctlDiscreteOutputDetails
      // 
      resources.ApplyResources(this.ctlDiscreteOutputDetails, "ctlDiscreteOutputDetails");
      this.ctlDiscreteOutputDetails.Name = "ctlDiscreteOutputDetails";
      // 
      // DiscreteOutputDetailsDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.pnlLayout);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DiscreteOutputDetailsDialog";
      this.RootElement.ApplyShapeToControl = true;
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DiscreteOutputDetailsDialog_HelpRequested);
      this.pnlLayout.ResumeLayout(false);
      this.pnlLayout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region Private Fields
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private DiscreteOutputDetailsControl ctlDiscreteOutputDetails;
    private System.Windows.Forms.TableLayoutPanel pnlLayout;
    private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
    /// <summary>
    /// This is set once in the constructor and is null when the internal parameterless constructor
    /// is used.
    /// </summary>
    private readonly SolmetorInSight mInSight;
    #endregion

    #region IFenvavelPermissionBased Members

    /// <summary>
    /// Event handler for connected user changes.
    /// </summary>
    /// <param name="inSightUser">The connected InSight user.</param>
    /// <param name="explorerUser">The connected Explorer user.</param>
    public void UpdatePermissions( ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser )
    {
      // OK is enabled only when the InSight user holds modify permission for this key; the
      // Explorer user is not consulted.
      pnlOkCancel.OkEnabled = inSightUser.HasModifyPermission("IS.EDITJOB");
    }

    #endregion
  }
}
