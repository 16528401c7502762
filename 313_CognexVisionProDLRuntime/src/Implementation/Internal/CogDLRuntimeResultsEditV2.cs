/*
 * A Windows Forms control that displays a CogDLRuntimeResults subject. A combo box lists each
 * marking by its tool name, and a numeric spinner picks a view index within the chosen marking.
 * For that view, either an error label or one of three overlapping panels (Red, Green, Blue) is
 * shown, depending on the view's error state and runtime type. Setting a new subject runs
 * InitializeFromSubject, then OnNewResults, then RefreshTopLevel, which rebuilds the combo list.
 * After that, the combo, spinner and Blue "labeled" checkbox handlers all go through
 * RefreshSelectedView, then RefreshViewLevel, then one type-specific refresh method. Every view
 * refresh first hides the error label and all panels, so at most one of them is visible at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.DLRuntime.Controls.Resources;

namespace Cognex.VisionPro.DLRuntime.Implementation.Internal
{
  internal class CogDLRuntimeResultsEditV2 : CogEditControlBaseV2
{
    #region constructors
    /// <summary>
    /// The parameterless form chains to the full constructor with the subject not in use and
    /// delegate queuing off.
    /// </summary>
    public CogDLRuntimeResultsEditV2() :
      this(false, false)      // not subject in use, don't enable queuing
    { }

    public CogDLRuntimeResultsEditV2(bool subjectInUse, bool enableDelegateQueuing) :
      base(false, enableDelegateQueuing)      // no input image, but allow specification of queuing
    {
      // InitializeComponent has to run first, because RefreshTopLevel and LocalizeStrings both
      // dereference the controls it creates.
      InitializeComponent();
      // This runs before any subject is assigned, so it usually only resets the controls to their
      // empty state.
      RefreshTopLevel();
      LocalizeStrings();
      SubjectInUse = subjectInUse;
    }
    #endregion
    #region Subject
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CogDLRuntimeResults Subject
    {
      get
      {
        // The explicit cast throws InvalidCastException if the base holds a subject of any other
        // type.
        return (CogDLRuntimeResults) GetSubject();
      }
      set
      {
        SetSubject(value);
      }
    }
    #endregion

    /// <summary>
    /// The base initialization runs before the display is rebuilt from the new subject.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      OnNewResults();
    }

    /// <summary>
    /// Virtual so that derived editors can extend what happens when new results arrive; by default
    /// it rebuilds everything from the top.
    /// </summary>
    protected virtual void OnNewResults()
    {
      RefreshTopLevel();
    }

    #region private methods
    /// <summary>
    /// Writes a localized message, including the owning tool's name, into the error label.
    /// RefreshViewLevel has already hidden all three panels before calling this, so only the
    /// message shows.
    /// </summary>
    private void RefreshViewErr(ICogDLRuntimeView aV)
    {
      AssertSafe();
      var err = aV.ProcessingError;
      if (err == CogDLRuntimeViewErrorConstants.None)
        return;

      // A view with no parent produces a message that has an empty tool name.
      string toolName = "";
      if (aV.Parent != null)
        toolName = aV.Parent.ToolName;

      lblViewError.Visible = true;
      if (err == CogDLRuntimeViewErrorConstants.ViewProcessingError)
      {
        lblViewError.Text = CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkViewProcessingError, toolName);
      }
      else if (err == CogDLRuntimeViewErrorConstants.ViewPostProcessingError)
      {
        lblViewError.Text = CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkViewPostProcessingError, toolName);
      }
    }

    /// <summary>
    /// Fills the Red panel. The labeled subtype adds a label-quality value and a table of checked
    /// regions; the visibility of those controls is set before any data, so unlabeled views hide
    /// them.
    /// </summary>
    private void RefreshViewRed(ICogDLRuntimeView aV)
    {
      AssertSafe();

      if (!(aV is CogDLRuntimeViewRed))
        return;

      pnlRed.Visible = true;

      bool vLabeled = aV is CogDLRuntimeViewRedLabeled;
      this.lblRedLabelQuality.Visible = vLabeled;
      this.lblRedLabelQualityValue.Visible = vLabeled;
      this.dgvRedCheckedLabelQuality.Visible = vLabeled;

      CogDLRuntimeViewRed v = aV as CogDLRuntimeViewRed;
      lblRedModeValue.Text = v.Mode.ToString();
      // The threshold is shown as a range; for example, a lower bound of 0.25 and an upper bound
      // of 0.75 give "0.25  :  0.75".
      lblRedThresholdValue.Text = v.Threshold.Lower.ToString("F2") + "  :  " + v.Threshold.Upper.ToString("F2");
      lblRedScoreValue.Text = v.Score.ToString("F2");
      lblRedFilteredScoreValue.Text = v.FilteredScore.ToString("F2");
      lblRedUncertaintyValue.Text = v.Uncertainty.ToString("F2");

      // The rows are cleared first so that scores from the previously shown view don't accumulate.
      dgvRedScores.Rows.Clear();
      foreach (var score in v.Scores)
      {
        string className = score.Key;
        double classScore = score.Value;

        dgvRedScores.Rows.Add(className, classScore.ToString("F2"));
      }

      if (vLabeled)
      {
        CogDLRuntimeViewRedLabeled vR = aV as CogDLRuntimeViewRedLabeled;
        lblRedLabelQualityValue.Text = vR.LabelQuality.ToString("F2");

        dgvRedCheckedLabelQuality.Rows.Clear();
        foreach (var labelCheckResult in vR.LabelCheckResults)
        {
          string quality = labelCheckResult.LabelQuality.ToString("F2"); ;
          // The "D" format only accepts integral types, so X, Y, Width and Height are integers
          // here.
          string x = labelCheckResult.X.ToString("D");
          string y = labelCheckResult.Y.ToString("D");
          string width = labelCheckResult.Width.ToString("D");
          string height = labelCheckResult.Height.ToString("D");

          dgvRedCheckedLabelQuality.Rows.Add(quality, x, y, width, height);
        }
      }
    }

    /// <summary>
    /// Fills the Green panel in the same way as the Red one: base values and the tag table always,
    /// plus label quality, similarity reference, unknown flag and labeled tag names only for the
    /// labeled subtype.
    /// </summary>
    private void RefreshViewGreen(ICogDLRuntimeView aV)
    {
      AssertSafe();

      if (!(aV is CogDLRuntimeViewGreen))
        return;

      pnlGreen.Visible = true;

      bool vLabeled = aV is CogDLRuntimeViewGreenLabeled;
      this.lblGreenLabelQuality.Visible = vLabeled;
      this.lblGreenLabelQualityValue.Visible = vLabeled;
      this.lblGreenSimilarityReference.Visible = vLabeled;
      this.lblGreenSimilarityReferenceValue.Visible = vLabeled;
      this.lblGreenUnknown.Visible = vLabeled;
      this.lblGreenUnknownValue.Visible = vLabeled;
      this.dgvGreenLabeledTags.Visible = vLabeled;

      CogDLRuntimeViewGreen v = aV as CogDLRuntimeViewGreen;
      lblGreenThresholdValue.Text = v.Threshold.ToString("F2");
      lblGreenUncertaintyValue.Text = v.Uncertainty.ToString("F2");
      lblGreenExclusiveValue.Text = v.Exclusive.ToString();
      lblGreenBestTagNameValue.Text = v.BestTag.Name;
      lblGreenBestTagColorValue.Text = v.BestTag.Color;
      lblGreenBestTagScoreValue.Text = v.BestTag.Score.ToString("F2");

      // Each tag becomes one row of name, color and score, in the column order defined in
      // InitializeComponent.
      dgvGreenTags.Rows.Clear();
      foreach (var tag  in v.Tags)
      {
        string tagName = tag.Name;
        string color = tag.Color;
        double score = tag.Score;

        dgvGreenTags.Rows.Add( tagName, color, score.ToString("F2") );
      }

      if (vLabeled)
      {
        CogDLRuntimeViewGreenLabeled vG = aV as CogDLRuntimeViewGreenLabeled;

        lblGreenLabelQualityValue.Text = vG.LabelQuality.ToString("F2");
        lblGreenSimilarityReferenceValue.Text = vG.SimilarityReference.ToString();
        lblGreenUnknownValue.Text = vG.Unknown.ToString();

        dgvGreenLabeledTags.Rows.Clear();
        foreach (var tagName in vG.LabeledTags)
        {
          dgvGreenLabeledTags.Rows.Add(tagName);
        }
      }
    }

    /// <summary>
    /// Lists every match. The String, X and Y cells are filled only for matches that are
    /// CogDLRuntimeReadMatchBase; other matches leave them empty.
    /// </summary>
    private void RefreshBlueMatches(CogDLRuntimeMatchCollection aMatches)
    {
      dgvBlueMatches.Rows.Clear();

      bool vParsed = false;
      foreach (ICogDLRuntimeMatch match in aMatches)
      {
        string matchModelName = match.ModelName;
        string matchScore = match.Score.ToString("F2");
        string matchString = "";
        string matchPosX = "";
        string matchPosY = "";

        CogDLRuntimeReadMatchBase parsedMatch = match as CogDLRuntimeReadMatchBase;
        if (parsedMatch != null)
        {
          vParsed = true;
          matchString = parsedMatch.PrettifiedString;
          matchPosX = parsedMatch.Position.X.ToString("F2");
          matchPosY = parsedMatch.Position.Y.ToString("F2");
        }

        dgvBlueMatches.Rows.Add(matchModelName, matchScore, matchString, matchPosX, matchPosY);
      }

      // Columns 2 to 4 (String, X, Y) show if at least one match was parsed. For example, two
      // matches with one read match show the columns, with the other row blank there. An empty
      // collection hides them.
      dgvBlueMatches.Columns[2].Visible = vParsed;
      dgvBlueMatches.Columns[3].Visible = vParsed;
      dgvBlueMatches.Columns[4].Visible = vParsed;
    }

    /// <summary>
    /// One row per feature: name, score, position and size, each formatted to two decimals,
    /// matching the six designer columns in order.
    /// </summary>
    private void RefreshBlueFeatures(CogDLRuntimeFeatureCollection aFeatures)
    {
      dgvBlueFeatures.Rows.Clear();

      foreach (CogDLRuntimeFeature feature in aFeatures)
      {
        string featureName = feature.Name;
        string featureScore = feature.Score.ToString("F2");
        string featurePosX = feature.Position.X.ToString("F2");
        string featurePosY = feature.Position.Y.ToString("F2");
        string featureWidth = feature.Size.Width.ToString("F2");
        string featureHeight = feature.Size.Height.ToString("F2");

        dgvBlueFeatures.Rows.Add(featureName, featureScore, featurePosX, featurePosY, featureWidth, featureHeight);
      }
    }

    /// <summary>
    /// Fills the Blue panel. The labeled checkbox appears only for labeled views, and when it is
    /// ticked, the labeled matches and features replace the ordinary ones.
    /// </summary>
    private void RefreshViewBlue(ICogDLRuntimeView aV)
    {
      AssertSafe();

      if (!(aV is CogDLRuntimeViewBlue))
        return;

      pnlBlue.Visible = true;

      bool vLabeled = aV is CogDLRuntimeViewBlueLabeled;
      chkBlueLabeled.Visible = vLabeled;

      // The feature-flag text is cleared up front, so it stays empty on the labeled branch.
      lblBlueFeaturesPlus.Text = "";

      // A checkbox that stays ticked while hidden has no effect for unlabeled views, because
      // vLabeled is false and the else branch runs.
      if (vLabeled && chkBlueLabeled.Checked)
      {
        CogDLRuntimeViewBlueLabeled vB = aV as CogDLRuntimeViewBlueLabeled;
        RefreshBlueMatches(vB.LabeledMatches);
        RefreshBlueFeatures(vB.LabeledFeatures);
      }
      else
      {
        CogDLRuntimeViewBlue vB = aV as CogDLRuntimeViewBlue;
        lblBlueFeaturesPlus.Text = "";
        // The flags are concatenated in a fixed order; for example, AspectRatio and Scaled set
        // gives "AspectRatio  Scaled".
        if (vB.AspectRatioFeatures)
          lblBlueFeaturesPlus.Text += "AspectRatio  ";
        if (vB.OrientedFeatures)
          lblBlueFeaturesPlus.Text += "Oriented  ";
        if (vB.ScaledFeatures)
          lblBlueFeaturesPlus.Text += "Scaled";

        RefreshBlueMatches(vB.Matches);
        RefreshBlueFeatures(vB.Features);
      }

    }

    /// <summary>
    /// Shows the view at viewNdx of marking aM. An out-of-range index, including the -1 that
    /// RefreshSelectedView passes for a marking with no views, leaves everything hidden.
    /// </summary>
    private void RefreshViewLevel(
        CogDLRuntimeMarking aM,
        int viewNdx
      )
    {
      AssertSafe();

      // Everything is hidden first, so switching from a Red view to a Blue one doesn't leave the
      // Red panel on top.
      lblViewError.Visible = false;
      pnlRed.Visible = false;
      pnlGreen.Visible = false;
      pnlBlue.Visible = false;

      if (viewNdx < 0)
        return;
      if (viewNdx >= aM.Views.Count)
        return;

      ICogDLRuntimeView aV = aM.Views[viewNdx];

      // A processing error takes precedence over the view's type, so its data panel is never
      // shown.
      if (aV.ProcessingError != CogDLRuntimeViewErrorConstants.None)
      {
        RefreshViewErr(aV);
        return;
      }

      // The type tests run in the order Red, Green, Blue, and the first match returns. A view of
      // none of these types shows nothing.
      var vR = aV as CogDLRuntimeViewRed;
      if (vR != null)
      {
        RefreshViewRed(vR);
        return;
      }

      var vG = aV as CogDLRuntimeViewGreen;
      if (vG != null)
      {
        RefreshViewGreen(vG);
        return;
      }

      var vB = aV as CogDLRuntimeViewBlue;
      if (vB != null)
      {
        RefreshViewBlue(vB);
        return;
      }

    }

    /// <summary>
    /// Rebuilds the control from Subject: it clears the combo, type and spinner, then fills the
    /// combo with each marking's tool name and shows the first marking's first view.
    /// </summary>
    private void RefreshTopLevel()
    {
      AssertSafe();

      cboTool.Items.Clear();
      lblTypeValue.Text = "";
      // Maximum is zeroed before Value so that the value stays within range while the control is
      // reset.
      numView.Maximum = Decimal.Zero;
      numView.Value = Decimal.Zero;
      lblViewError.Visible = false;
      pnlRed.Visible = false;
      pnlGreen.Visible = false;
      pnlBlue.Visible = false;

      if (Subject != null)
      {
        List<CogDLRuntimeMarking> vM = Subject.Markings;
        int len = vM.Count;
        if (len > 0)
        {
          CogDLRuntimeMarking m1;
          for (int i = 0; i < len; ++i)
          {
            m1 = vM[i];
            cboTool.Items.Add(m1.ToolName);
          }

          // we now choose (but do not commit) the first entry
          cboTool.SelectedIndex = 0;
          lblTypeValue.Text = vM[0].ToolType.ToString();
          // With no views, this sets Maximum to -1, and the view panel stays hidden because the
          // check below skips RefreshViewLevel.
          numView.Maximum = new Decimal(vM[0].Views.Count - 1);

          if (vM[0].Views.Count > 0)
          {
            RefreshViewLevel(vM[0], 0);
          }
        }
      }
    }

    /// <summary>
    /// Linear search by tool name. If two markings share a name, the first one is always returned,
    /// so the combo can't reach the later one.
    /// </summary>
    private CogDLRuntimeMarking FetchMarkingFromToolName(string toolName)
    {
      AssertSafe();

      if (Subject == null)
        return null;

      var vM = Subject.Markings;
      foreach (var aM in vM)
      {
        if (aM.ToolName == toolName)
          return aM;
      }

      return null;
    }

    /// <summary>
    /// Re-renders for the current combo text and spinner value, clamping the index to the marking's
    /// view count before display.
    /// </summary>
    private void RefreshSelectedView()
    {
      AssertSafe();

      string toolName = cboTool.Text;
      var vM = FetchMarkingFromToolName(toolName);
      if (vM == null)
        return;

      lblTypeValue.Text = vM.ToolType.ToString();

      int len = vM.Views.Count;
      int maxNdx = len - 1;
      // Worked clamps: with 3 views (maxNdx 2), a value of 5 becomes 2. With 0 views (maxNdx -1),
      // a value of 0 becomes -1, which RefreshViewLevel treats as "show nothing".
      int cur = Convert.ToInt32(numView.Value);
      if( cur > maxNdx )
        cur = maxNdx;
			if( cur < 0 && len > 0 )
				cur = 0;
			if( cur < -1 )
				cur = -1;

      // Maximum is assigned before Value so that the clamped value lies inside the new range.
      // Either assignment can raise ValueChanged and re-enter this method; the re-entry sees an
      // already clamped value, so the assignments change nothing and the recursion stops.
      numView.Maximum = new Decimal(maxNdx);
      numView.Value = new Decimal(cur);

      RefreshViewLevel(vM, cur);
    }

    /// <summary>
    /// Changing the selected tool keeps the spinner value and lets RefreshSelectedView clamp it to
    /// the new marking.
    /// </summary>
    private void OnCboToolSelectedIndexChanged(object sender, EventArgs e)
    {
      RefreshSelectedView();
    }

    private void OnNumViewValueChanged(object sender, EventArgs e)
    {
      RefreshSelectedView();
    }

    /// <summary>
    /// The checkbox only affects the Blue panel, but a full re-render is the simplest way to
    /// reapply it.
    /// </summary>
    private void OnChkBlueLabeledCheckedChanged(object sender, EventArgs e)
    {
      RefreshSelectedView();
    }

    string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(CogResourceKeys), key);
    }

    /// <summary>
    /// The tooltip text is the localized string after CogHandy.WrapText with the argument 100.
    /// </summary>
    void ToolTipSet(Control target, string key)
    {
      mToolTips.SetToolTip
      (
        target,
        CogHandy.WrapText(CogLocalizer.GetString(typeof(CogResourceKeys), key), 100)
      );
    }

    /// <summary>
    /// Replaces the designer's placeholder texts (the ones beginning with "~") with localized
    /// strings. The column indices used here must follow the AddRange order in InitializeComponent.
    /// </summary>
    void LocalizeStrings()
    {
      lblTool.Text = LocalizeString(CogResourceKeys.RkResultTool);

      lblType.Text = LocalizeString(CogResourceKeys.RkResultType);
      lblView.Text = LocalizeString(CogResourceKeys.RkResultView);

      lblRedMode.Text = LocalizeString(CogResourceKeys.RkResultRedMode);
      lblRedThreshold.Text = LocalizeString(CogResourceKeys.RkResultRedThreshold);
      lblRedScore.Text = LocalizeString(CogResourceKeys.RkResultRedScore);
      lblRedFilteredScore.Text = LocalizeString(CogResourceKeys.RkResultRedFilteredScore);
      lblRedUncertainty.Text = LocalizeString(CogResourceKeys.RkResultRedUncertainty);

      dgvRedScores.Columns[0].HeaderText = LocalizeString(CogResourceKeys.RkResultRedScoresClass);
      dgvRedScores.Columns[1].HeaderText = LocalizeString(CogResourceKeys.RkResultRedScoresScore);

      this.lblRedLabelQuality.Text = LocalizeString(CogResourceKeys.RkResultRedLabelQuality);
      // Columns 0 to 4 of this grid are quality, X, Y, Width and Height, in the same order that
      // RefreshViewRed adds cells.
      this.dgvRedCheckedLabelQuality.Columns[0].HeaderText = LocalizeString(CogResourceKeys.RkResultRedCheckedLabelQuality);
      this.dgvRedCheckedLabelQuality.Columns[1].HeaderText = LocalizeString(CogResourceKeys.RkResultRedCheckedLabelQualityX);
      this.dgvRedCheckedLabelQuality.Columns[2].HeaderText = LocalizeString(CogResourceKeys.RkResultRedCheckedLabelQualityY);
      this.dgvRedCheckedLabelQuality.Columns[3].HeaderText = LocalizeString(CogResourceKeys.RkResultRedCheckedLabelQualityWidth);
      this.dgvRedCheckedLabelQuality.Columns[4].HeaderText = LocalizeString(CogResourceKeys.RkResultRedCheckedLabelQualityHeight);

      lblGreenThreshold.Text = LocalizeString(CogResourceKeys.RkResultGreenThreshold);
      lblGreenUncertainty.Text = LocalizeString(CogResourceKeys.RkResultGreenUncertainty);
      lblGreenExclusive.Text = LocalizeString(CogResourceKeys.RkResultGreenExclusive);
      lblGreenBestTag.Text = LocalizeString(CogResourceKeys.RkResultGreenBestTag);
      lblGreenBestTagName.Text = LocalizeString(CogResourceKeys.RkResultGreenBestTagName);
      lblGreenBestTagColor.Text = LocalizeString(CogResourceKeys.RkResultGreenBestTagColor);
      lblGreenBestTagScore.Text = LocalizeString(CogResourceKeys.RkResultGreenBestTagScore);

      dgvGreenTags.Columns[0].HeaderText = LocalizeString(CogResourceKeys.RkResultGreenTagsName);
      dgvGreenTags.Columns[1].HeaderText = LocalizeString(CogResourceKeys.RkResultGreenTagsColor);
      dgvGreenTags.Columns[2].HeaderText = LocalizeString(CogResourceKeys.RkResultGreenTagsScore);

      this.lblGreenLabelQuality.Text = LocalizeString(CogResourceKeys.RkResultGreenLabelQuality);
      this.lblGreenSimilarityReference.Text = LocalizeString(CogResourceKeys.RkResultGreenSimilarityReference);
      this.lblGreenUnknown.Text = LocalizeString(CogResourceKeys.RkResultGreenUnknown);

      this.dgvGreenLabeledTags.Columns[0].HeaderText = LocalizeString(CogResourceKeys.RkResultGreenLabeledTagsNames);

      lblBlueMatches.Text = LocalizeString(CogResourceKeys.RkResultBlueMatches);
      lblBlueFeatures.Text = LocalizeString(CogResourceKeys.RkResultBlueFeatures);
      chkBlueLabeled.Text = LocalizeString(CogResourceKeys.RkResultBlueLabeled);

      // Column 2 is the String column, which RefreshBlueMatches hides when no match was parsed.
      dgvBlueMatches.Columns[0].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueMatchModelName);
      dgvBlueMatches.Columns[1].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueMatchScore);
      dgvBlueMatches.Columns[2].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueMatchString);
      dgvBlueMatches.Columns[3].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueMatchX);
      dgvBlueMatches.Columns[4].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueMatchY);

      dgvBlueFeatures.Columns[0].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueFeatureName);
      dgvBlueFeatures.Columns[1].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueFeatureScore);
      dgvBlueFeatures.Columns[2].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueFeatureX);
      dgvBlueFeatures.Columns[3].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueFeatureY);
      dgvBlueFeatures.Columns[4].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueFeatureWidth);
      dgvBlueFeatures.Columns[5].HeaderText = LocalizeString(CogResourceKeys.RkResultBlueFeatureHeight);


      // Each label and its input control share one tooltip, so hovering over either one shows the
      // same help.
      ToolTipSet(lblTool, CogResourceKeys.RkTipResultTool);
      ToolTipSet(cboTool, CogResourceKeys.RkTipResultTool);

      ToolTipSet(lblView, CogResourceKeys.RkTipResultView);
      ToolTipSet(numView, CogResourceKeys.RkTipResultView);
    }
    #endregion

    #region Misc Region
		// This old disposable pattern requires [re]declaration of dispose logic
    protected override void Dispose(bool disposing)
    {
      // Designer components are disposed only on explicit disposal; base.Dispose always runs
      // afterward.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
		#endregion

    #region Wizard-generated code (don't edit if possible)
    /// <summary>
    /// Builds the layout. The Red, Green and Blue panels share nearly the same location and size,
    /// so they overlap and only visibility decides which one shows. The lblViewError label sits
    /// over the same area. Each grid's AddRange order defines the column indices that
    /// LocalizeStrings and the Rows.Add calls depend on.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblTool = new System.Windows.Forms.Label();
      this.cboTool = new System.Windows.Forms.ComboBox();
      this.lblType = new System.Windows.Forms.Label();
      this.lblTypeValue = new System.Windows.Forms.Label();
      this.lblView = new System.Windows.Forms.Label();
      this.numView = new System.Windows.Forms.NumericUpDown();
      this.pnlRed = new System.Windows.Forms.Panel();
      this.dgvRedCheckedLabelQuality = new System.Windows.Forms.DataGridView();
      this.CheckedLabelQuality = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.X = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Y = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Width = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Height = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.lblRedLabelQualityValue = new System.Windows.Forms.Label();
      this.lblRedLabelQuality = new System.Windows.Forms.Label();
      this.dgvRedScores = new System.Windows.Forms.DataGridView();
      this.Class = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Score = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.lblRedUncertaintyValue = new System.Windows.Forms.Label();
      this.lblRedUncertainty = new System.Windows.Forms.Label();
      this.lblRedFilteredScoreValue = new System.Windows.Forms.Label();
      this.lblRedFilteredScore = new System.Windows.Forms.Label();
      this.lblRedScoreValue = new System.Windows.Forms.Label();
      this.lblRedScore = new System.Windows.Forms.Label();
      this.lblRedThresholdValue = new System.Windows.Forms.Label();
      this.lblRedThreshold = new System.Windows.Forms.Label();
      this.lblRedModeValue = new System.Windows.Forms.Label();
      this.lblRedMode = new System.Windows.Forms.Label();
      this.pnlGreen = new System.Windows.Forms.Panel();
      this.dgvGreenLabeledTags = new System.Windows.Forms.DataGridView();
      this.LabeledTagNames = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.lblGreenUnknownValue = new System.Windows.Forms.Label();
      this.lblGreenUnknown = new System.Windows.Forms.Label();
      this.lblGreenSimilarityReferenceValue = new System.Windows.Forms.Label();
      this.lblGreenSimilarityReference = new System.Windows.Forms.Label();
      this.lblGreenLabelQualityValue = new System.Windows.Forms.Label();
      this.lblGreenLabelQuality = new System.Windows.Forms.Label();
      this.dgvGreenTags = new System.Windows.Forms.DataGridView();
      this.TagName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TagColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TagScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.lblGreenBestTagScoreValue = new System.Windows.Forms.Label();
      this.lblGreenBestTagScore = new System.Windows.Forms.Label();
      this.lblGreenBestTagColorValue = new System.Windows.Forms.Label();
      this.lblGreenBestTagColor = new System.Windows.Forms.Label();
      this.lblGreenBestTagNameValue = new System.Windows.Forms.Label();
      this.lblGreenBestTagName = new System.Windows.Forms.Label();
      this.lblGreenBestTag = new System.Windows.Forms.Label();
      this.lblGreenExclusiveValue = new System.Windows.Forms.Label();
      this.lblGreenExclusive = new System.Windows.Forms.Label();
      this.lblGreenUncertaintyValue = new System.Windows.Forms.Label();
      this.lblGreenUncertainty = new System.Windows.Forms.Label();
      this.lblGreenThresholdValue = new System.Windows.Forms.Label();
      this.lblGreenThreshold = new System.Windows.Forms.Label();
      this.lblViewError = new System.Windows.Forms.Label();
      this.pnlBlue = new System.Windows.Forms.Panel();
      this.dgvBlueFeatures = new System.Windows.Forms.DataGridView();
      this.dgvBlueMatches = new System.Windows.Forms.DataGridView();
      this.chkBlueLabeled = new System.Windows.Forms.CheckBox();
      this.lblBlueFeaturesPlus = new System.Windows.Forms.Label();
      this.lblBlueFeatures = new System.Windows.Forms.Label();
      this.lblBlueMatches = new System.Windows.Forms.Label();
      this.colBlueMatchesModelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueMatchesScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueMatchesString = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueMatchesX = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueMatchesY = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueFeatuesName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueFeaturesScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueFeatuesX = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueFeaturesY = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueFeaturesWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colBlueFeaturesHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.numView)).BeginInit();
      this.pnlRed.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvRedCheckedLabelQuality)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvRedScores)).BeginInit();
      this.pnlGreen.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGreenLabeledTags)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGreenTags)).BeginInit();
      this.pnlBlue.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvBlueFeatures)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvBlueMatches)).BeginInit();
      this.SuspendLayout();
      // 
      // lblTool
      // 
      this.lblTool.AutoSize = true;
      this.lblTool.Location = new System.Drawing.Point(15, 14);
      this.lblTool.Name = "lblTool";
      this.lblTool.Size = new System.Drawing.Size(38, 13);
      this.lblTool.TabIndex = 0;
      this.lblTool.Text = "~Tool:";
      // 
      // cboTool
      // 
      this.cboTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboTool.FormattingEnabled = true;
      this.cboTool.Location = new System.Drawing.Point(52, 10);
      this.cboTool.Name = "cboTool";
      this.cboTool.Size = new System.Drawing.Size(159, 21);
      this.cboTool.TabIndex = 1;
      this.cboTool.SelectedIndexChanged += new System.EventHandler(this.OnCboToolSelectedIndexChanged);
      // 
      // lblType
      // 
      this.lblType.AutoSize = true;
      this.lblType.Location = new System.Drawing.Point(240, 14);
      this.lblType.Name = "lblType";
      this.lblType.Size = new System.Drawing.Size(41, 13);
      this.lblType.TabIndex = 2;
      this.lblType.Text = "~Type:";
      // 
      // lblTypeValue
      // 
      this.lblTypeValue.AutoSize = true;
      this.lblTypeValue.Location = new System.Drawing.Point(280, 14);
      this.lblTypeValue.Name = "lblTypeValue";
      this.lblTypeValue.Size = new System.Drawing.Size(51, 13);
      this.lblTypeValue.TabIndex = 3;
      this.lblTypeValue.Text = "unknown";
      // 
      // lblView
      // 
      this.lblView.AutoSize = true;
      this.lblView.Location = new System.Drawing.Point(370, 14);
      this.lblView.Name = "lblView";
      this.lblView.Size = new System.Drawing.Size(40, 13);
      this.lblView.TabIndex = 4;
      this.lblView.Text = "~View:";
      // 
      // numView
      // 
      this.numView.Location = new System.Drawing.Point(410, 10);
      this.numView.Name = "numView";
      this.numView.Size = new System.Drawing.Size(44, 20);
      this.numView.TabIndex = 5;
      this.numView.ValueChanged += new System.EventHandler(this.OnNumViewValueChanged);
      // 
      // pnlRed
      // 
      this.pnlRed.Controls.Add(this.dgvRedCheckedLabelQuality);
      this.pnlRed.Controls.Add(this.lblRedLabelQualityValue);
      this.pnlRed.Controls.Add(this.lblRedLabelQuality);
      this.pnlRed.Controls.Add(this.dgvRedScores);
      this.pnlRed.Controls.Add(this.lblRedUncertaintyValue);
      this.pnlRed.Controls.Add(this.lblRedUncertainty);
      this.pnlRed.Controls.Add(this.lblRedFilteredScoreValue);
      this.pnlRed.Controls.Add(this.lblRedFilteredScore);
      this.pnlRed.Controls.Add(this.lblRedScoreValue);
      this.pnlRed.Controls.Add(this.lblRedScore);
      this.pnlRed.Controls.Add(this.lblRedThresholdValue);
      this.pnlRed.Controls.Add(this.lblRedThreshold);
      this.pnlRed.Controls.Add(this.lblRedModeValue);
      this.pnlRed.Controls.Add(this.lblRedMode);
      this.pnlRed.Location = new System.Drawing.Point(3, 37);
      this.pnlRed.Name = "pnlRed";
      this.pnlRed.Size = new System.Drawing.Size(469, 275);
      this.pnlRed.TabIndex = 6;
      // 
      // dgvRedCheckedLabelQuality
      // 
      this.dgvRedCheckedLabelQuality.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvRedCheckedLabelQuality.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckedLabelQuality,
            this.X,
            this.Y,
            this.Width,
            this.Height});
      this.dgvRedCheckedLabelQuality.Location = new System.Drawing.Point(16, 175);
      this.dgvRedCheckedLabelQuality.Name = "dgvRedCheckedLabelQuality";
      this.dgvRedCheckedLabelQuality.RowHeadersVisible = false;
      this.dgvRedCheckedLabelQuality.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dgvRedCheckedLabelQuality.Size = new System.Drawing.Size(435, 90);
      this.dgvRedCheckedLabelQuality.TabIndex = 15;
      // 
      // CheckedLabelQuality
      // 
      this.CheckedLabelQuality.HeaderText = "~Checked Label Quality";
      this.CheckedLabelQuality.MinimumWidth = 150;
      this.CheckedLabelQuality.Name = "CheckedLabelQuality";
      this.CheckedLabelQuality.ReadOnly = true;
      this.CheckedLabelQuality.Width = 155;
      // 
      // X
      // 
      this.X.HeaderText = "X";
      this.X.MinimumWidth = 30;
      this.X.Name = "X";
      this.X.ReadOnly = true;
      this.X.Width = 70;
      // 
      // Y
      // 
      this.Y.HeaderText = "Y";
      this.Y.MinimumWidth = 30;
      this.Y.Name = "Y";
      this.Y.ReadOnly = true;
      this.Y.Width = 70;
      // 
      // Width
      // 
      this.Width.HeaderText = "Width";
      this.Width.MinimumWidth = 30;
      this.Width.Name = "Width";
      this.Width.ReadOnly = true;
      this.Width.Width = 70;
      // 
      // Height
      // 
      this.Height.HeaderText = "Height";
      this.Height.MinimumWidth = 30;
      this.Height.Name = "Height";
      this.Height.ReadOnly = true;
      this.Height.Width = 70;
      // 
      // lblRedLabelQualityValue
      // 
      this.lblRedLabelQualityValue.AutoSize = true;
      this.lblRedLabelQualityValue.Location = new System.Drawing.Point(102, 159);
      this.lblRedLabelQualityValue.Name = "lblRedLabelQualityValue";
      this.lblRedLabelQualityValue.Size = new System.Drawing.Size(28, 13);
      this.lblRedLabelQualityValue.TabIndex = 14;
      this.lblRedLabelQualityValue.Text = "0.00";
      // 
      // lblRedLabelQuality
      // 
      this.lblRedLabelQuality.AutoSize = true;
      this.lblRedLabelQuality.Location = new System.Drawing.Point(16, 159);
      this.lblRedLabelQuality.Name = "lblRedLabelQuality";
      this.lblRedLabelQuality.Size = new System.Drawing.Size(78, 13);
      this.lblRedLabelQuality.TabIndex = 13;
      this.lblRedLabelQuality.Text = "~Label Quality:";
      // 
      // dgvRedScores
      // 
      this.dgvRedScores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvRedScores.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Class,
            this.Score});
      this.dgvRedScores.Location = new System.Drawing.Point(16, 48);
      this.dgvRedScores.Name = "dgvRedScores";
      this.dgvRedScores.ReadOnly = true;
      this.dgvRedScores.RowHeadersVisible = false;
      this.dgvRedScores.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dgvRedScores.Size = new System.Drawing.Size(435, 100);
      this.dgvRedScores.TabIndex = 12;
      // 
      // Class
      // 
      this.Class.HeaderText = "~Class";
      this.Class.MinimumWidth = 100;
      this.Class.Name = "Class";
      this.Class.ReadOnly = true;
      this.Class.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.Class.Width = 240;
      // 
      // Score
      // 
      this.Score.HeaderText = "~Score";
      this.Score.MinimumWidth = 100;
      this.Score.Name = "Score";
      this.Score.ReadOnly = true;
      this.Score.Width = 196;
      // 
      // lblRedUncertaintyValue
      // 
      this.lblRedUncertaintyValue.AutoSize = true;
      this.lblRedUncertaintyValue.Location = new System.Drawing.Point(360, 28);
      this.lblRedUncertaintyValue.Name = "lblRedUncertaintyValue";
      this.lblRedUncertaintyValue.Size = new System.Drawing.Size(28, 13);
      this.lblRedUncertaintyValue.TabIndex = 11;
      this.lblRedUncertaintyValue.Text = "0.00";
      // 
      // lblRedUncertainty
      // 
      this.lblRedUncertainty.AutoSize = true;
      this.lblRedUncertainty.Location = new System.Drawing.Point(283, 28);
      this.lblRedUncertainty.Name = "lblRedUncertainty";
      this.lblRedUncertainty.Size = new System.Drawing.Size(71, 13);
      this.lblRedUncertainty.TabIndex = 10;
      this.lblRedUncertainty.Text = "~Uncertainty:";
      // 
      // lblRedFilteredScoreValue
      // 
      this.lblRedFilteredScoreValue.AutoSize = true;
      this.lblRedFilteredScoreValue.Location = new System.Drawing.Point(220, 28);
      this.lblRedFilteredScoreValue.Name = "lblRedFilteredScoreValue";
      this.lblRedFilteredScoreValue.Size = new System.Drawing.Size(28, 13);
      this.lblRedFilteredScoreValue.TabIndex = 9;
      this.lblRedFilteredScoreValue.Text = "0.00";
      // 
      // lblRedFilteredScore
      // 
      this.lblRedFilteredScore.AutoSize = true;
      this.lblRedFilteredScore.Location = new System.Drawing.Point(132, 28);
      this.lblRedFilteredScore.Name = "lblRedFilteredScore";
      this.lblRedFilteredScore.Size = new System.Drawing.Size(82, 13);
      this.lblRedFilteredScore.TabIndex = 8;
      this.lblRedFilteredScore.Text = "~Filtered Score:";
      // 
      // lblRedScoreValue
      // 
      this.lblRedScoreValue.AutoSize = true;
      this.lblRedScoreValue.Location = new System.Drawing.Point(65, 28);
      this.lblRedScoreValue.Name = "lblRedScoreValue";
      this.lblRedScoreValue.Size = new System.Drawing.Size(28, 13);
      this.lblRedScoreValue.TabIndex = 7;
      this.lblRedScoreValue.Text = "0.00";
      // 
      // lblRedScore
      // 
      this.lblRedScore.AutoSize = true;
      this.lblRedScore.Location = new System.Drawing.Point(16, 28);
      this.lblRedScore.Name = "lblRedScore";
      this.lblRedScore.Size = new System.Drawing.Size(45, 13);
      this.lblRedScore.TabIndex = 6;
      this.lblRedScore.Text = "~Score:";
      // 
      // lblRedThresholdValue
      // 
      this.lblRedThresholdValue.AutoSize = true;
      this.lblRedThresholdValue.Location = new System.Drawing.Point(260, 10);
      this.lblRedThresholdValue.Name = "lblRedThresholdValue";
      this.lblRedThresholdValue.Size = new System.Drawing.Size(64, 13);
      this.lblRedThresholdValue.TabIndex = 3;
      this.lblRedThresholdValue.Text = "0.00  :  0.00";
      // 
      // lblRedThreshold
      // 
      this.lblRedThreshold.AutoSize = true;
      this.lblRedThreshold.Location = new System.Drawing.Point(185, 10);
      this.lblRedThreshold.Name = "lblRedThreshold";
      this.lblRedThreshold.Size = new System.Drawing.Size(64, 13);
      this.lblRedThreshold.TabIndex = 2;
      this.lblRedThreshold.Text = "~Threshold:";
      // 
      // lblRedModeValue
      // 
      this.lblRedModeValue.AutoSize = true;
      this.lblRedModeValue.Location = new System.Drawing.Point(65, 10);
      this.lblRedModeValue.Name = "lblRedModeValue";
      this.lblRedModeValue.Size = new System.Drawing.Size(67, 13);
      this.lblRedModeValue.TabIndex = 1;
      this.lblRedModeValue.Text = "~Supervised";
      // 
      // lblRedMode
      // 
      this.lblRedMode.AutoSize = true;
      this.lblRedMode.Location = new System.Drawing.Point(16, 10);
      this.lblRedMode.Name = "lblRedMode";
      this.lblRedMode.Size = new System.Drawing.Size(44, 13);
      this.lblRedMode.TabIndex = 0;
      this.lblRedMode.Text = "~Mode:";
      // 
      // pnlGreen
      // 
      this.pnlGreen.Controls.Add(this.dgvGreenLabeledTags);
      this.pnlGreen.Controls.Add(this.lblGreenUnknownValue);
      this.pnlGreen.Controls.Add(this.lblGreenUnknown);
      this.pnlGreen.Controls.Add(this.lblGreenSimilarityReferenceValue);
      this.pnlGreen.Controls.Add(this.lblGreenSimilarityReference);
      this.pnlGreen.Controls.Add(this.lblGreenLabelQualityValue);
      this.pnlGreen.Controls.Add(this.lblGreenLabelQuality);
      this.pnlGreen.Controls.Add(this.dgvGreenTags);
      this.pnlGreen.Controls.Add(this.lblGreenBestTagScoreValue);
      this.pnlGreen.Controls.Add(this.lblGreenBestTagScore);
      this.pnlGreen.Controls.Add(this.lblGreenBestTagColorValue);
      this.pnlGreen.Controls.Add(this.lblGreenBestTagColor);
      this.pnlGreen.Controls.Add(this.lblGreenBestTagNameValue);
      this.pnlGreen.Controls.Add(this.lblGreenBestTagName);
      this.pnlGreen.Controls.Add(this.lblGreenBestTag);
      this.pnlGreen.Controls.Add(this.lblGreenExclusiveValue);
      this.pnlGreen.Controls.Add(this.lblGreenExclusive);
      this.pnlGreen.Controls.Add(this.lblGreenUncertaintyValue);
      this.pnlGreen.Controls.Add(this.lblGreenUncertainty);
      this.pnlGreen.Controls.Add(this.lblGreenThresholdValue);
      this.pnlGreen.Controls.Add(this.lblGreenThreshold);
      this.pnlGreen.Location = new System.Drawing.Point(3, 37);
      this.pnlGreen.Name = "pnlGreen";
      this.pnlGreen.Size = new System.Drawing.Size(469, 275);
      this.pnlGreen.TabIndex = 8;
      this.pnlGreen.Visible = false;
      // 
      // dgvGreenLabeledTags
      // 
      this.dgvGreenLabeledTags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvGreenLabeledTags.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LabeledTagNames});
      this.dgvGreenLabeledTags.Location = new System.Drawing.Point(16, 175);
      this.dgvGreenLabeledTags.Name = "dgvGreenLabeledTags";
      this.dgvGreenLabeledTags.RowHeadersVisible = false;
      this.dgvGreenLabeledTags.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dgvGreenLabeledTags.Size = new System.Drawing.Size(435, 90);
      this.dgvGreenLabeledTags.TabIndex = 21;
      // 
      // LabeledTagNames
      // 
      this.LabeledTagNames.HeaderText = "~Labeled Tag Names";
      this.LabeledTagNames.MinimumWidth = 100;
      this.LabeledTagNames.Name = "LabeledTagNames";
      this.LabeledTagNames.ReadOnly = true;
      this.LabeledTagNames.Width = 434;
      // 
      // lblGreenUnknownValue
      // 
      this.lblGreenUnknownValue.AutoSize = true;
      this.lblGreenUnknownValue.Location = new System.Drawing.Point(390, 157);
      this.lblGreenUnknownValue.Name = "lblGreenUnknownValue";
      this.lblGreenUnknownValue.Size = new System.Drawing.Size(32, 13);
      this.lblGreenUnknownValue.TabIndex = 20;
      this.lblGreenUnknownValue.Text = "False";
      // 
      // lblGreenUnknown
      // 
      this.lblGreenUnknown.AutoSize = true;
      this.lblGreenUnknown.Location = new System.Drawing.Point(321, 157);
      this.lblGreenUnknown.Name = "lblGreenUnknown";
      this.lblGreenUnknown.Size = new System.Drawing.Size(63, 13);
      this.lblGreenUnknown.TabIndex = 19;
      this.lblGreenUnknown.Text = "~Unknown:";
      // 
      // lblGreenSimilarityReferenceValue
      // 
      this.lblGreenSimilarityReferenceValue.AutoSize = true;
      this.lblGreenSimilarityReferenceValue.Location = new System.Drawing.Point(268, 157);
      this.lblGreenSimilarityReferenceValue.Name = "lblGreenSimilarityReferenceValue";
      this.lblGreenSimilarityReferenceValue.Size = new System.Drawing.Size(32, 13);
      this.lblGreenSimilarityReferenceValue.TabIndex = 18;
      this.lblGreenSimilarityReferenceValue.Text = "False";
      // 
      // lblGreenSimilarityReference
      // 
      this.lblGreenSimilarityReference.AutoSize = true;
      this.lblGreenSimilarityReference.Location = new System.Drawing.Point(152, 157);
      this.lblGreenSimilarityReference.Name = "lblGreenSimilarityReference";
      this.lblGreenSimilarityReference.Size = new System.Drawing.Size(110, 13);
      this.lblGreenSimilarityReference.TabIndex = 17;
      this.lblGreenSimilarityReference.Text = "~Similarity Reference:";
      // 
      // lblGreenLabelQualityValue
      // 
      this.lblGreenLabelQualityValue.AutoSize = true;
      this.lblGreenLabelQualityValue.Location = new System.Drawing.Point(100, 157);
      this.lblGreenLabelQualityValue.Name = "lblGreenLabelQualityValue";
      this.lblGreenLabelQualityValue.Size = new System.Drawing.Size(28, 13);
      this.lblGreenLabelQualityValue.TabIndex = 16;
      this.lblGreenLabelQualityValue.Text = "0.00";
      // 
      // lblGreenLabelQuality
      // 
      this.lblGreenLabelQuality.AutoSize = true;
      this.lblGreenLabelQuality.Location = new System.Drawing.Point(16, 157);
      this.lblGreenLabelQuality.Name = "lblGreenLabelQuality";
      this.lblGreenLabelQuality.Size = new System.Drawing.Size(78, 13);
      this.lblGreenLabelQuality.TabIndex = 15;
      this.lblGreenLabelQuality.Text = "~Label Quality:";
      // 
      // dgvGreenTags
      // 
      this.dgvGreenTags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvGreenTags.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TagName,
            this.TagColor,
            this.TagScore});
      this.dgvGreenTags.Location = new System.Drawing.Point(16, 48);
      this.dgvGreenTags.Name = "dgvGreenTags";
      this.dgvGreenTags.ReadOnly = true;
      this.dgvGreenTags.RowHeadersVisible = false;
      this.dgvGreenTags.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dgvGreenTags.Size = new System.Drawing.Size(435, 100);
      this.dgvGreenTags.TabIndex = 14;
      // 
      // TagName
      // 
      this.TagName.HeaderText = "~Tag Name";
      this.TagName.MinimumWidth = 75;
      this.TagName.Name = "TagName";
      this.TagName.ReadOnly = true;
      this.TagName.Width = 145;
      // 
      // TagColor
      // 
      this.TagColor.HeaderText = "~Color";
      this.TagColor.MinimumWidth = 75;
      this.TagColor.Name = "TagColor";
      this.TagColor.ReadOnly = true;
      this.TagColor.Width = 145;
      // 
      // TagScore
      // 
      this.TagScore.HeaderText = "~Score";
      this.TagScore.MinimumWidth = 75;
      this.TagScore.Name = "TagScore";
      this.TagScore.ReadOnly = true;
      this.TagScore.Width = 145;
      // 
      // lblGreenBestTagScoreValue
      // 
      this.lblGreenBestTagScoreValue.AutoSize = true;
      this.lblGreenBestTagScoreValue.Location = new System.Drawing.Point(360, 28);
      this.lblGreenBestTagScoreValue.Name = "lblGreenBestTagScoreValue";
      this.lblGreenBestTagScoreValue.Size = new System.Drawing.Size(28, 13);
      this.lblGreenBestTagScoreValue.TabIndex = 13;
      this.lblGreenBestTagScoreValue.Text = "0.00";
      // 
      // lblGreenBestTagScore
      // 
      this.lblGreenBestTagScore.AutoSize = true;
      this.lblGreenBestTagScore.Location = new System.Drawing.Point(309, 28);
      this.lblGreenBestTagScore.Name = "lblGreenBestTagScore";
      this.lblGreenBestTagScore.Size = new System.Drawing.Size(45, 13);
      this.lblGreenBestTagScore.TabIndex = 12;
      this.lblGreenBestTagScore.Text = "~Score:";
      // 
      // lblGreenBestTagColorValue
      // 
      this.lblGreenBestTagColorValue.AutoSize = true;
      this.lblGreenBestTagColorValue.Location = new System.Drawing.Point(250, 28);
      this.lblGreenBestTagColorValue.Name = "lblGreenBestTagColorValue";
      this.lblGreenBestTagColorValue.Size = new System.Drawing.Size(26, 13);
      this.lblGreenBestTagColorValue.TabIndex = 11;
      this.lblGreenBestTagColorValue.Text = "0X0";
      // 
      // lblGreenBestTagColor
      // 
      this.lblGreenBestTagColor.AutoSize = true;
      this.lblGreenBestTagColor.Location = new System.Drawing.Point(203, 28);
      this.lblGreenBestTagColor.Name = "lblGreenBestTagColor";
      this.lblGreenBestTagColor.Size = new System.Drawing.Size(41, 13);
      this.lblGreenBestTagColor.TabIndex = 10;
      this.lblGreenBestTagColor.Text = "~Color:";
      // 
      // lblGreenBestTagNameValue
      // 
      this.lblGreenBestTagNameValue.AutoSize = true;
      this.lblGreenBestTagNameValue.Location = new System.Drawing.Point(136, 28);
      this.lblGreenBestTagNameValue.Name = "lblGreenBestTagNameValue";
      this.lblGreenBestTagNameValue.Size = new System.Drawing.Size(39, 13);
      this.lblGreenBestTagNameValue.TabIndex = 9;
      this.lblGreenBestTagNameValue.Text = "default";
      // 
      // lblGreenBestTagName
      // 
      this.lblGreenBestTagName.AutoSize = true;
      this.lblGreenBestTagName.Location = new System.Drawing.Point(85, 28);
      this.lblGreenBestTagName.Name = "lblGreenBestTagName";
      this.lblGreenBestTagName.Size = new System.Drawing.Size(45, 13);
      this.lblGreenBestTagName.TabIndex = 8;
      this.lblGreenBestTagName.Text = "~Name:";
      // 
      // lblGreenBestTag
      // 
      this.lblGreenBestTag.AutoSize = true;
      this.lblGreenBestTag.Location = new System.Drawing.Point(16, 28);
      this.lblGreenBestTag.Name = "lblGreenBestTag";
      this.lblGreenBestTag.Size = new System.Drawing.Size(60, 13);
      this.lblGreenBestTag.TabIndex = 7;
      this.lblGreenBestTag.Text = "~Best Tag:";
      // 
      // lblGreenExclusiveValue
      // 
      this.lblGreenExclusiveValue.AutoSize = true;
      this.lblGreenExclusiveValue.Location = new System.Drawing.Point(390, 10);
      this.lblGreenExclusiveValue.Name = "lblGreenExclusiveValue";
      this.lblGreenExclusiveValue.Size = new System.Drawing.Size(32, 13);
      this.lblGreenExclusiveValue.TabIndex = 6;
      this.lblGreenExclusiveValue.Text = "False";
      // 
      // lblGreenExclusive
      // 
      this.lblGreenExclusive.AutoSize = true;
      this.lblGreenExclusive.Location = new System.Drawing.Point(322, 10);
      this.lblGreenExclusive.Name = "lblGreenExclusive";
      this.lblGreenExclusive.Size = new System.Drawing.Size(62, 13);
      this.lblGreenExclusive.TabIndex = 5;
      this.lblGreenExclusive.Text = "~Exclusive:";
      // 
      // lblGreenUncertaintyValue
      // 
      this.lblGreenUncertaintyValue.AutoSize = true;
      this.lblGreenUncertaintyValue.Location = new System.Drawing.Point(243, 10);
      this.lblGreenUncertaintyValue.Name = "lblGreenUncertaintyValue";
      this.lblGreenUncertaintyValue.Size = new System.Drawing.Size(28, 13);
      this.lblGreenUncertaintyValue.TabIndex = 4;
      this.lblGreenUncertaintyValue.Text = "0.00";
      // 
      // lblGreenUncertainty
      // 
      this.lblGreenUncertainty.AutoSize = true;
      this.lblGreenUncertainty.Location = new System.Drawing.Point(166, 10);
      this.lblGreenUncertainty.Name = "lblGreenUncertainty";
      this.lblGreenUncertainty.Size = new System.Drawing.Size(71, 13);
      this.lblGreenUncertainty.TabIndex = 3;
      this.lblGreenUncertainty.Text = "~Uncertainty:";
      // 
      // lblGreenThresholdValue
      // 
      this.lblGreenThresholdValue.AutoSize = true;
      this.lblGreenThresholdValue.Location = new System.Drawing.Point(86, 10);
      this.lblGreenThresholdValue.Name = "lblGreenThresholdValue";
      this.lblGreenThresholdValue.Size = new System.Drawing.Size(28, 13);
      this.lblGreenThresholdValue.TabIndex = 2;
      this.lblGreenThresholdValue.Text = "0.00";
      // 
      // lblGreenThreshold
      // 
      this.lblGreenThreshold.AutoSize = true;
      this.lblGreenThreshold.Location = new System.Drawing.Point(16, 10);
      this.lblGreenThreshold.Name = "lblGreenThreshold";
      this.lblGreenThreshold.Size = new System.Drawing.Size(64, 13);
      this.lblGreenThreshold.TabIndex = 1;
      this.lblGreenThreshold.Text = "~Threshold:";
      // 
      // lblViewError
      // 
      this.lblViewError.AutoSize = true;
      this.lblViewError.Location = new System.Drawing.Point(100, 150);
      this.lblViewError.Name = "lblViewError";
      this.lblViewError.Size = new System.Drawing.Size(0, 13);
      this.lblViewError.TabIndex = 9;
      this.lblViewError.Visible = false;
      // 
      // pnlBlue
      // 
      this.pnlBlue.Controls.Add(this.dgvBlueFeatures);
      this.pnlBlue.Controls.Add(this.dgvBlueMatches);
      this.pnlBlue.Controls.Add(this.chkBlueLabeled);
      this.pnlBlue.Controls.Add(this.lblBlueFeaturesPlus);
      this.pnlBlue.Controls.Add(this.lblBlueFeatures);
      this.pnlBlue.Controls.Add(this.lblBlueMatches);
      this.pnlBlue.Location = new System.Drawing.Point(3, 38);
      this.pnlBlue.Name = "pnlBlue";
      this.pnlBlue.Size = new System.Drawing.Size(469, 275);
      this.pnlBlue.TabIndex = 10;
      // 
      // dgvBlueFeatures
      // 
      this.dgvBlueFeatures.AllowUserToAddRows = false;
      this.dgvBlueFeatures.AllowUserToDeleteRows = false;
      this.dgvBlueFeatures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvBlueFeatures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBlueFeatuesName,
            this.colBlueFeaturesScore,
            this.colBlueFeatuesX,
            this.colBlueFeaturesY,
            this.colBlueFeaturesWidth,
            this.colBlueFeaturesHeight});
      this.dgvBlueFeatures.Location = new System.Drawing.Point(16, 149);
      this.dgvBlueFeatures.Name = "dgvBlueFeatures";
      this.dgvBlueFeatures.ReadOnly = true;
      this.dgvBlueFeatures.RowHeadersVisible = false;
      this.dgvBlueFeatures.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dgvBlueFeatures.Size = new System.Drawing.Size(435, 90);
      this.dgvBlueFeatures.TabIndex = 5;
      // 
      // dgvBlueMatches
      // 
      this.dgvBlueMatches.AllowUserToAddRows = false;
      this.dgvBlueMatches.AllowUserToDeleteRows = false;
      this.dgvBlueMatches.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvBlueMatches.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBlueMatchesModelName,
            this.colBlueMatchesScore,
            this.colBlueMatchesString,
            this.colBlueMatchesX,
            this.colBlueMatchesY});
      this.dgvBlueMatches.Location = new System.Drawing.Point(16, 25);
      this.dgvBlueMatches.Name = "dgvBlueMatches";
      this.dgvBlueMatches.ReadOnly = true;
      this.dgvBlueMatches.RowHeadersVisible = false;
      this.dgvBlueMatches.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dgvBlueMatches.Size = new System.Drawing.Size(435, 90);
      this.dgvBlueMatches.TabIndex = 4;
      // 
      // chkBlueLabeled
      // 
      this.chkBlueLabeled.AutoSize = true;
      this.chkBlueLabeled.Location = new System.Drawing.Point(16, 249);
      this.chkBlueLabeled.Name = "chkBlueLabeled";
      this.chkBlueLabeled.Size = new System.Drawing.Size(71, 17);
      this.chkBlueLabeled.TabIndex = 3;
      this.chkBlueLabeled.Text = "~Labeled";
      this.chkBlueLabeled.UseVisualStyleBackColor = true;
      this.chkBlueLabeled.CheckedChanged += new System.EventHandler(this.OnChkBlueLabeledCheckedChanged);
      // 
      // lblBlueFeaturesPlus
      // 
      this.lblBlueFeaturesPlus.AutoSize = true;
      this.lblBlueFeaturesPlus.Location = new System.Drawing.Point(100, 130);
      this.lblBlueFeaturesPlus.Name = "lblBlueFeaturesPlus";
      this.lblBlueFeaturesPlus.Size = new System.Drawing.Size(150, 13);
      this.lblBlueFeaturesPlus.TabIndex = 2;
      this.lblBlueFeaturesPlus.Text = "AspectRatio  Oriented  Scaled";
      // 
      // lblBlueFeatures
      // 
      this.lblBlueFeatures.AutoSize = true;
      this.lblBlueFeatures.Location = new System.Drawing.Point(16, 130);
      this.lblBlueFeatures.Name = "lblBlueFeatures";
      this.lblBlueFeatures.Size = new System.Drawing.Size(58, 13);
      this.lblBlueFeatures.TabIndex = 1;
      this.lblBlueFeatures.Text = "~Features:";
      // 
      // lblBlueMatches
      // 
      this.lblBlueMatches.AutoSize = true;
      this.lblBlueMatches.Location = new System.Drawing.Point(16, 6);
      this.lblBlueMatches.Name = "lblBlueMatches";
      this.lblBlueMatches.Size = new System.Drawing.Size(58, 13);
      this.lblBlueMatches.TabIndex = 0;
      this.lblBlueMatches.Text = "~Matches:";
      // 
      // colBlueMatchesModelName
      // 
      this.colBlueMatchesModelName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueMatchesModelName.HeaderText = "~Model Name";
      this.colBlueMatchesModelName.Name = "colBlueMatchesModelName";
      this.colBlueMatchesModelName.ReadOnly = true;
      // 
      // colBlueMatchesScore
      // 
      this.colBlueMatchesScore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueMatchesScore.HeaderText = "~Score";
      this.colBlueMatchesScore.Name = "colBlueMatchesScore";
      this.colBlueMatchesScore.ReadOnly = true;
      this.colBlueMatchesScore.Width = 50;
      // 
      // colBlueMatchesString
      // 
      this.colBlueMatchesString.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.colBlueMatchesString.HeaderText = "~String";
      this.colBlueMatchesString.Name = "colBlueMatchesString";
      this.colBlueMatchesString.ReadOnly = true;
      // 
      // colBlueMatchesX
      // 
      this.colBlueMatchesX.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueMatchesX.HeaderText = "~X";
      this.colBlueMatchesX.Name = "colBlueMatchesX";
      this.colBlueMatchesX.ReadOnly = true;
      this.colBlueMatchesX.Width = 50;
      // 
      // colBlueMatchesY
      // 
      this.colBlueMatchesY.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueMatchesY.HeaderText = "~Y";
      this.colBlueMatchesY.Name = "colBlueMatchesY";
      this.colBlueMatchesY.ReadOnly = true;
      this.colBlueMatchesY.Width = 50;
      // 
      // colBlueFeatuesName
      // 
      this.colBlueFeatuesName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueFeatuesName.HeaderText = "~Name";
      this.colBlueFeatuesName.Name = "colBlueFeatuesName";
      this.colBlueFeatuesName.ReadOnly = true;
      this.colBlueFeatuesName.Width = 128;
      // 
      // colBlueFeaturesScore
      // 
      this.colBlueFeaturesScore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueFeaturesScore.HeaderText = "~Score";
      this.colBlueFeaturesScore.Name = "colBlueFeaturesScore";
      this.colBlueFeaturesScore.ReadOnly = true;
      this.colBlueFeaturesScore.Width = 62;
      // 
      // colBlueFeatuesX
      // 
      this.colBlueFeatuesX.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueFeatuesX.HeaderText = "~X";
      this.colBlueFeatuesX.Name = "colBlueFeatuesX";
      this.colBlueFeatuesX.ReadOnly = true;
      this.colBlueFeatuesX.Width = 62;
      // 
      // colBlueFeaturesY
      // 
      this.colBlueFeaturesY.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueFeaturesY.HeaderText = "~Y";
      this.colBlueFeaturesY.Name = "colBlueFeaturesY";
      this.colBlueFeaturesY.ReadOnly = true;
      this.colBlueFeaturesY.Width = 62;
      // 
      // colBlueFeaturesWidth
      // 
      this.colBlueFeaturesWidth.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueFeaturesWidth.HeaderText = "~Width";
      this.colBlueFeaturesWidth.Name = "colBlueFeaturesWidth";
      this.colBlueFeaturesWidth.ReadOnly = true;
      this.colBlueFeaturesWidth.Width = 62;
      // 
      // colBlueFeaturesHeight
      // 
      this.colBlueFeaturesHeight.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.colBlueFeaturesHeight.HeaderText = "~Height";
      this.colBlueFeaturesHeight.Name = "colBlueFeaturesHeight";
      this.colBlueFeaturesHeight.ReadOnly = true;
      this.colBlueFeaturesHeight.Width = 62;
      // 
      // CogDLRuntimeResultsEditV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlBlue);
      this.Controls.Add(this.pnlGreen);
      this.Controls.Add(this.pnlRed);
      this.Controls.Add(this.lblViewError);
      this.Controls.Add(this.numView);
      this.Controls.Add(this.lblView);
      this.Controls.Add(this.lblTypeValue);
      this.Controls.Add(this.lblType);
      this.Controls.Add(this.cboTool);
      this.Controls.Add(this.lblTool);
      this.Name = "CogDLRuntimeResultsEditV2";
      this.Size = new System.Drawing.Size(475, 315);
      ((System.ComponentModel.ISupportInitialize)(this.numView)).EndInit();
      this.pnlRed.ResumeLayout(false);
      this.pnlRed.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvRedCheckedLabelQuality)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvRedScores)).EndInit();
      this.pnlGreen.ResumeLayout(false);
      this.pnlGreen.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGreenLabeledTags)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGreenTags)).EndInit();
      this.pnlBlue.ResumeLayout(false);
      this.pnlBlue.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvBlueFeatures)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvBlueMatches)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #region wizard-generated control declarations; do not modify or move
    /* VisionPro wizard controls */
    private IContainer components = null;  //  required for Disposable pattern

    private Label lblTool;
    /// <summary>
    /// Holds one entry per marking, in Subject.Markings order. Its text is the key that
    /// FetchMarkingFromToolName looks up.
    /// </summary>
    private ComboBox cboTool;
    private Label lblType;
    private Label lblTypeValue;
    private Label lblView;
    /// <summary>
    /// Holds the zero-based index of the selected view. RefreshSelectedView resets its Maximum for
    /// each marking.
    /// </summary>
    private NumericUpDown numView;
    private Panel pnlRed;
    private DataGridView dgvRedCheckedLabelQuality;
    private DataGridViewTextBoxColumn CheckedLabelQuality;
    private DataGridViewTextBoxColumn X;
    private DataGridViewTextBoxColumn Y;
    private DataGridViewTextBoxColumn Width;
    private DataGridViewTextBoxColumn Height;
    private Label lblRedLabelQualityValue;
    private Label lblRedLabelQuality;
    private DataGridView dgvRedScores;
    private DataGridViewTextBoxColumn Class;
    private DataGridViewTextBoxColumn Score;
    private Label lblRedUncertaintyValue;
    private Label lblRedUncertainty;
    private Label lblRedFilteredScoreValue;
    private Label lblRedFilteredScore;
    private Label lblRedScoreValue;
    private Label lblRedScore;
    private Label lblRedThresholdValue;
    private Label lblRedThreshold;
    private Label lblRedModeValue;
    private Label lblRedMode;
    private Panel pnlGreen;
    private DataGridView dgvGreenLabeledTags;
    private DataGridViewTextBoxColumn LabeledTagNames;
    private Label lblGreenUnknownValue;
    private Label lblGreenUnknown;
    private Label lblGreenSimilarityReferenceValue;
    private Label lblGreenSimilarityReference;
    private Label lblGreenLabelQualityValue;
    private Label lblGreenLabelQuality;
    private DataGridView dgvGreenTags;
    private DataGridViewTextBoxColumn TagName;
    private DataGridViewTextBoxColumn TagColor;
    private DataGridViewTextBoxColumn TagScore;
    private Label lblGreenBestTagScoreValue;
    private Label lblGreenBestTagScore;
    private Label lblGreenBestTagColorValue;
    private Label lblGreenBestTagColor;
    private Label lblGreenBestTagNameValue;
    private Label lblGreenBestTagName;
    private Label lblGreenBestTag;
    private Label lblGreenExclusiveValue;
    private Label lblGreenExclusive;
    private Label lblGreenUncertaintyValue;
    private Label lblGreenUncertainty;
    private Label lblGreenThresholdValue;
    private Label lblGreenThreshold;
    /// <summary>
    /// When visible, this stands in for all three panels.
    /// </summary>
    private Label lblViewError;
    private Panel pnlBlue;
    private Label lblBlueFeaturesPlus;
    private Label lblBlueFeatures;
    private Label lblBlueMatches;
    private DataGridView dgvBlueMatches;
    /// <summary>
    /// Its checked state persists across subjects and refreshes; it is read only while a labeled
    /// Blue view is shown.
    /// </summary>
    private CheckBox chkBlueLabeled;
    private DataGridView dgvBlueFeatures;
    private DataGridViewTextBoxColumn colBlueFeatuesName;
    private DataGridViewTextBoxColumn colBlueFeaturesScore;
    private DataGridViewTextBoxColumn colBlueFeatuesX;
    private DataGridViewTextBoxColumn colBlueFeaturesY;
    private DataGridViewTextBoxColumn colBlueFeaturesWidth;
    private DataGridViewTextBoxColumn colBlueFeaturesHeight;
    private DataGridViewTextBoxColumn colBlueMatchesModelName;
    private DataGridViewTextBoxColumn colBlueMatchesScore;
    private DataGridViewTextBoxColumn colBlueMatchesString;
    private DataGridViewTextBoxColumn colBlueMatchesX;
    private DataGridViewTextBoxColumn colBlueMatchesY;
    #endregion

  }
}
