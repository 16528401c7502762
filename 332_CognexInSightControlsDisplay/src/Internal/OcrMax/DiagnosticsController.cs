/*
 * Connects an OCR diagnostic view to a diagnostics object it creates and owns. The InSight and
 * CellLocation properties pass straight through to that object, and Initialize starts a query only
 * when SolmetorOcrMaxDiagnostics.Supported accepts the current InSight. When the diagnostics raise
 * DiagnosticDataChanged, the update is queued on the view, which then copies every measured range
 * into the view or clears it when no data exists.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
  using System;
  using System.Windows.Forms;
  using Cognex.InSight;
  using Cognex.InSight.Internal;

  internal class DiagnosticsController
  {
    private readonly IOcrMaxDiagnosticView mView;
    /// <summary>
    /// Created once in the constructor with the change handler attached, so the controller listens
    /// to this one object for its whole lifetime.
    /// </summary>
    private readonly SolmetorOcrMaxDiagnostics mDiagnostics;

    public DiagnosticsController(IOcrMaxDiagnosticView view)
    {
      this.mView = view;

      this.mDiagnostics = new SolmetorOcrMaxDiagnostics();
      this.mDiagnostics.DiagnosticDataChanged += new EventHandler(this.Diagnostics_DiagnosticDataChanged);
    }

    /// <summary>
    /// Nothing is stored locally, so a read returns whatever the diagnostics object currently
    /// holds.
    /// </summary>
    public SolmetorInSight InSight
    {
      get { return this.mDiagnostics.InSight; }
      set { this.mDiagnostics.InSight = value; }
    }

    public SolmetorCellLocation CellLocation
    {
      get { return this.mDiagnostics.CellLocation; }
      set { this.mDiagnostics.CellLocation = value; }
    }

    /// <summary>
    /// Set InSight before calling this, because Supported is checked against the current value;
    /// when it fails, no query runs and the view is left as it was.
    /// </summary>
    public void Initialize()
    {
      if (SolmetorOcrMaxDiagnostics.Supported(this.InSight))
        this.mDiagnostics.QueryDiagnostics();
    }

    private void UpdateView(SolmetorOcrMaxDiagnosticData data)
    {
      // Without this branch the first property read on a null data object would throw.
      if (data == null)
      {
        this.mView.ClearAll();
        return;
      }

      this.mView.Angle = data.MainLineAngle;
      this.mView.Skew = data.MainLineSkew;

      this.mView.MinimumPitch = data.MinimumCharacterPitch;
      this.mView.MaximumPitch = data.MaximumCharacterPitch;

      this.mView.MinimumIntercharacterGap = data.MinimumIntercharacterGap;
      this.mView.MaximumIntercharacterGap = data.MaximumIntercharacterGap;

      this.mView.MinimumIntracharacterGap = data.MinimumIntracharacterGap;
      this.mView.MaximumIntracharacterGap = data.MaximumIntracharacterGap;

      // Minimum and maximum values are copied in pairs without checks, so a minimum above its
      // maximum reaches the view unchanged.
      this.mView.MinimumAcceptedCharacterWidth = data.AcceptedCharacters.MinimumWidth;
      this.mView.MaximumAcceptedCharacterWidth = data.AcceptedCharacters.MaximumWidth;

      this.mView.MinimumAcceptedCharacterHeight = data.AcceptedCharacters.MinimumHeight;
      this.mView.MaximumAcceptedCharacterHeight = data.AcceptedCharacters.MaximumHeight;

      this.mView.MinimumAcceptedCharacterSize = data.AcceptedCharacters.MinimumSize;
      this.mView.MaximumAcceptedCharacterSize = data.AcceptedCharacters.MaximumSize;

      this.mView.MinimumRejectedCharacterWidth = data.RejectedCharacters.MinimumWidth;
      this.mView.MaximumRejectedCharacterWidth = data.RejectedCharacters.MaximumWidth;

      this.mView.MinimumRejectedCharacterHeight = data.RejectedCharacters.MinimumHeight;
      this.mView.MaximumRejectedCharacterHeight = data.RejectedCharacters.MaximumHeight;

      this.mView.MinimumRejectedCharacterSize = data.RejectedCharacters.MinimumSize;
      this.mView.MaximumRejectedCharacterSize = data.RejectedCharacters.MaximumSize;

      this.mView.MinimumAcceptedFragmentSize = data.AcceptedFragments.MinimumSize;
      this.mView.MaximumAcceptedFragmentSize = data.AcceptedFragments.MaximumSize;

      this.mView.MinimumAcceptedFragmentContrast = data.AcceptedFragments.MinimumContrast;
      this.mView.MaximumAcceptedFragmentContrast = data.AcceptedFragments.MaximumContrast;

      // Fragment groups carry only an upper bound for the distance to the main line.
      this.mView.MaximumAcceptedDistanceToMainline = data.AcceptedFragments.MaximumDistanceToMainline;

      this.mView.MinimumRejectedFragmentSize = data.RejectedFragments.MinimumSize;
      this.mView.MaximumRejectedFragmentSize = data.RejectedFragments.MaximumSize;

      this.mView.MinimumRejectedFragmentContrast = data.RejectedFragments.MinimumContrast;
      this.mView.MaximumRejectedFragmentContrast = data.RejectedFragments.MaximumContrast;

      this.mView.MaximumRejectedDistanceToMainline = data.RejectedFragments.MaximumDistanceToMainline;
    }

    private void Diagnostics_DiagnosticDataChanged(object sender, EventArgs e)
    {
      // The lambda reads DiagnosticData when the view runs it, not when the event fired, so a
      // later change can already be shown.
      this.mView.BeginInvoke((MethodInvoker)(() =>
      {
        this.UpdateView(this.mDiagnostics.DiagnosticData);
      }));
    }
  }
}
