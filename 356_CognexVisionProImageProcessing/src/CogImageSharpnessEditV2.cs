/*
 * Provides the Windows Forms editor for a CogImageSharpnessTool, with tabs for settings and
 * region, diagnostics graphics, and the score result. The constructor builds the designer layout
 * and then creates gates that watch paths on the subject tool, holding them in mGates. One handler
 * per parameter group enables that group only while RunParams.Mode matches it, and another handler
 * sends the tool's InputImage to the region editor. When a new subject is set,
 * InitializeFromSubject points every gate at it. Dispose releases the gates.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Designers;

namespace Cognex.VisionPro.ImageProcessing
{
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(CogImageSharpnessEditV2))]
  public class CogImageSharpnessEditV2 : CogToolEditControlBaseV2
  {

    /// <summary>
    /// InitializeComponent has to run first, because the Initialize methods that follow read and
    /// enable the group boxes and ctrlRegion it creates. LocalizeStrings runs last and replaces the
    /// designer's placeholder texts.
    /// </summary>
    public CogImageSharpnessEditV2()
    {
      InitializeComponent();
      // Each of these four calls subscribes to the same "RunParams.Mode" path, so a mode change
      // updates all four groups and leaves only the matching one enabled.
      InitializeGrpBandPass();
      InitializeGrpAutocorrelation();
      InitializeGrpAbsDiff();
      InitializeGrpGradEng();
      InitializeCtrlRegion();

      LocalizeStrings();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CogImageSharpnessTool Subject
    {
      get
      {
        return GetSubject() as CogImageSharpnessTool;
      }
      set
      {
        SetSubject(value);
      }
    }

    /// <summary>
    /// Gates created in the constructor captured whatever GetSubject returned at that point. This
    /// loop moves each of them onto the current subject. The region editor and the score box are
    /// then resynchronised directly.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();

      // Initialize gates
      foreach (ICogGate iGate in mGates)
      {
        iGate.Subject = GetSubject();
      }

      ctrlRegion.Subject = Subject;
      RefreshTxtScore();
    }

    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);
      // Only changes that carry state bit 2048 redraw the score; every other subject change leaves
      // txtScore as it is.
      if ((e.StateFlags & 2048L) != 0)
      {
        RefreshTxtScore();
      }
    }

    protected override void OnHelpClick()
    {
      ShowBrowsigatorHelp(
      "CogImageSharpnessEditV2",
      CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogImageSharpnessEditV2"),
      "ControlReference.chm",
      "Cognex.ImageSharpness.html");
    }

    private void InitializeGrpBandPass()
    {
      // The handler reads RunParams, so a null subject or null run parameters disables the group.
      CogChangedEventHandler handler = (object c, CogChangedEventArgs e) =>
      {
        AssertSafe();
        grpBandPass.Enabled = RunParams != null ? RunParams.Mode == CogImageSharpnessModeConstants.BandPass : false;
      };
      ICogGate gate = CreateGate("RunParams.Mode");
      gate.Changed += handler;
      // Invoked once straight away so the group's enabled state is correct before the gate raises
      // its first Changed event.
      handler(gate, new CogChangedEventArgs(-1));
    }

    private void InitializeGrpAutocorrelation()
    {
      CogChangedEventHandler handler = (object c, CogChangedEventArgs e) =>
      {
        AssertSafe();
        grpAutocorrelation.Enabled = RunParams != null ? RunParams.Mode == CogImageSharpnessModeConstants.Autocorrelation : false;
      };
      ICogGate gate = CreateGate("RunParams.Mode");
      gate.Changed += handler;
      handler(gate, new CogChangedEventArgs(-1));
    }

    private void InitializeGrpAbsDiff()
    {
      CogChangedEventHandler handler = (object c, CogChangedEventArgs e) =>
      {
        AssertSafe();
        grpAbsDiff.Enabled = RunParams != null ? RunParams.Mode == CogImageSharpnessModeConstants.AbsoluteDifference : false;
      };
      ICogGate gate = CreateGate("RunParams.Mode");
      gate.Changed += handler;
      handler(gate, new CogChangedEventArgs(-1));
    }

    private void InitializeGrpGradEng()
    {
      CogChangedEventHandler handler = (object c, CogChangedEventArgs e) =>
      {
        AssertSafe();
        grpGradEng.Enabled = RunParams != null ? RunParams.Mode == CogImageSharpnessModeConstants.GradientEnergy : false;
      };
      ICogGate gate = CreateGate("RunParams.Mode");
      gate.Changed += handler;
      handler(gate, new CogChangedEventArgs(-1));
    }

    /// <summary>
    /// Registers ctrlRegion with the base control and gives it the current subject. It then keeps
    /// the editor's image in step with the tool's InputImage.
    /// </summary>
    private void InitializeCtrlRegion()
    {
      AssertSafe();

      RegisterComponent(ctrlRegion);

      ctrlRegion.Subject = Subject;
      CogChangedEventHandler handler = (object c, CogChangedEventArgs e) =>
      {
        AssertSafe();
        // With no subject the region editor gets a null image instead of a stale one.
        ctrlRegion.Image = Subject == null ? null : Subject.InputImage;
      };
      ICogGate gate = CreateGate("InputImage");
      gate.Changed += handler;
      // Runs once immediately so the image is set before any InputImage change arrives.
      handler(this, new CogChangedEventArgs(-1));
    }

    private void RefreshTxtScore()
    {
      AssertSafe();

      try
      {
        // "g6" keeps six significant digits, so a score of 0.123456789 is shown as "0.123457".
        txtScore.Text = Subject != null ? Subject.Score.ToString("g6") : "";
      }
      catch
      {
        // Any exception while reading Score leaves the box empty instead of reaching the caller.
        txtScore.Text = "";
      }
    }

    /// <summary>
    /// Every key, string literal or CogControlsResourceKeys constant, is looked up in the same
    /// resource table.
    /// </summary>
    private string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
    }

    private void LocalizeStrings()
    {
      // The designer texts starting with "~" are placeholders; each is replaced here with its
      // localized string.
      tpgSettings.Text = LocalizeString("Rk1001");
      tpgGraphics.Text = LocalizeString("Rk1002");
      tpgResults.Text = LocalizeString("Rk1003");

      grpDiagnostics.Text = LocalizeString("Rk1018");
      radDiagnostics.Text = LocalizeString("Rk1022");
      radDiagnostics1.Text = LocalizeString("Rk1020");
      radDiagnostics2.Text = LocalizeString("Rk1024");
      chkShowRegion.Text = LocalizeString("Rk1026");
      lblel1.Text = LocalizeString("Rk1028");

      grpAbsDiff.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1017);
      lblAbsDiffDistanceY.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1019);
      lblAbsDiffDistanceX.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1021);
      grpAutocorrelation.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1045);
      lblAutocorrelationNoiseLevel.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1047);
      grpBandPass.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1023);
      lblBandPassMax.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1025);
      lblBandPassMin.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1027);

      grpMode.Text = LocalizeString("Rk1046");
      radMode.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1031);
      radMode1.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1033);
      radMode2.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1035);
      lblScore.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpness1042);

      radMode3.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpnessGradientEnergy);
      grpGradEng.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpnessGradientEnergyParams);
      lblGradEngLPSmooth.Text = LocalizeString(CogControlsResourceKeys.RkImageSharpnessGradientEnergyLPSmooth);

      // Tool tips.
      mToolTips.SetToolTip(grpDiagnostics, LocalizeString(CogControlsResourceKeys.RkCopyRegion1020));
      // Each numeric box gets the same tooltip key as its label, so hovering over either one shows
      // the same text.
      mToolTips.SetToolTip(radDiagnostics, LocalizeString(CogControlsResourceKeys.RkImageSharpness1008));
      mToolTips.SetToolTip(radDiagnostics1, LocalizeString(CogControlsResourceKeys.RkImageSharpness1010));
      mToolTips.SetToolTip(radDiagnostics2, LocalizeString(CogControlsResourceKeys.RkImageSharpness1012));
      mToolTips.SetToolTip(chkShowRegion, LocalizeString(CogControlsResourceKeys.RkImageSharpness1014));

      mToolTips.SetToolTip(grpAbsDiff, LocalizeString(CogControlsResourceKeys.RkImageSharpness1018));
      mToolTips.SetToolTip(lblAbsDiffDistanceY, LocalizeString(CogControlsResourceKeys.RkImageSharpness1020));
      mToolTips.SetToolTip(numAbsDiffDistanceY, LocalizeString(CogControlsResourceKeys.RkImageSharpness1020));
      mToolTips.SetToolTip(lblAbsDiffDistanceX, LocalizeString(CogControlsResourceKeys.RkImageSharpness1022));
      mToolTips.SetToolTip(numAbsDiffDistanceX, LocalizeString(CogControlsResourceKeys.RkImageSharpness1022));
      mToolTips.SetToolTip(grpAutocorrelation, LocalizeString(CogControlsResourceKeys.RkImageSharpness1046));
      mToolTips.SetToolTip(lblAutocorrelationNoiseLevel, LocalizeString(CogControlsResourceKeys.RkImageSharpness1048));
      mToolTips.SetToolTip(numAutocorrelationNoiseLevel, LocalizeString(CogControlsResourceKeys.RkImageSharpness1048));
      mToolTips.SetToolTip(grpBandPass, LocalizeString(CogControlsResourceKeys.RkImageSharpness1024));
      mToolTips.SetToolTip(lblBandPassMax, LocalizeString(CogControlsResourceKeys.RkImageSharpness1026));
      mToolTips.SetToolTip(numBandPassMax, LocalizeString(CogControlsResourceKeys.RkImageSharpness1026));
      mToolTips.SetToolTip(lblBandPassMin, LocalizeString(CogControlsResourceKeys.RkImageSharpness1028));
      mToolTips.SetToolTip(numBandPassMin, LocalizeString(CogControlsResourceKeys.RkImageSharpness1028));

      mToolTips.SetToolTip(grpMode, LocalizeString(CogControlsResourceKeys.RkImageSharpness1030));
      mToolTips.SetToolTip(radMode, LocalizeString(CogControlsResourceKeys.RkImageSharpness1032));
      mToolTips.SetToolTip(radMode1, LocalizeString(CogControlsResourceKeys.RkImageSharpness1034));
      mToolTips.SetToolTip(radMode2, LocalizeString(CogControlsResourceKeys.RkImageSharpness1036));
      mToolTips.SetToolTip(lblScore, LocalizeString(CogControlsResourceKeys.RkImageSharpness1043));
      mToolTips.SetToolTip(txtScore, LocalizeString(CogControlsResourceKeys.RkImageSharpness1043));

      mToolTips.SetToolTip(radMode3, LocalizeString(CogControlsResourceKeys.RkImageSharpnessGradientEnergyToolTip));
      mToolTips.SetToolTip(lblGradEngLPSmooth, LocalizeString(CogControlsResourceKeys.RkImageSharpnessGradientEnergyLPSmoothToolTip));
      mToolTips.SetToolTip(numGradEngLPSmooth, LocalizeString(CogControlsResourceKeys.RkImageSharpnessGradientEnergyLPSmoothToolTip));
      mToolTips.SetToolTip(grpGradEng, LocalizeString(CogControlsResourceKeys.RkImageSharpnessGradientEnergyGrpToolTip));
    }

    /// <summary>
    /// Every gate is added to mGates, so InitializeFromSubject can re-point it and Dispose can
    /// release it. The path segments name the subject property the gate watches.
    /// </summary>
    private ICogGate CreateGate(params string[] path)
    {
      AssertSafe();

      ICogGate iGate = new CogGate(this, GetSubject(), path);
      mGates.Add(iGate);
      return iGate;
    }

    /// <summary>
    /// Returns null when there is no subject, and every mode handler treats that as "disable".
    /// </summary>
    private CogImageSharpness RunParams
    {
      get
      {
        AssertSafe();

        return Subject == null ? null : Subject.RunParams;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Gates are disposed before the designer components, and base.Dispose runs last.
        foreach (ICogGate iGate in mGates)
        {
          iGate.Dispose();
        }
        if ((components != null))
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Holds every gate CreateGate makes during construction, in creation order; it is filled only
    /// in the constructor.
    /// </summary>
    private readonly List<ICogGate> mGates = new List<ICogGate>();

    #region Component Designer generated code

    private IContainer components;
    private Label lblScore;
    private Label lblel1;
    private CheckBox chkShowRegion;
    private RadioButton radDiagnostics2;
    private RadioButton radDiagnostics1;
    private RadioButton radDiagnostics;
    private GroupBox grpDiagnostics;
    private CogToolRegionEditV2 ctrlRegion;
    private RadioButton radMode2;
    private RadioButton radMode1;
    private RadioButton radMode;
    private GroupBox grpMode;
    private CogNumericUpDown numBandPassMin;
    private Label lblBandPassMin;
    private CogNumericUpDown numBandPassMax;
    private Label lblBandPassMax;
    private GroupBox grpBandPass;
    private CogNumericUpDown numAbsDiffDistanceX;
    private Label lblAbsDiffDistanceX;
    private CogNumericUpDown numAbsDiffDistanceY;
    private Label lblAbsDiffDistanceY;
    private GroupBox grpAbsDiff;
    private CogNumericUpDown numAutocorrelationNoiseLevel;
    private Label lblAutocorrelationNoiseLevel;
    private GroupBox grpAutocorrelation;
    private TabPage tpgGraphics;
    private TabPage tpgResults;
    private TextBox txtScore;
    private RadioButton radMode3;
    private GroupBox grpGradEng;
    private Label lblGradEngLPSmooth;
    private CogNumericUpDown numGradEngLPSmooth;

    /// <summary>
    /// Binds controls to subject paths through mPropertyProvider. The diagnostics radios edit bits
    /// of LastRunRecordDiagEnable: radDiagnostics sets 1 and clears 4, radDiagnostics1 sets 4 and
    /// clears 1, and radDiagnostics2 clears 5, which is both 1 and 4. The mode radios write the
    /// values 4, 1, 2 and 8 to RunParams.Mode. The band-pass boxes accept 0 to 0.5 in steps of
    /// 0.01.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(CogImageSharpnessEditV2));
      this.tpgGraphics = new TabPage();
      this.grpDiagnostics = new GroupBox();
      this.lblel1 = new Label();
      this.chkShowRegion = new CheckBox();
      this.radDiagnostics2 = new RadioButton();
      this.radDiagnostics1 = new RadioButton();
      this.radDiagnostics = new RadioButton();
      this.tpgResults = new TabPage();
      this.txtScore = new TextBox();
      this.lblScore = new Label();
      this.grpAutocorrelation = new GroupBox();
      this.lblAutocorrelationNoiseLevel = new Label();
      this.numAutocorrelationNoiseLevel = new CogNumericUpDown();
      this.grpAbsDiff = new GroupBox();
      this.lblAbsDiffDistanceX = new Label();
      this.numAbsDiffDistanceX = new CogNumericUpDown();
      this.lblAbsDiffDistanceY = new Label();
      this.numAbsDiffDistanceY = new CogNumericUpDown();
      this.grpBandPass = new GroupBox();
      this.lblBandPassMin = new Label();
      this.numBandPassMin = new CogNumericUpDown();
      this.lblBandPassMax = new Label();
      this.numBandPassMax = new CogNumericUpDown();
      this.grpMode = new GroupBox();
      this.radMode2 = new RadioButton();
      this.radMode1 = new RadioButton();
      this.radMode = new RadioButton();
      this.ctrlRegion = new CogToolRegionEditV2();
      this.radMode3 = new RadioButton();
      this.grpGradEng = new GroupBox();
      this.lblGradEngLPSmooth = new Label();
      this.numGradEngLPSmooth = new CogNumericUpDown();
      ((ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this.grpDiagnostics.SuspendLayout();
      this.tpgResults.SuspendLayout();
      this.grpAutocorrelation.SuspendLayout();
      this.grpAbsDiff.SuspendLayout();
      this.grpBandPass.SuspendLayout();
      this.grpMode.SuspendLayout();
      this.grpGradEng.SuspendLayout();
      ((ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      //
      // sbrStatus
      //
      this.sbrStatus.Location = new Point(0, 395);
      //
      // tbrButtons
      //
      this.tbrButtons.Size = new Size(748, 28);
      //
      // imlButtons
      //
      this.imlButtons.ImageStream = ((ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
      this.imlButtons.Images.SetKeyName(0, "");
      this.imlButtons.Images.SetKeyName(1, "");
      this.imlButtons.Images.SetKeyName(2, "");
      this.imlButtons.Images.SetKeyName(3, "");
      this.imlButtons.Images.SetKeyName(4, "");
      this.imlButtons.Images.SetKeyName(5, "");
      this.imlButtons.Images.SetKeyName(6, "");
      this.imlButtons.Images.SetKeyName(7, "");
      this.imlButtons.Images.SetKeyName(8, "");
      this.imlButtons.Images.SetKeyName(9, "");
      this.imlButtons.Images.SetKeyName(10, "");
      //
      // tbbSave
      //
      this.tbbSave.Enabled = true;
      //
      // tbbSaveAs
      //
      this.tbbSaveAs.Enabled = true;
      //
      // sbpProcessingTime
      //
      this.sbpProcessingTime.Text = "";
      //
      // sbpTotalTime
      //
      this.sbpTotalTime.Text = "";
      //
      // mCogRecordsDisplay
      //
      this.mCogRecordsDisplay.Size = new Size(259, 367);
      //
      // tabControl
      //
      this.tabControl.Controls.Add(this.tpgGraphics);
      this.tabControl.Controls.Add(this.tpgResults);
      this.tabControl.Size = new Size(489, 367);
      this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
      //
      // tpgSettings
      //
      this.tpgSettings.Controls.Add(this.grpGradEng);
      this.tpgSettings.Controls.Add(this.ctrlRegion);
      this.tpgSettings.Controls.Add(this.grpMode);
      this.tpgSettings.Controls.Add(this.grpBandPass);
      this.tpgSettings.Controls.Add(this.grpAbsDiff);
      this.tpgSettings.Controls.Add(this.grpAutocorrelation);
      this.tpgSettings.Size = new Size(481, 341);
      this.tpgSettings.Text = "~Settings / Region";
      //
      // lblControlState
      //
      this.lblControlState.Location = new Point(9, 487);
      //
      // tpgGraphics
      //
      this.tpgGraphics.Controls.Add(this.grpDiagnostics);
      this.tpgGraphics.Location = new Point(4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new Size(481, 341);
      this.tpgGraphics.TabIndex = 1;
      this.tpgGraphics.Text = "~Graphics";
      //
      // grpDiagnostics
      //
      this.grpDiagnostics.Controls.Add(this.lblel1);
      this.grpDiagnostics.Controls.Add(this.chkShowRegion);
      this.grpDiagnostics.Controls.Add(this.radDiagnostics2);
      this.grpDiagnostics.Controls.Add(this.radDiagnostics1);
      this.grpDiagnostics.Controls.Add(this.radDiagnostics);
      this.grpDiagnostics.Location = new Point(8, 22);
      this.grpDiagnostics.Name = "grpDiagnostics";
      this.grpDiagnostics.Size = new Size(465, 97);
      this.grpDiagnostics.TabIndex = 0;
      this.grpDiagnostics.TabStop = false;
      this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
      //
      // lblel1
      //
      this.lblel1.AutoSize = true;
      this.lblel1.Location = new Point(31, 28);
      this.lblel1.Name = "lblel1";
      this.lblel1.Size = new Size(103, 13);
      this.lblel1.TabIndex = 0;
      this.lblel1.Text = "~Show Input Image:";
      //
      // chkShowRegion
      //
      this.chkShowRegion.AutoSize = true;
      this.chkShowRegion.Location = new Point(24, 59);
      this.mPropertyProvider.SetMask(this.chkShowRegion, 8);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowRegion, true);
      this.chkShowRegion.Name = "chkShowRegion";
      this.mPropertyProvider.SetPath(this.chkShowRegion, "LastRunRecordDiagEnable");
      this.chkShowRegion.Size = new Size(97, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowRegion, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.chkShowRegion.TabIndex = 0;
      this.chkShowRegion.Text = "~Show Region";
      this.chkShowRegion.UseVisualStyleBackColor = true;
      //
      // radDiagnostics2
      //
      this.radDiagnostics2.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radDiagnostics2, 5);
      this.radDiagnostics2.Location = new Point(376, 27);
      this.radDiagnostics2.Name = "radDiagnostics2";
      this.mPropertyProvider.SetPath(this.radDiagnostics2, "LastRunRecordDiagEnable");
      this.radDiagnostics2.Size = new Size(58, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radDiagnostics2, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.radDiagnostics2.TabIndex = 0;
      this.radDiagnostics2.Text = "~None";
      this.radDiagnostics2.UseVisualStyleBackColor = true;
      //
      // radDiagnostics1
      //
      this.radDiagnostics1.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radDiagnostics1, 1);
      this.mPropertyProvider.SetBitsToSetMask(this.radDiagnostics1, 4);
      this.radDiagnostics1.Location = new Point(272, 27);
      this.radDiagnostics1.Name = "radDiagnostics1";
      this.mPropertyProvider.SetPath(this.radDiagnostics1, "LastRunRecordDiagEnable");
      this.radDiagnostics1.Size = new Size(81, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radDiagnostics1, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.radDiagnostics1.TabIndex = 0;
      this.radDiagnostics1.Text = "~With Copy";
      this.radDiagnostics1.UseVisualStyleBackColor = true;
      //
      // radDiagnostics
      //
      this.radDiagnostics.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radDiagnostics, 4);
      this.mPropertyProvider.SetBitsToSetMask(this.radDiagnostics, 1);
      this.radDiagnostics.Location = new Point(160, 27);
      this.radDiagnostics.Name = "radDiagnostics";
      this.mPropertyProvider.SetPath(this.radDiagnostics, "LastRunRecordDiagEnable");
      this.radDiagnostics.Size = new Size(96, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radDiagnostics, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.radDiagnostics.TabIndex = 0;
      this.radDiagnostics.Text = "~Without Copy";
      this.radDiagnostics.UseVisualStyleBackColor = true;
      //
      // tpgResults
      //
      this.tpgResults.Controls.Add(this.txtScore);
      this.tpgResults.Controls.Add(this.lblScore);
      this.tpgResults.Location = new Point(4, 22);
      this.tpgResults.Name = "tpgResults";
      this.tpgResults.Size = new Size(481, 341);
      this.tpgResults.TabIndex = 1;
      this.tpgResults.Text = "~Results";
      //
      // txtScore
      //
      this.txtScore.Location = new Point(115, 23);
      this.txtScore.Name = "txtScore";
      this.txtScore.ReadOnly = true;
      this.txtScore.Size = new Size(85, 20);
      this.txtScore.TabIndex = 1;
      //
      // lblScore
      //
      this.lblScore.AutoSize = true;
      this.lblScore.Location = new Point(24, 26);
      this.lblScore.Name = "lblScore";
      this.lblScore.Size = new Size(45, 13);
      this.lblScore.TabIndex = 0;
      this.lblScore.Text = "~Score:";
      //
      // grpAutocorrelation
      //
      this.grpAutocorrelation.Controls.Add(this.lblAutocorrelationNoiseLevel);
      this.grpAutocorrelation.Controls.Add(this.numAutocorrelationNoiseLevel);
      this.grpAutocorrelation.Location = new Point(12, 174);
      this.grpAutocorrelation.Name = "grpAutocorrelation";
      this.grpAutocorrelation.Size = new Size(241, 45);
      this.grpAutocorrelation.TabIndex = 4;
      this.grpAutocorrelation.TabStop = false;
      this.grpAutocorrelation.Text = "~Autocorrelation Parameters";
      //
      // lblAutocorrelationNoiseLevel
      //
      this.lblAutocorrelationNoiseLevel.AutoSize = true;
      this.lblAutocorrelationNoiseLevel.Location = new Point(13, 16);
      this.lblAutocorrelationNoiseLevel.Name = "lblAutocorrelationNoiseLevel";
      this.lblAutocorrelationNoiseLevel.Size = new Size(73, 13);
      this.lblAutocorrelationNoiseLevel.TabIndex = 0;
      this.lblAutocorrelationNoiseLevel.Text = "~Noise Level:";
      //
      // numAutocorrelationNoiseLevel
      //
      this.mElectricProvider.SetElectric(this.numAutocorrelationNoiseLevel, true);
      this.numAutocorrelationNoiseLevel.Location = new Point(135, 16);
      this.numAutocorrelationNoiseLevel.Minimum = 0D;
      this.numAutocorrelationNoiseLevel.Name = "numAutocorrelationNoiseLevel";
      this.mPropertyProvider.SetPath(this.numAutocorrelationNoiseLevel, "RunParams.AutoCorrelationNoiseLevel");
      this.numAutocorrelationNoiseLevel.Size = new Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAutocorrelationNoiseLevel, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.numAutocorrelationNoiseLevel.TabIndex = 0;
      //
      // grpAbsDiff
      //
      this.grpAbsDiff.Controls.Add(this.lblAbsDiffDistanceX);
      this.grpAbsDiff.Controls.Add(this.numAbsDiffDistanceX);
      this.grpAbsDiff.Controls.Add(this.lblAbsDiffDistanceY);
      this.grpAbsDiff.Controls.Add(this.numAbsDiffDistanceY);
      this.grpAbsDiff.Location = new Point(12, 225);
      this.grpAbsDiff.Name = "grpAbsDiff";
      this.grpAbsDiff.Size = new Size(241, 63);
      this.grpAbsDiff.TabIndex = 3;
      this.grpAbsDiff.TabStop = false;
      this.grpAbsDiff.Text = "~Absolute Difference Parameters";
      //
      // lblAbsDiffDistanceX
      //
      this.lblAbsDiffDistanceX.AutoSize = true;
      this.lblAbsDiffDistanceX.Location = new Point(13, 16);
      this.lblAbsDiffDistanceX.Name = "lblAbsDiffDistanceX";
      this.lblAbsDiffDistanceX.Size = new Size(69, 13);
      this.lblAbsDiffDistanceX.TabIndex = 0;
      this.lblAbsDiffDistanceX.Text = "~X Distance:";
      //
      // numAbsDiffDistanceX
      //
      this.mElectricProvider.SetElectric(this.numAbsDiffDistanceX, true);
      this.numAbsDiffDistanceX.Location = new Point(143, 14);
      this.numAbsDiffDistanceX.Minimum = 0D;
      this.numAbsDiffDistanceX.Name = "numAbsDiffDistanceX";
      this.mPropertyProvider.SetPath(this.numAbsDiffDistanceX, "RunParams.AbsDiffDistanceX");
      this.numAbsDiffDistanceX.Size = new Size(91, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAbsDiffDistanceX, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.numAbsDiffDistanceX.TabIndex = 0;
      //
      // lblAbsDiffDistanceY
      //
      this.lblAbsDiffDistanceY.AutoSize = true;
      this.lblAbsDiffDistanceY.Location = new Point(13, 36);
      this.lblAbsDiffDistanceY.Name = "lblAbsDiffDistanceY";
      this.lblAbsDiffDistanceY.Size = new Size(69, 13);
      this.lblAbsDiffDistanceY.TabIndex = 0;
      this.lblAbsDiffDistanceY.Text = "~Y Distance:";
      //
      // numAbsDiffDistanceY
      //
      this.mElectricProvider.SetElectric(this.numAbsDiffDistanceY, true);
      this.numAbsDiffDistanceY.Location = new Point(143, 36);
      this.numAbsDiffDistanceY.Minimum = 0D;
      this.numAbsDiffDistanceY.Name = "numAbsDiffDistanceY";
      this.mPropertyProvider.SetPath(this.numAbsDiffDistanceY, "RunParams.AbsDiffDistanceY");
      this.numAbsDiffDistanceY.Size = new Size(91, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAbsDiffDistanceY, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.numAbsDiffDistanceY.TabIndex = 0;
      //
      // grpBandPass
      //
      this.grpBandPass.Controls.Add(this.lblBandPassMin);
      this.grpBandPass.Controls.Add(this.numBandPassMin);
      this.grpBandPass.Controls.Add(this.lblBandPassMax);
      this.grpBandPass.Controls.Add(this.numBandPassMax);
      this.grpBandPass.Location = new Point(12, 107);
      this.grpBandPass.Name = "grpBandPass";
      this.grpBandPass.Size = new Size(241, 62);
      this.grpBandPass.TabIndex = 2;
      this.grpBandPass.TabStop = false;
      this.grpBandPass.Text = "~Band Pass Parameters";
      //
      // lblBandPassMin
      //
      this.lblBandPassMin.AutoSize = true;
      this.lblBandPassMin.Location = new Point(13, 16);
      this.lblBandPassMin.Name = "lblBandPassMin";
      this.lblBandPassMin.Size = new Size(90, 13);
      this.lblBandPassMin.TabIndex = 0;
      this.lblBandPassMin.Text = "~Low Frequency:";
      //
      // numBandPassMin
      //
      this.mElectricProvider.SetElectric(this.numBandPassMin, true);
      this.numBandPassMin.FormatString = "g2";
      this.numBandPassMin.Increment = 0.01D;
      this.numBandPassMin.Location = new Point(164, 13);
      this.numBandPassMin.Maximum = 0.5D;
      this.numBandPassMin.Minimum = 0D;
      this.numBandPassMin.Name = "numBandPassMin";
      this.mPropertyProvider.SetPath(this.numBandPassMin, "RunParams.BandPassMinFrequency");
      this.numBandPassMin.Size = new Size(70, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numBandPassMin, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.numBandPassMin.TabIndex = 0;
      //
      // lblBandPassMax
      //
      this.lblBandPassMax.AutoSize = true;
      this.lblBandPassMax.Location = new Point(11, 35);
      this.lblBandPassMax.Name = "lblBandPassMax";
      this.lblBandPassMax.Size = new Size(92, 13);
      this.lblBandPassMax.TabIndex = 0;
      this.lblBandPassMax.Text = "~High Frequency:";
      //
      // numBandPassMax
      //
      this.mElectricProvider.SetElectric(this.numBandPassMax, true);
      this.numBandPassMax.FormatString = "g2";
      this.numBandPassMax.Increment = 0.01D;
      this.numBandPassMax.Location = new Point(164, 35);
      this.numBandPassMax.Maximum = 0.5D;
      this.numBandPassMax.Minimum = 0D;
      this.numBandPassMax.Name = "numBandPassMax";
      this.mPropertyProvider.SetPath(this.numBandPassMax, "RunParams.BandPassMaxFrequency");
      this.numBandPassMax.Size = new Size(70, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numBandPassMax, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.numBandPassMax.TabIndex = 0;
      //
      // grpMode
      //
      this.grpMode.Controls.Add(this.radMode3);
      this.grpMode.Controls.Add(this.radMode2);
      this.grpMode.Controls.Add(this.radMode1);
      this.grpMode.Controls.Add(this.radMode);
      this.grpMode.Location = new Point(12, 10);
      this.grpMode.Name = "grpMode";
      this.grpMode.Size = new Size(241, 91);
      this.grpMode.TabIndex = 1;
      this.grpMode.TabStop = false;
      this.grpMode.Text = "~Mode";
      //
      // radMode2
      //
      this.radMode2.AutoSize = true;
      this.mElectricProvider.SetElectric(this.radMode2, true);
      this.mElectricProvider.SetElectricIconHidden(this.radMode2, true);
      this.radMode2.Location = new Point(16, 48);
      this.radMode2.Name = "radMode2";
      this.mPropertyProvider.SetPath(this.radMode2, "RunParams.Mode");
      this.radMode2.Size = new Size(125, 17);
      this.radMode2.TabIndex = 0;
      this.radMode2.Text = "~Absolute Difference";
      this.radMode2.UseVisualStyleBackColor = true;
      this.mPropertyProvider.SetValue(this.radMode2, 2);
      //
      // radMode1
      //
      this.radMode1.AutoSize = true;
      this.mElectricProvider.SetElectric(this.radMode1, true);
      this.mElectricProvider.SetElectricIconHidden(this.radMode1, true);
      this.radMode1.Location = new Point(16, 32);
      this.radMode1.Name = "radMode1";
      this.mPropertyProvider.SetPath(this.radMode1, "RunParams.Mode");
      this.radMode1.Size = new Size(103, 17);
      this.radMode1.TabIndex = 0;
      this.radMode1.Text = "~Autocorrelation";
      this.radMode1.UseVisualStyleBackColor = true;
      this.mPropertyProvider.SetValue(this.radMode1, 1);
      //
      // radMode
      //
      this.radMode.AutoSize = true;
      this.mElectricProvider.SetElectric(this.radMode, true);
      this.radMode.Location = new Point(16, 17);
      this.radMode.Name = "radMode";
      this.mPropertyProvider.SetPath(this.radMode, "RunParams.Mode");
      this.radMode.Size = new Size(83, 17);
      this.radMode.TabIndex = 0;
      this.radMode.Text = "~Band Pass";
      this.radMode.UseVisualStyleBackColor = true;
      this.mPropertyProvider.SetValue(this.radMode, 4);
      //
      // ctrlRegion
      //
      this.ctrlRegion.AllowedShapes = CogRegionEditAllowedShapeConstants.Any;
      this.ctrlRegion.Location = new Point(256, 10);
      this.ctrlRegion.MaximumSize = new Size(224, 268);
      this.ctrlRegion.MinimumSize = new Size(224, 268);
      this.ctrlRegion.Name = "ctrlRegion";
      this.ctrlRegion.Path = "Region";
      this.ctrlRegion.Size = new Size(224, 268);
      this.ctrlRegion.TabIndex = 0;
      //
      // radMode3
      //
      this.radMode3.AutoSize = true;
      this.mElectricProvider.SetElectric(this.radMode3, true);
      this.mElectricProvider.SetElectricIconHidden(this.radMode3, true);
      this.radMode3.Location = new Point(16, 65);
      this.radMode3.Name = "radMode3";
      this.mPropertyProvider.SetPath(this.radMode3, "RunParams.Mode");
      this.radMode3.Size = new Size(108, 17);
      this.radMode3.TabIndex = 1;
      this.radMode3.Text = "~Gradient Energy";
      this.radMode3.UseVisualStyleBackColor = true;
      this.mPropertyProvider.SetValue(this.radMode3, 8);
      //
      // grpGradEng
      //
      this.grpGradEng.Controls.Add(this.lblGradEngLPSmooth);
      this.grpGradEng.Controls.Add(this.numGradEngLPSmooth);
      this.grpGradEng.Location = new Point(12, 291);
      this.grpGradEng.Name = "grpGradEng";
      this.grpGradEng.Size = new Size(241, 45);
      this.grpGradEng.TabIndex = 5;
      this.grpGradEng.TabStop = false;
      this.grpGradEng.Text = "~Gradient Energy Parameters";
      //
      // lblGradEngLPSmooth
      //
      this.lblGradEngLPSmooth.AutoSize = true;
      this.lblGradEngLPSmooth.Location = new Point(13, 16);
      this.lblGradEngLPSmooth.Name = "lblGradEngLPSmooth";
      this.lblGradEngLPSmooth.Size = new Size(116, 13);
      this.lblGradEngLPSmooth.TabIndex = 0;
      this.lblGradEngLPSmooth.Text = "~Low Pass Smoothing:";
      //
      // numGradEngLPSmooth
      //
      this.mElectricProvider.SetElectric(this.numGradEngLPSmooth, true);
      this.numGradEngLPSmooth.Location = new Point(163, 14);
      this.numGradEngLPSmooth.Maximum = 2D;
      this.numGradEngLPSmooth.Minimum = 0D;
      this.numGradEngLPSmooth.Name = "numGradEngLPSmooth";
      this.mPropertyProvider.SetPath(this.numGradEngLPSmooth, "RunParams.GradientEnergyLowPassSmoothing");
      this.numGradEngLPSmooth.Size = new Size(71, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numGradEngLPSmooth, CogSubjectInUseModeConstants.DisableWhenInUse);
      this.numGradEngLPSmooth.TabIndex = 0;
      //
      // CogImageSharpnessEditV2
      //
      this.Name = "CogImageSharpnessEditV2";
      this.Size = new Size(748, 412);
      ((ISupportInitialize)(this.sbpIcon)).EndInit();
      ((ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.tpgGraphics.ResumeLayout(false);
      this.grpDiagnostics.ResumeLayout(false);
      this.grpDiagnostics.PerformLayout();
      this.tpgResults.ResumeLayout(false);
      this.tpgResults.PerformLayout();
      this.grpAutocorrelation.ResumeLayout(false);
      this.grpAutocorrelation.PerformLayout();
      this.grpAbsDiff.ResumeLayout(false);
      this.grpAbsDiff.PerformLayout();
      this.grpBandPass.ResumeLayout(false);
      this.grpBandPass.PerformLayout();
      this.grpMode.ResumeLayout(false);
      this.grpMode.PerformLayout();
      this.grpGradEng.ResumeLayout(false);
      this.grpGradEng.PerformLayout();
      ((ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
