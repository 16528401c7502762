using System.Windows.Forms;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// The encoder diagnostic view (written from its callers: the job view's palette tab and
  /// IEncoderDiagnosticView, which EncoderDiagnosticController drives). Shows the sensor's encoder
  /// configuration and statistics, one row a value; the controller polls while it is visible.
  /// </summary>
  public class EncoderDiagnosticControl : UserControl, IEncoderDiagnosticView
  {
    private readonly EncoderDiagnosticController mController;
    private readonly ListView mValues;
    private EZBuilder.EasyBuilderSystem mEasyBuilderSystem;

    public EncoderDiagnosticControl()
    {
      mValues = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
      mValues.Columns.Add("Name", 160);
      mValues.Columns.Add("Value", 100);
      Controls.Add(mValues);
      mController = new EncoderDiagnosticController(this);
    }

    /// <summary>The sensor whose encoder is shown; null shows nothing and stops the polling.</summary>
    public SolmetorInSight InSight
    {
      get { return mController.InSight; }
      set { mController.InSight = value; }
    }

    /// <summary>The EasyBuilder system whose sensor's encoder is shown; the control follows the system's sensor.</summary>
    public EZBuilder.EasyBuilderSystem EZSystem
    {
      get { return mEasyBuilderSystem; }
      set
      {
        if (mEasyBuilderSystem != null)
          mEasyBuilderSystem.InSightChanged -= EasyBuilderSystem_InSightChanged;
        mEasyBuilderSystem = value;
        if (mEasyBuilderSystem != null)
          mEasyBuilderSystem.InSightChanged += EasyBuilderSystem_InSightChanged;
        InSight = mEasyBuilderSystem != null ? mEasyBuilderSystem.InSight : null;
      }
    }

    private void EasyBuilderSystem_InSightChanged(object sender, System.EventArgs e)
    {
      InSight = mEasyBuilderSystem != null ? mEasyBuilderSystem.InSight : null;
    }

    public void UpdateDiagnostics(SolmetorEncoderConfig config, SolmetorEncoderStatistics stats)
    {
      mValues.BeginUpdate();
      mValues.Items.Clear();
      Add("EncoderEnabled", config.EncoderEnabled);
      Add("EncoderType", config.EncoderType);
      Add("EncoderDir", config.EncoderDir);
      Add("EncoderDivider", config.EncoderDivider);
      Add("AcquistionDelay", config.AcquistionDelay);
      Add("EncoderCount", stats.EncoderCount);
      Add("MissedTriggerCnt", stats.MissedTriggerCnt);
      Add("OutputOverlappedCnt", stats.OutputOverlappedCnt);
      Add("OutputOverrunCnt", stats.OutputOverrunCnt);
      Add("OutputBufferFullCnt", stats.OutputBufferFullCnt);
      mValues.EndUpdate();
    }

    private void Add(string name, object value)
    {
      mValues.Items.Add(new ListViewItem(new[] { name, System.Convert.ToString(value) }));
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        EZSystem = null;
        mController.InSight = null;
      }
      base.Dispose(disposing);
    }
  }
}
