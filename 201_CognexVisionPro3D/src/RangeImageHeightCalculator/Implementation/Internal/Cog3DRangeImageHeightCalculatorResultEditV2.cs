/*
 * Shows the results of a range image height calculator as a read-only panel: mean, median,
 * minimum, maximum, low and high tails, a mean-plus-multiple-of-standard-deviation value and four
 * pixel counts. Each numeric box is registered with mPropertyProvider under a property path of the
 * subject, such as "Mean" or "PixelCounts.NumUsedPixels". The constructor first builds the
 * controls, then replaces their placeholder texts with localized strings and tooltips, and only
 * then stores SubjectInUse. When a subject is applied, InitializeFromSubject puts the subject's
 * StdDevMult into the multiplier label.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D.RangeImageHeightCalculator.Implementation.Internal
{
#pragma warning disable 612, 618
  // Provides the UI for the height calculator results.
  internal class Cog3DRangeImageHeightCalculatorResultEditV2 : CogEditControlBaseV2
  {
    /// <summary>
    /// Creates a Cog3DRangeImageHeightCalculatorResultEditV2 control.
    /// </summary>
    public Cog3DRangeImageHeightCalculatorResultEditV2() : this(false, false)
    {
    }

    /// <summary>
    /// Creates a Cog3DRangeImageHeightCalculatorResultEditV2 control.
    /// </summary>
    /// <param name="subjectInUse">The subject InUse flag affects both the subject editing behavior 
    /// and the subject's lifetime.</param>
    /// <param name="enableDelegateQueuing">Queue delegate invocation on main thread when control 
    /// is disposed or not visible.</param>
    public Cog3DRangeImageHeightCalculatorResultEditV2
    (
      bool subjectInUse,
      bool enableDelegateQueuing
    ) : base(false, enableDelegateQueuing)
    {
      // Localization must come after this call, because it writes to labels and tooltips that this
      // call creates.
      InitializeComponent();
      LocalizeStrings();

      // SubjectInUse is set here rather than passed to the base constructor, which always receives
      // false.
      SubjectInUse = subjectInUse;
    }

    /// <summary>
    /// Returns the localized string associated with the specified key.
    /// </summary>
    /// <param name="key">The key to use to lookup the string.</param>
    /// <returns>The localized string.</returns>
    private static string LocalizeString(string key)
    {
      // Strings are looked up in the Cog3DResourceKeys resources.
      return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
    }

    /// <summary>
    /// Each label gets its localized text, and the same tooltip is attached to both the label and
    /// its numeric box, so hovering over either one shows it.
    /// </summary>
    private void LocalizeStrings()
    {
      lblResultMean.Text = LocalizeString("RkMean");
      mToolTips.SetToolTip(lblResultMean, LocalizeString("RkMeanTip"));
      mToolTips.SetToolTip(nudMean, LocalizeString("RkMeanTip"));

      lblMedian.Text = LocalizeString("RkMedian");
      mToolTips.SetToolTip(lblMedian, LocalizeString("RkMedianTip"));
      mToolTips.SetToolTip(nudMedian, LocalizeString("RkMedianTip"));

      lblMinimum.Text = LocalizeString("RkMinimum");
      mToolTips.SetToolTip(lblMinimum, LocalizeString("RkMinimumTip"));
      mToolTips.SetToolTip(nudMinimum, LocalizeString("RkMinimumTip"));

      lblMaximum.Text = LocalizeString("RkMaximum");
      mToolTips.SetToolTip(lblMaximum, LocalizeString("RkMaximumTip"));
      mToolTips.SetToolTip(nudMaximum, LocalizeString("RkMaximumTip"));

      lblLowTail.Text = LocalizeString("RkLowTail");
      mToolTips.SetToolTip(lblLowTail, LocalizeString("RkLowTailTip"));
      mToolTips.SetToolTip(nudLowTail, LocalizeString("RkLowTailTip"));

      lblHighTail.Text = LocalizeString("RkHighTail");
      mToolTips.SetToolTip(lblHighTail, LocalizeString("RkHighTailTip"));
      mToolTips.SetToolTip(nudHighTail, LocalizeString("RkHighTailTip"));

      // The pattern has a {0} slot for the multiplier. Filling it with 0 gives a text until
      // InitializeFromSubject formats it with the real StdDevMult.
      lblMeanPlusStdDevMult.Text = string.Format(LocalizeString("RkMeanPlusStdDevMult"), 0);
      mToolTips.SetToolTip(lblMeanPlusStdDevMult, LocalizeString("RkMeanPlusStdDevMultTip"));
      mToolTips.SetToolTip(nudMeanPlusStdDevMult, LocalizeString("RkMeanPlusStdDevMultTip"));


      lblRegionBoundingBoxPixels.Text = LocalizeString("RkRegionBoundingBoxPixels");
      // Pixel count tooltips are passed through WrapText with a width of 100, unlike the shorter
      // statistic tooltips above.
      mToolTips.SetToolTip(lblRegionBoundingBoxPixels,
        CogHandy.WrapText(LocalizeString("RkRegionBoundingBoxPixelsTip"), 100));
      mToolTips.SetToolTip(nudRegionBoundingBoxPixels,
        CogHandy.WrapText(LocalizeString("RkRegionBoundingBoxPixelsTip"), 100));

      lblCarePixels.Text = LocalizeString("RkCarePixels");
      mToolTips.SetToolTip(lblCarePixels,
        CogHandy.WrapText(LocalizeString("RkCarePixelsTip"), 100));
      mToolTips.SetToolTip(nudCarePixels,
        CogHandy.WrapText(LocalizeString("RkCarePixelsTip"), 100));

      lblVisibleCarePixels.Text = LocalizeString("RkVisibleCarePixels");
      mToolTips.SetToolTip(lblVisibleCarePixels,
        CogHandy.WrapText(LocalizeString("RkVisibleCarePixelsTip"), 100));
      mToolTips.SetToolTip(nudVisibleCarePixels,
        CogHandy.WrapText(LocalizeString("RkVisibleCarePixelsTip"), 100));

      // The tooltip key here is "RkUsedPixelsHeightTip", which differs from the label key
      // "RkUsedPixels".
      lblUsedPixels.Text = LocalizeString("RkUsedPixels");
      mToolTips.SetToolTip(lblUsedPixels,
        CogHandy.WrapText(LocalizeString("RkUsedPixelsHeightTip"), 100));
      mToolTips.SetToolTip(nudUsedPixels,
        CogHandy.WrapText(LocalizeString("RkUsedPixelsHeightTip"), 100));

      // Only the group box caption gets this tooltip. The controls inside it keep their own
      // tooltips.
      grpPixelCounts.Text = LocalizeString("RkPixelCounts");
      mToolTips.SetToolTip(grpPixelCounts,
        CogHandy.WrapText(LocalizeString("RkPixelCountsTip"), 100));

    }

    /// <summary>
    /// Provides access to the Subject as a Cog3DRangeImageHeightCalculatorResult.
    /// </summary>
    private Cog3DRangeImageHeightCalculatorResult Subject
    {
      // The getter casts on every read. A subject of any other type throws InvalidCastException,
      // and a null subject yields null.
      get
      {
        return (Cog3DRangeImageHeightCalculatorResult)GetSubject(); 
      }
    }

    /// <summary>
    /// Runs the base initialization first, then refreshes the one label whose text depends on the
    /// subject.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();

      // Without a subject the label goes back to the 0 multiplier, so a value left from an earlier
      // subject is not kept. For example, StdDevMult 3 with the designer pattern "~mu + {0}sigma:"
      // gives "~mu + 3sigma:".
      if (Subject == null)
      {
        lblMeanPlusStdDevMult.Text = string.Format(LocalizeString("RkMeanPlusStdDevMult"), 0);
      }
      else
      {
        lblMeanPlusStdDevMult.Text = string.Format(LocalizeString("RkMeanPlusStdDevMult"), Subject.StdDevMult);
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The components container is disposed only on an explicit Dispose call, not during
      // finalization, and only when it is not null.
      if (disposing)
      {
        if (components != null) components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Every CogNumericUpDown below is set in InitializeComponent as ReadOnly with its spinners
    /// hidden, so the control displays values and does not edit them.
    /// </summary>
    private IContainer components = null;
    private Label lblResultMean;
    private Label lblRegionBoundingBoxPixels;
    private Label lblCarePixels;
    private Label lblVisibleCarePixels;
    private Label lblUsedPixels;
    private CogNumericUpDown nudMean;
    private CogNumericUpDown nudMedian;
    private Label lblMedian;
    private CogNumericUpDown nudMaximum;
    private Label lblMaximum;
    private CogNumericUpDown nudMinimum;
    private Label lblMinimum;
    private CogNumericUpDown nudHighTail;
    private Label lblHighTail;
    private CogNumericUpDown nudLowTail;
    private Label lblLowTail;
    private CogNumericUpDown nudMeanPlusStdDevMult;
    private Label lblMeanPlusStdDevMult;
    private CogNumericUpDown nudRegionBoundingBoxPixels;
    private CogNumericUpDown nudCarePixels;
    private CogNumericUpDown nudVisibleCarePixels;
    private CogNumericUpDown nudUsedPixels;
    /// <summary>
    /// This group box holds the four pixel count boxes and their labels, whose locations are
    /// relative to the group box.
    /// </summary>
    private GroupBox grpPixelCounts;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      lblResultMean = new Label();
      lblRegionBoundingBoxPixels = new Label();
      lblCarePixels = new Label();
      lblVisibleCarePixels = new Label();
      lblUsedPixels = new Label();
      nudMean = new CogNumericUpDown();
      nudMedian = new CogNumericUpDown();
      lblMedian = new Label();
      nudMaximum = new CogNumericUpDown();
      lblMaximum = new Label();
      nudMinimum = new CogNumericUpDown();
      lblMinimum = new Label();
      nudHighTail = new CogNumericUpDown();
      lblHighTail = new Label();
      nudLowTail = new CogNumericUpDown();
      lblLowTail = new Label();
      nudMeanPlusStdDevMult = new CogNumericUpDown();
      lblMeanPlusStdDevMult = new Label();
      nudRegionBoundingBoxPixels = new CogNumericUpDown();
      nudCarePixels = new CogNumericUpDown();
      nudVisibleCarePixels = new CogNumericUpDown();
      nudUsedPixels = new CogNumericUpDown();
      grpPixelCounts = new GroupBox();
      grpPixelCounts.SuspendLayout();
      SuspendLayout();
      // 
      // lblResultMean
      // 
      lblResultMean.AutoSize = true;
      lblResultMean.Location = new Point(18, 14);
      lblResultMean.Name = "lblResultMean";
      lblResultMean.Size = new Size(44, 13);
      lblResultMean.TabIndex = 4;
      lblResultMean.Text = "~Mean:";
      // 
      // lblRegionBoundingBoxPixels
      // 
      lblRegionBoundingBoxPixels.Location = new Point(28, 20);
      lblRegionBoundingBoxPixels.Name = "lblRegionBoundingBoxPixels";
      lblRegionBoundingBoxPixels.Size = new Size(166, 23);
      lblRegionBoundingBoxPixels.TabIndex = 6;
      lblRegionBoundingBoxPixels.Text = "~Region Bounding Box Pixels:";
      // 
      // lblCarePixels
      // 
      lblCarePixels.Location = new Point(28, 62);
      lblCarePixels.Name = "lblCarePixels";
      lblCarePixels.Size = new Size(83, 24);
      lblCarePixels.TabIndex = 8;
      lblCarePixels.Text = "~Care Pixels:";
      // 
      // lblVisibleCarePixels
      // 
      lblVisibleCarePixels.Location = new Point(209, 20);
      lblVisibleCarePixels.Name = "lblVisibleCarePixels";
      lblVisibleCarePixels.Size = new Size(107, 23);
      lblVisibleCarePixels.TabIndex = 10;
      lblVisibleCarePixels.Text = "~Visible Care Pixels:";
      // 
      // lblUsedPixels
      // 
      lblUsedPixels.Location = new Point(209, 62);
      lblUsedPixels.Name = "lblUsedPixels";
      lblUsedPixels.Size = new Size(90, 23);
      lblUsedPixels.TabIndex = 12;
      lblUsedPixels.Text = "~Used Pixels:";
      // 
      // nudMean
      // 
      nudMean.HideSpinnersWhenReadOnly = true;
      nudMean.Location = new Point(82, 14);
      nudMean.Name = "nudMean";
      mPropertyProvider.SetPath(nudMean, "Mean");
      nudMean.ReadOnly = true;
      nudMean.Size = new Size(118, 20);
      nudMean.TabIndex = 0;
      // 
      // nudMedian
      // 
      nudMedian.HideSpinnersWhenReadOnly = true;
      nudMedian.Location = new Point(301, 14);
      nudMedian.Name = "nudMedian";
      mPropertyProvider.SetPath(nudMedian, "Median");
      nudMedian.ReadOnly = true;
      nudMedian.Size = new Size(118, 20);
      nudMedian.TabIndex = 1;
      // 
      // lblMedian
      // 
      lblMedian.AutoSize = true;
      lblMedian.Location = new Point(213, 14);
      lblMedian.Name = "lblMedian";
      lblMedian.Size = new Size(52, 13);
      lblMedian.TabIndex = 15;
      lblMedian.Text = "~Median:";
      // 
      // nudMaximum
      // 
      nudMaximum.HideSpinnersWhenReadOnly = true;
      nudMaximum.Location = new Point(301, 40);
      nudMaximum.Name = "nudMaximum";
      mPropertyProvider.SetPath(nudMaximum, "Maximum");
      nudMaximum.ReadOnly = true;
      nudMaximum.Size = new Size(118, 20);
      nudMaximum.TabIndex = 3;
      // 
      // lblMaximum
      // 
      lblMaximum.AutoSize = true;
      lblMaximum.Location = new Point(213, 40);
      lblMaximum.Name = "lblMaximum";
      lblMaximum.Size = new Size(61, 13);
      lblMaximum.TabIndex = 19;
      lblMaximum.Text = "~Maximum:";
      // 
      // nudMinimum
      // 
      nudMinimum.HideSpinnersWhenReadOnly = true;
      nudMinimum.Location = new Point(82, 40);
      nudMinimum.Name = "nudMinimum";
      mPropertyProvider.SetPath(nudMinimum, "Minimum");
      nudMinimum.ReadOnly = true;
      nudMinimum.Size = new Size(118, 20);
      nudMinimum.TabIndex = 2;
      // 
      // lblMinimum
      // 
      lblMinimum.AutoSize = true;
      lblMinimum.Location = new Point(18, 40);
      lblMinimum.Name = "lblMinimum";
      lblMinimum.Size = new Size(58, 13);
      lblMinimum.TabIndex = 17;
      lblMinimum.Text = "~Minimum:";
      // 
      // nudHighTail
      // 
      nudHighTail.HideSpinnersWhenReadOnly = true;
      nudHighTail.Location = new Point(301, 66);
      nudHighTail.Name = "nudHighTail";
      mPropertyProvider.SetPath(nudHighTail, "HighTail");
      nudHighTail.ReadOnly = true;
      nudHighTail.Size = new Size(118, 20);
      nudHighTail.TabIndex = 5;
      // 
      // lblHighTail
      // 
      lblHighTail.AutoSize = true;
      lblHighTail.Location = new Point(213, 66);
      lblHighTail.Name = "lblHighTail";
      lblHighTail.Size = new Size(59, 13);
      lblHighTail.TabIndex = 23;
      lblHighTail.Text = "~High Tail:";
      // 
      // nudLowTail
      // 
      nudLowTail.HideSpinnersWhenReadOnly = true;
      nudLowTail.Location = new Point(82, 66);
      nudLowTail.Name = "nudLowTail";
      mPropertyProvider.SetPath(nudLowTail, "LowTail");
      nudLowTail.ReadOnly = true;
      nudLowTail.Size = new Size(118, 20);
      nudLowTail.TabIndex = 4;
      // 
      // lblLowTail
      // 
      lblLowTail.AutoSize = true;
      lblLowTail.Location = new Point(19, 66);
      lblLowTail.Name = "lblLowTail";
      lblLowTail.Size = new Size(57, 13);
      lblLowTail.TabIndex = 21;
      lblLowTail.Text = "~Low Tail:";
      // 
      // nudMeanPlusStdDevMult
      // 
      nudMeanPlusStdDevMult.HideSpinnersWhenReadOnly = true;
      nudMeanPlusStdDevMult.Location = new Point(301, 94);
      nudMeanPlusStdDevMult.Name = "nudMeanPlusStdDevMult";
      mPropertyProvider.SetPath(nudMeanPlusStdDevMult, "MeanPlusStdDevMult");
      nudMeanPlusStdDevMult.ReadOnly = true;
      nudMeanPlusStdDevMult.Size = new Size(118, 20);
      nudMeanPlusStdDevMult.TabIndex = 6;
      // 
      // lblMeanPlusStdDevMult
      // 
      lblMeanPlusStdDevMult.AutoSize = true;
      lblMeanPlusStdDevMult.Location = new Point(213, 94);
      lblMeanPlusStdDevMult.Name = "lblMeanPlusStdDevMult";
      lblMeanPlusStdDevMult.Size = new Size(84, 13);
      lblMeanPlusStdDevMult.TabIndex = 25;
      lblMeanPlusStdDevMult.Text = "~mu + {0}sigma:";
      // 
      // nudRegionBoundingBoxPixels
      // 
      nudRegionBoundingBoxPixels.HideSpinnersWhenReadOnly = true;
      nudRegionBoundingBoxPixels.Location = new Point(31, 37);
      nudRegionBoundingBoxPixels.Name = "nudRegionBoundingBoxPixels";
      mPropertyProvider.SetPath(nudRegionBoundingBoxPixels, "PixelCounts.NumRegionBoundingBoxPixels");
      nudRegionBoundingBoxPixels.ReadOnly = true;
      nudRegionBoundingBoxPixels.Size = new Size(118, 20);
      nudRegionBoundingBoxPixels.TabIndex = 7;
      // 
      // nudCarePixels
      // 
      nudCarePixels.HideSpinnersWhenReadOnly = true;
      nudCarePixels.Location = new Point(31, 77);
      nudCarePixels.Name = "nudCarePixels";
      mPropertyProvider.SetPath(nudCarePixels, "PixelCounts.NumCarePixels");
      nudCarePixels.ReadOnly = true;
      nudCarePixels.Size = new Size(118, 20);
      nudCarePixels.TabIndex = 8;
      // 
      // nudVisibleCarePixels
      // 
      nudVisibleCarePixels.HideSpinnersWhenReadOnly = true;
      nudVisibleCarePixels.Location = new Point(212, 37);
      nudVisibleCarePixels.Name = "nudVisibleCarePixels";
      mPropertyProvider.SetPath(nudVisibleCarePixels, "PixelCounts.NumVisibleCarePixels");
      nudVisibleCarePixels.ReadOnly = true;
      nudVisibleCarePixels.Size = new Size(118, 20);
      nudVisibleCarePixels.TabIndex = 9;
      // 
      // nudUsedPixels
      // 
      nudUsedPixels.BackColor = SystemColors.Control;
      nudUsedPixels.HideSpinnersWhenReadOnly = true;
      nudUsedPixels.Location = new Point(212, 77);
      nudUsedPixels.Name = "nudUsedPixels";
      mPropertyProvider.SetPath(nudUsedPixels, "PixelCounts.NumUsedPixels");
      nudUsedPixels.ReadOnly = true;
      nudUsedPixels.Size = new Size(118, 20);
      nudUsedPixels.TabIndex = 10;
      // 
      // grpPixelCounts
      // 
      grpPixelCounts.Controls.Add(nudVisibleCarePixels);
      grpPixelCounts.Controls.Add(nudUsedPixels);
      grpPixelCounts.Controls.Add(nudCarePixels);
      grpPixelCounts.Controls.Add(nudRegionBoundingBoxPixels);
      grpPixelCounts.Controls.Add(lblUsedPixels);
      grpPixelCounts.Controls.Add(lblVisibleCarePixels);
      grpPixelCounts.Controls.Add(lblRegionBoundingBoxPixels);
      grpPixelCounts.Controls.Add(lblCarePixels);
      grpPixelCounts.Location = new Point(38, 138);
      grpPixelCounts.Name = "grpPixelCounts";
      grpPixelCounts.Size = new Size(376, 112);
      grpPixelCounts.TabIndex = 26;
      grpPixelCounts.TabStop = false;
      grpPixelCounts.Text = "~PixelCounts";
      // 
      // Cog3DRangeImageHeightCalculatorResultEditV2
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(grpPixelCounts);
      Controls.Add(nudMeanPlusStdDevMult);
      Controls.Add(lblMeanPlusStdDevMult);
      Controls.Add(nudHighTail);
      Controls.Add(lblHighTail);
      Controls.Add(nudLowTail);
      Controls.Add(lblLowTail);
      Controls.Add(nudMaximum);
      Controls.Add(lblMaximum);
      Controls.Add(nudMinimum);
      Controls.Add(lblMinimum);
      Controls.Add(nudMedian);
      Controls.Add(lblMedian);
      Controls.Add(nudMean);
      Controls.Add(lblResultMean);
      Name = "Cog3DRangeImageHeightCalculatorResultEditV2";
      Size = new Size(442, 272);
      grpPixelCounts.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();

    }

    #endregion

  }
#pragma warning restore 612, 618
}
