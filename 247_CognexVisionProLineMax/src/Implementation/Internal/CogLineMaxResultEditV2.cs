/*
 * Shows the first line-fit result of a result collection as read-only fields: the line segment,
 * normal angle, inlier count, coverage, polarity, intensity, contrast, normalized contrast, RMS
 * error and max error. The constructor builds the designer layout, changes the layout of the
 * embedded line segment editor, registers that editor, replaces placeholder captions with
 * localized text and tooltips, and only then sets SubjectInUse. InitializeFromSubject copies
 * values from the first result into the fields, or resets them when there is no result. Polarity
 * is shown as localized text rather than as a number.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.LineMax.Controls.Resources;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
  internal partial class CogLineMaxResultEditV2 : CogEditControlBaseV2
  {
    //===================================================================================
    // Initialization
    //===================================================================================

    public CogLineMaxResultEditV2()
      : this(false, false)
    {
    }

    /// <summary>
    /// The base constructor always receives false for the subject-in-use flag. The caller's value
    /// is applied at the end, after the child controls are built and localized.
    /// </summary>
    public CogLineMaxResultEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
    {
      InitializeComponent();

      // inner control layout panel fix
      Control[] normAngleInner =_lineSegmentControl.Controls.Find("tlpLineSegment", true);
      // Controls.Find with true searches the embedded editor's whole control tree by name. The
      // layout change below runs only if exactly one panel and exactly one button are found, so
      // any other result leaves the editor as it is.
      Control[] normAngleFInner = _lineSegmentControl.Controls.Find("btnFitInImage", true);
      if ((normAngleInner.Length == 1)&&(normAngleFInner.Length==1))
      {
          TableLayoutPanel labels = (TableLayoutPanel)normAngleInner[0];
          Button fit = (Button)normAngleFInner[0];
        // GetRow returns -1 when the button has no row. The range check also keeps the RowStyles
        // index valid when the panel declares fewer styles than rows.
        int nr = labels.GetRow(fit);
        if ((nr >= 0)&&(nr<labels.RowStyles.Count))
        {
            // Hiding the button and making its row auto-size removes the empty space the button
            // would take. The panel itself then grows and shrinks to fit its content.
            fit.Visible = false;
            labels.RowStyles[nr].SizeType = System.Windows.Forms.SizeType.AutoSize;
            labels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            labels.AutoSize = true;
        }
      }

      RegisterComponent(_lineSegmentControl);

      LocalizeStrings();

      SubjectInUse = subjectInUse;
    }

    //===================================================================================
    // CogEditControlBase overrides
    //===================================================================================

    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();

      // Only the first result is shown. With a null subject or an empty collection, line is null,
      // so the segment editor gets a null subject, numeric fields show 0 and polarity shows an
      // empty string.
      CogLineMaxResult line = Subject != null && Subject.Count > 0 ? Subject[0] : null;

      _lineSegmentControl.SetSubjectAndInitialize(line != null ? line.GetLineSegment() : null);
      _normalAngleControl.Value = line != null ? line.NormalAngle : 0;
      _numInliersControl.Value = line != null ? line.Inliers.Count : 0;
      _coverageControl.Value = line != null ? line.Coverage : 0;
      // An unlisted polarity value makes GetLinePolarityString throw, so InitializeFromSubject
      // fails for that result.
      _polarityControl.Text = line != null ? GetLinePolarityString(line.Polarity): string.Empty;
      _intensityControl.Value = line != null ? line.Intensity : 0;
      _contrastControl.Value = line != null ? line.Contrast : 0;
      _normalizedContrastControl.Value = line != null ? line.NormalizedContrast : 0;      
      _rmsErrorControl.Value = line != null ? line.RMSError : 0;
      _maxErrorControl.Value = line != null ? line.MaxError : 0;
    }

    //===================================================================================
    // Localization
    //===================================================================================
    private static string LocalizeString(string key)
    {
      // Looks up the key in the string resources tied to the CogResourceKeys type.
      return CogLocalizer.GetString(typeof(CogResourceKeys), key);
    }
    /// <summary>
    /// Maps each of the four handled polarity constants to its own resource key. Any other value
    /// raises NotSupportedException rather than showing a fallback.
    /// </summary>
    private string GetLinePolarityString(CogLineMaxPolarityConstants value)
    {
      switch (value)
      {
        case CogLineMaxPolarityConstants.DarkToLight:
          return LocalizeString("RkDarkToLight");
        case CogLineMaxPolarityConstants.LightToDark:
          return LocalizeString("RkLightToDark");
        case CogLineMaxPolarityConstants.Either:
          return LocalizeString("RkEither");
        case CogLineMaxPolarityConstants.Mixed:
          return LocalizeString("RkMixed");
        default:
          throw (new NotSupportedException());
      }
    }

    /// <summary>
    /// Replaces the designer's "~"-prefixed placeholder captions with localized text, then gives
    /// each caption and its value field the same tooltip.
    /// </summary>
    private void LocalizeStrings()
    {
      _lineSegmentResultGroup.Text = LocalizeString("RkLineSegment");
      _normalAngleCaption.Text = LocalizeString("RkNormalAngle_");
      _numInliersCaption.Text = LocalizeString("RkNumInliers_");
      _coverageCaption.Text = LocalizeString("RkCoverage_");
      _polarityCaption.Text = LocalizeString("RkPolarity_");
      _intensityCaption.Text = LocalizeString("RkIntensity_");
      _contrastCaption.Text = LocalizeString("RkContrast_");
      _normalizedContrastCaption.Text = LocalizeString("RkNormalizedContrast_");
      _rmsErrorCaption.Text = LocalizeString("RkRmsError_");
      _maxErrorCaption.Text = LocalizeString("RkMaxError_");

      #region tooltips

      mToolTips.SetToolTip(_lineSegmentResultGroup, LocalizeString("RkTipLineSegment"));
      mToolTips.SetToolTip(_lineSegmentResultGroup, LocalizeString("RkTipLineSegment"));
      mToolTips.SetToolTip(_normalAngleCaption, LocalizeString("RkTipNormalAngle"));
      mToolTips.SetToolTip(_normalAngleControl, LocalizeString("RkTipNormalAngle"));
      mToolTips.SetToolTip(_numInliersCaption, LocalizeString("RkTipNumInliers"));
      mToolTips.SetToolTip(_numInliersControl, LocalizeString("RkTipNumInliers"));
      mToolTips.SetToolTip(_coverageCaption, LocalizeString("RkTipCoverage"));
      mToolTips.SetToolTip(_coverageControl, LocalizeString("RkTipCoverage"));
      mToolTips.SetToolTip(_polarityCaption, LocalizeString("RkTipPolarity"));
      mToolTips.SetToolTip(_polarityControl, LocalizeString("RkTipPolarity"));
      mToolTips.SetToolTip(_intensityCaption, LocalizeString("RkTipIntensity"));
      mToolTips.SetToolTip(_intensityControl, LocalizeString("RkTipIntensity"));
      mToolTips.SetToolTip(_contrastCaption, LocalizeString("RkTipContrast"));
      mToolTips.SetToolTip(_contrastControl, LocalizeString("RkTipContrast"));
      mToolTips.SetToolTip(_normalizedContrastCaption, LocalizeString("RkTipNormalizedContrast"));
      mToolTips.SetToolTip(_normalizedContrastControl, LocalizeString("RkTipNormalizedContrast"));
      mToolTips.SetToolTip(_rmsErrorCaption, LocalizeString("RkTipRmsError"));
      mToolTips.SetToolTip(_rmsErrorControl, LocalizeString("RkTipRmsError"));
      mToolTips.SetToolTip(_maxErrorCaption, LocalizeString("RkTipMaxError"));
      mToolTips.SetToolTip(_maxErrorControl, LocalizeString("RkTipMaxError"));
      #endregion
    }
    //===================================================================================
    // Other members
    //===================================================================================

    private LineMax.CogLineMaxResults Subject
    {
      get
      {
        // The cast passes a null subject through unchanged, which InitializeFromSubject treats as
        // having no result.
        return (LineMax.CogLineMaxResults)GetSubject();
      }
    }
  }
}
