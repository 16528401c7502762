/*
 * Shows read-only scan and communication counters for an MC protocol scanner and lets the user
 * reset them. At construction the control hands itself, as an IMCProtocolScannerDiagnosticsView,
 * to a diagnostics controller. Each string property reads or writes one read-only text box.
 * InSight is held by the controller, and the Reset button calls the controller's Reset.
 */
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.EZBuilderView.Protocols
{
  public partial class MCProtocolScannerDiagnosticsControl : System.Windows.Forms.UserControl, IMCProtocolScannerDiagnosticsView, IHaveLayoutConstraints
  {
    /// <summary>
    /// Created once in the constructor with this view and never replaced.
    /// </summary>
    private readonly MCProtocolScannerDiagnosticsController mController;

    public MCProtocolScannerDiagnosticsControl()
    {
      InitializeComponent();

      // Built after InitializeComponent, so the text boxes behind the view properties already
      // exist by the time the controller receives the view.
      mController = new MCProtocolScannerDiagnosticsController(this);
    }

    public string MaxScanTime
    {
      get { return txtMaxScanTime.Text; }
      set
      {
        // Writes only when the text differs, so setting the same value again leaves the box
        // untouched; the other counter setters follow the same pattern.
        if (txtMaxScanTime.Text != value)
          txtMaxScanTime.Text = value;
      }
    }

    public string LastScanTime
    {
      get { return txtLastScanTime.Text; }
      set
      {
        if (txtLastScanTime.Text != value)
          txtLastScanTime.Text = value;
      }
    }

    public string ConnectionAttempts
    {
      get { return txtConnectionAttempts.Text; }
      set
      {
        if (txtConnectionAttempts.Text != value)
          txtConnectionAttempts.Text = value;
      }
    }

    public string WriteRequests
    {
      get { return txtWriteRequests.Text; }
      set
      {
        if (txtWriteRequests.Text != value)
          txtWriteRequests.Text = value;
      }
    }

    public string WriteErrors
    {
      get { return txtWriteErrors.Text; }
      set
      {
        if (txtWriteErrors.Text != value)
          txtWriteErrors.Text = value;
      }
    }

    public string ReadRequests
    {
      get { return txtReadRequests.Text; }
      set
      {
        if (txtReadRequests.Text != value)
          txtReadRequests.Text = value;
      }
    }

    public string ReadErrors
    {
      get { return txtReadErrors.Text; }
      set
      {
        if (txtReadErrors.Text != value)
          txtReadErrors.Text = value;
      }
    }

    public string InputErrors
    {
      get { return txtInputErrors.Text; }
      set
      {
        if (txtInputErrors.Text != value)
          txtInputErrors.Text = value;
      }
    }

    /// <summary>
    /// Stored by the controller rather than by this control.
    /// </summary>
    public SolmetorInSight InSight
    {
      get { return mController.InSight; }
      set { mController.InSight = value; }
    }

    /// <summary>
    /// Passing true enables the reset button, so the counters can only be reset in that state.
    /// </summary>
    public void UpdateEnables(bool offline)
    {
      btnReset.Enabled = offline;
    }

    private void btnReset_Click(object sender, System.EventArgs e)
    {
      mController.Reset();
    }

    #region IHaveLayoutConstraints Members

    /// <summary>
    /// Same constraint as the device control: buttons should autosize.
    /// </summary>
    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new LayoutConstraints
      {
        ButtonsShouldAutosize = true,
      };
    }

    #endregion 
  }
}
