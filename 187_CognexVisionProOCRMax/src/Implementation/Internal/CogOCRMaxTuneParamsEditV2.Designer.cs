using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.OCRMax.Implementation.Internal
{
	[ToolboxItem(false)]
	public class CogOCRMaxTuneParamsEditV2 : CogEditControlBaseV2
	{
		private IContainer components;

		private System.Windows.Forms.Label lblPaddingFactor;

		private System.Windows.Forms.Label lblMaxCandidateCount;

		private CogNumericUpDown nudPaddingFactor;

		private CogNumericUpDown nudMaxCandidateCount;

		private GroupBox grpTunablePropertiesEnable;

		private CheckBox chkPolarityEnable;

		private CheckBox chkAnalysisModeEnable;

		private CheckBox chkMinPitchEnable;

		private CheckBox chkWidthTypeEnable;

		private CheckBox chkPitchTypeEnable;

		private CheckBox chkPitchMetricEnable;

		private CheckBox chkCharacterMinAspectEnable;

		private CheckBox chkCharacterMaxWidthEnable;

		private CheckBox chkCharacterMaxHeightEnable;

		private CheckBox chkMinIntercharacterGapEnable;

		private CheckBox chkMaxIntracharacterGapEnable;

		private CheckBox chkCharacterFragmentMergeModeEnable;

		private CheckBox chkCharacterFragmentMaxDistanceToMainLineEnable;

		private CheckBox chkCharacterMinHeightEnable;

		private CheckBox chkCharacterMinWidthEnable;

		private CheckBox chkCharacterMinNumPelsEnable;

		private CheckBox chkCharacterFragmentContrastThresholdEnable;

		private CheckBox chkCharacterFragmentMinXOverlapEnable;

		private CheckBox chkCharacterFragmentMinNumPelsEnable;

		private CheckBox chkIgnoreBorderFragmentsEnable;

		private CheckBox chkForegroundThresholdFracEnable;

		private CheckBox chkUseStrokeWidthFilterEnable;

		private CheckBox chkNormalizationMode;

		private CheckBox chkSkewHalfRange;

		private CheckBox chkAngleHalfRangeEnable;

		private Label lblRegionMatchOverlapFrac;

		private CogNumericUpDown nudRegionMatchOverlapFrac;

		private Label lblNumSteps;

		private CogNumericUpDown nudNumSteps;

		private CheckBox chkSpaceParamsEnable;

		private CheckBox chkCharacterFragmentMainLineMinYOverlapFrac;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Cognex.VisionPro.OCRMax.CogOCRMaxTuneParams Subject
		{
			get
			{
				return (Cognex.VisionPro.OCRMax.CogOCRMaxTuneParams)base.GetSubject();
			}
			set
			{
				base.SetSubject(value);
			}
		}

		public CogOCRMaxTuneParamsEditV2() : this(false, false)
		{
		}

		public CogOCRMaxTuneParamsEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			base.SubjectInUse = subjectInUse;
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblPaddingFactor = new System.Windows.Forms.Label();
			this.lblMaxCandidateCount = new System.Windows.Forms.Label();
			this.nudPaddingFactor = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.nudMaxCandidateCount = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.grpTunablePropertiesEnable = new System.Windows.Forms.GroupBox();
			this.chkSpaceParamsEnable = new System.Windows.Forms.CheckBox();
			this.chkAnalysisModeEnable = new System.Windows.Forms.CheckBox();
			this.chkMinPitchEnable = new System.Windows.Forms.CheckBox();
			this.chkWidthTypeEnable = new System.Windows.Forms.CheckBox();
			this.chkPitchTypeEnable = new System.Windows.Forms.CheckBox();
			this.chkPitchMetricEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterMinAspectEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterMaxWidthEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterMaxHeightEnable = new System.Windows.Forms.CheckBox();
			this.chkMinIntercharacterGapEnable = new System.Windows.Forms.CheckBox();
			this.chkMaxIntracharacterGapEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterFragmentMergeModeEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterFragmentMaxDistanceToMainLineEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterMinHeightEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterMinWidthEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterMinNumPelsEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterFragmentContrastThresholdEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterFragmentMinXOverlapEnable = new System.Windows.Forms.CheckBox();
			this.chkCharacterFragmentMinNumPelsEnable = new System.Windows.Forms.CheckBox();
			this.chkIgnoreBorderFragmentsEnable = new System.Windows.Forms.CheckBox();
			this.chkForegroundThresholdFracEnable = new System.Windows.Forms.CheckBox();
			this.chkUseStrokeWidthFilterEnable = new System.Windows.Forms.CheckBox();
			this.chkNormalizationMode = new System.Windows.Forms.CheckBox();
			this.chkSkewHalfRange = new System.Windows.Forms.CheckBox();
			this.chkAngleHalfRangeEnable = new System.Windows.Forms.CheckBox();
			this.chkPolarityEnable = new System.Windows.Forms.CheckBox();
			this.lblRegionMatchOverlapFrac = new System.Windows.Forms.Label();
			this.nudRegionMatchOverlapFrac = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblNumSteps = new System.Windows.Forms.Label();
			this.nudNumSteps = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkCharacterFragmentMainLineMinYOverlapFrac = new System.Windows.Forms.CheckBox();
			this.grpTunablePropertiesEnable.SuspendLayout();
			base.SuspendLayout();
			this.lblPaddingFactor.AutoSize = true;
			this.lblPaddingFactor.Location = new System.Drawing.Point(15, 11);
			this.lblPaddingFactor.Name = "lblPaddingFactor";
			this.lblPaddingFactor.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblPaddingFactor.Size = new System.Drawing.Size(79, 13);
			this.lblPaddingFactor.TabIndex = 18;
			this.lblPaddingFactor.Text = "PaddingFactor:";
			this.lblMaxCandidateCount.AutoSize = true;
			this.lblMaxCandidateCount.Location = new System.Drawing.Point(178, 11);
			this.lblMaxCandidateCount.Name = "lblMaxCandidateCount";
			this.lblMaxCandidateCount.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMaxCandidateCount.Size = new System.Drawing.Size(106, 13);
			this.lblMaxCandidateCount.TabIndex = 17;
			this.lblMaxCandidateCount.Text = "MaxCandidateCount:";
			this.nudPaddingFactor.Location = new System.Drawing.Point(100, 8);
			this.nudPaddingFactor.Name = "nudPaddingFactor";
			this.mPropertyProvider.SetPath(this.nudPaddingFactor, "PaddingFactor");
			this.nudPaddingFactor.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudPaddingFactor.Size = new System.Drawing.Size(62, 20);
			this.nudPaddingFactor.TabIndex = 0;
			this.nudMaxCandidateCount.Location = new System.Drawing.Point(316, 8);
			this.nudMaxCandidateCount.Name = "nudMaxCandidateCount";
			this.mPropertyProvider.SetPath(this.nudMaxCandidateCount, "MaxCandidateCount");
			this.nudMaxCandidateCount.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudMaxCandidateCount.Size = new System.Drawing.Size(62, 20);
			this.nudMaxCandidateCount.TabIndex = 1;
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterFragmentMainLineMinYOverlapFrac);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkSpaceParamsEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkAnalysisModeEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkMinPitchEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkWidthTypeEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkPitchTypeEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkPitchMetricEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterMinAspectEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterMaxWidthEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterMaxHeightEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkMinIntercharacterGapEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkMaxIntracharacterGapEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterFragmentMergeModeEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterFragmentMaxDistanceToMainLineEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterMinHeightEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterMinWidthEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterMinNumPelsEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterFragmentContrastThresholdEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterFragmentMinXOverlapEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkCharacterFragmentMinNumPelsEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkIgnoreBorderFragmentsEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkForegroundThresholdFracEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkUseStrokeWidthFilterEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkNormalizationMode);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkSkewHalfRange);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkAngleHalfRangeEnable);
			this.grpTunablePropertiesEnable.Controls.Add(this.chkPolarityEnable);
			this.grpTunablePropertiesEnable.Location = new System.Drawing.Point(5, 59);
			this.grpTunablePropertiesEnable.Name = "grpTunablePropertiesEnable";
			this.grpTunablePropertiesEnable.Size = new System.Drawing.Size(471, 277);
			this.grpTunablePropertiesEnable.TabIndex = 21;
			this.grpTunablePropertiesEnable.TabStop = false;
			this.grpTunablePropertiesEnable.Text = "Tunable Properties";
			this.chkSpaceParamsEnable.AutoSize = true;
			this.chkSpaceParamsEnable.Location = new System.Drawing.Point(176, 135);
			this.mPropertyProvider.SetMask(this.chkSpaceParamsEnable, 234881024);
			this.mPropertyProvider.SetMaskEnabled(this.chkSpaceParamsEnable, true);
			this.chkSpaceParamsEnable.Name = "chkSpaceParamsEnable";
			this.mPropertyProvider.SetPath(this.chkSpaceParamsEnable, "TunablePropertiesEnable");
			this.chkSpaceParamsEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkSpaceParamsEnable.Size = new System.Drawing.Size(92, 17);
			this.chkSpaceParamsEnable.TabIndex = 19;
			this.chkSpaceParamsEnable.Text = "SpaceParams";
			this.chkSpaceParamsEnable.UseVisualStyleBackColor = true;
			this.chkAnalysisModeEnable.AutoSize = true;
			this.chkAnalysisModeEnable.Location = new System.Drawing.Point(176, 113);
			this.mPropertyProvider.SetMask(this.chkAnalysisModeEnable, 16777216);
			this.mPropertyProvider.SetMaskEnabled(this.chkAnalysisModeEnable, true);
			this.chkAnalysisModeEnable.Name = "chkAnalysisModeEnable";
			this.mPropertyProvider.SetPath(this.chkAnalysisModeEnable, "TunablePropertiesEnable");
			this.chkAnalysisModeEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkAnalysisModeEnable.Size = new System.Drawing.Size(91, 17);
			this.chkAnalysisModeEnable.TabIndex = 18;
			this.chkAnalysisModeEnable.Text = "AnalysisMode";
			this.chkAnalysisModeEnable.UseVisualStyleBackColor = true;
			this.chkMinPitchEnable.AutoSize = true;
			this.chkMinPitchEnable.Location = new System.Drawing.Point(176, 90);
			this.mPropertyProvider.SetMask(this.chkMinPitchEnable, 8388608);
			this.mPropertyProvider.SetMaskEnabled(this.chkMinPitchEnable, true);
			this.chkMinPitchEnable.Name = "chkMinPitchEnable";
			this.mPropertyProvider.SetPath(this.chkMinPitchEnable, "TunablePropertiesEnable");
			this.chkMinPitchEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkMinPitchEnable.Size = new System.Drawing.Size(67, 17);
			this.chkMinPitchEnable.TabIndex = 17;
			this.chkMinPitchEnable.Text = "MinPitch";
			this.chkMinPitchEnable.UseVisualStyleBackColor = true;
			this.chkWidthTypeEnable.AutoSize = true;
			this.chkWidthTypeEnable.Location = new System.Drawing.Point(176, 67);
			this.mPropertyProvider.SetMask(this.chkWidthTypeEnable, 4194304);
			this.mPropertyProvider.SetMaskEnabled(this.chkWidthTypeEnable, true);
			this.chkWidthTypeEnable.Name = "chkWidthTypeEnable";
			this.mPropertyProvider.SetPath(this.chkWidthTypeEnable, "TunablePropertiesEnable");
			this.chkWidthTypeEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkWidthTypeEnable.Size = new System.Drawing.Size(78, 17);
			this.chkWidthTypeEnable.TabIndex = 16;
			this.chkWidthTypeEnable.Text = "WidthType";
			this.chkWidthTypeEnable.UseVisualStyleBackColor = true;
			this.chkPitchTypeEnable.AutoSize = true;
			this.chkPitchTypeEnable.Location = new System.Drawing.Point(176, 44);
			this.mPropertyProvider.SetMask(this.chkPitchTypeEnable, 2097152);
			this.mPropertyProvider.SetMaskEnabled(this.chkPitchTypeEnable, true);
			this.chkPitchTypeEnable.Name = "chkPitchTypeEnable";
			this.mPropertyProvider.SetPath(this.chkPitchTypeEnable, "TunablePropertiesEnable");
			this.chkPitchTypeEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkPitchTypeEnable.Size = new System.Drawing.Size(74, 17);
			this.chkPitchTypeEnable.TabIndex = 15;
			this.chkPitchTypeEnable.Text = "PitchType";
			this.chkPitchTypeEnable.UseVisualStyleBackColor = true;
			this.chkPitchMetricEnable.AutoSize = true;
			this.chkPitchMetricEnable.Location = new System.Drawing.Point(176, 21);
			this.mPropertyProvider.SetMask(this.chkPitchMetricEnable, 1048576);
			this.mPropertyProvider.SetMaskEnabled(this.chkPitchMetricEnable, true);
			this.chkPitchMetricEnable.Name = "chkPitchMetricEnable";
			this.mPropertyProvider.SetPath(this.chkPitchMetricEnable, "TunablePropertiesEnable");
			this.chkPitchMetricEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkPitchMetricEnable.Size = new System.Drawing.Size(79, 17);
			this.chkPitchMetricEnable.TabIndex = 14;
			this.chkPitchMetricEnable.Text = "PitchMetric";
			this.chkPitchMetricEnable.UseVisualStyleBackColor = true;
			this.chkCharacterMinAspectEnable.AutoSize = true;
			this.chkCharacterMinAspectEnable.Location = new System.Drawing.Point(311, 67);
			this.mPropertyProvider.SetMask(this.chkCharacterMinAspectEnable, 524288);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterMinAspectEnable, true);
			this.chkCharacterMinAspectEnable.Name = "chkCharacterMinAspectEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterMinAspectEnable, "TunablePropertiesEnable");
			this.chkCharacterMinAspectEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterMinAspectEnable.Size = new System.Drawing.Size(122, 17);
			this.chkCharacterMinAspectEnable.TabIndex = 21;
			this.chkCharacterMinAspectEnable.Text = "CharacterMinAspect";
			this.chkCharacterMinAspectEnable.UseVisualStyleBackColor = true;
			this.chkCharacterMaxWidthEnable.AutoSize = true;
			this.chkCharacterMaxWidthEnable.Location = new System.Drawing.Point(311, 44);
			this.mPropertyProvider.SetMask(this.chkCharacterMaxWidthEnable, 262144);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterMaxWidthEnable, true);
			this.chkCharacterMaxWidthEnable.Name = "chkCharacterMaxWidthEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterMaxWidthEnable, "TunablePropertiesEnable");
			this.chkCharacterMaxWidthEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterMaxWidthEnable.Size = new System.Drawing.Size(120, 17);
			this.chkCharacterMaxWidthEnable.TabIndex = 21;
			this.chkCharacterMaxWidthEnable.Text = "CharacterMaxWidth";
			this.chkCharacterMaxWidthEnable.UseVisualStyleBackColor = true;
			this.chkCharacterMaxHeightEnable.AutoSize = true;
			this.chkCharacterMaxHeightEnable.Location = new System.Drawing.Point(311, 21);
			this.mPropertyProvider.SetMask(this.chkCharacterMaxHeightEnable, 131072);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterMaxHeightEnable, true);
			this.chkCharacterMaxHeightEnable.Name = "chkCharacterMaxHeightEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterMaxHeightEnable, "TunablePropertiesEnable");
			this.chkCharacterMaxHeightEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterMaxHeightEnable.Size = new System.Drawing.Size(123, 17);
			this.chkCharacterMaxHeightEnable.TabIndex = 20;
			this.chkCharacterMaxHeightEnable.Text = "CharacterMaxHeight";
			this.chkCharacterMaxHeightEnable.UseVisualStyleBackColor = true;
			this.chkMinIntercharacterGapEnable.AutoSize = true;
			this.chkMinIntercharacterGapEnable.Location = new System.Drawing.Point(13, 159);
			this.mPropertyProvider.SetMask(this.chkMinIntercharacterGapEnable, 65536);
			this.mPropertyProvider.SetMaskEnabled(this.chkMinIntercharacterGapEnable, true);
			this.chkMinIntercharacterGapEnable.Name = "chkMinIntercharacterGapEnable";
			this.mPropertyProvider.SetPath(this.chkMinIntercharacterGapEnable, "TunablePropertiesEnable");
			this.chkMinIntercharacterGapEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkMinIntercharacterGapEnable.Size = new System.Drawing.Size(129, 17);
			this.chkMinIntercharacterGapEnable.TabIndex = 10;
			this.chkMinIntercharacterGapEnable.Text = "MinIntercharacterGap";
			this.chkMinIntercharacterGapEnable.UseVisualStyleBackColor = true;
			this.chkMaxIntracharacterGapEnable.AutoSize = true;
			this.chkMaxIntracharacterGapEnable.Location = new System.Drawing.Point(13, 136);
			this.mPropertyProvider.SetMask(this.chkMaxIntracharacterGapEnable, 32768);
			this.mPropertyProvider.SetMaskEnabled(this.chkMaxIntracharacterGapEnable, true);
			this.chkMaxIntracharacterGapEnable.Name = "chkMaxIntracharacterGapEnable";
			this.mPropertyProvider.SetPath(this.chkMaxIntracharacterGapEnable, "TunablePropertiesEnable");
			this.chkMaxIntracharacterGapEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkMaxIntracharacterGapEnable.Size = new System.Drawing.Size(132, 17);
			this.chkMaxIntracharacterGapEnable.TabIndex = 9;
			this.chkMaxIntracharacterGapEnable.Text = "MaxIntracharacterGap";
			this.chkMaxIntracharacterGapEnable.UseVisualStyleBackColor = true;
			this.chkCharacterFragmentMergeModeEnable.AutoSize = true;
			this.chkCharacterFragmentMergeModeEnable.Location = new System.Drawing.Point(227, 251);
			this.mPropertyProvider.SetMask(this.chkCharacterFragmentMergeModeEnable, 16384);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterFragmentMergeModeEnable, true);
			this.chkCharacterFragmentMergeModeEnable.Name = "chkCharacterFragmentMergeModeEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterFragmentMergeModeEnable, "TunablePropertiesEnable");
			this.chkCharacterFragmentMergeModeEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterFragmentMergeModeEnable.Size = new System.Drawing.Size(173, 17);
			this.chkCharacterFragmentMergeModeEnable.TabIndex = 29;
			this.chkCharacterFragmentMergeModeEnable.Text = "CharacterFragmentMergeMode";
			this.chkCharacterFragmentMergeModeEnable.UseVisualStyleBackColor = true;
			this.chkCharacterFragmentMaxDistanceToMainLineEnable.AutoSize = true;
			this.chkCharacterFragmentMaxDistanceToMainLineEnable.Location = new System.Drawing.Point(227, 205);
			this.mPropertyProvider.SetMask(this.chkCharacterFragmentMaxDistanceToMainLineEnable, 8192);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterFragmentMaxDistanceToMainLineEnable, true);
			this.chkCharacterFragmentMaxDistanceToMainLineEnable.Name = "chkCharacterFragmentMaxDistanceToMainLineEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterFragmentMaxDistanceToMainLineEnable, "TunablePropertiesEnable");
			this.chkCharacterFragmentMaxDistanceToMainLineEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterFragmentMaxDistanceToMainLineEnable.Size = new System.Drawing.Size(234, 17);
			this.chkCharacterFragmentMaxDistanceToMainLineEnable.TabIndex = 28;
			this.chkCharacterFragmentMaxDistanceToMainLineEnable.Text = "CharacterFragmentMaxDistanceToMainLine";
			this.chkCharacterFragmentMaxDistanceToMainLineEnable.UseVisualStyleBackColor = true;
			this.chkCharacterMinHeightEnable.AutoSize = true;
			this.chkCharacterMinHeightEnable.Location = new System.Drawing.Point(311, 136);
			this.mPropertyProvider.SetMask(this.chkCharacterMinHeightEnable, 4096);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterMinHeightEnable, true);
			this.chkCharacterMinHeightEnable.Name = "chkCharacterMinHeightEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterMinHeightEnable, "TunablePropertiesEnable");
			this.chkCharacterMinHeightEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterMinHeightEnable.Size = new System.Drawing.Size(120, 17);
			this.chkCharacterMinHeightEnable.TabIndex = 25;
			this.chkCharacterMinHeightEnable.Text = "CharacterMinHeight";
			this.chkCharacterMinHeightEnable.UseVisualStyleBackColor = true;
			this.chkCharacterMinWidthEnable.AutoSize = true;
			this.chkCharacterMinWidthEnable.Location = new System.Drawing.Point(311, 113);
			this.mPropertyProvider.SetMask(this.chkCharacterMinWidthEnable, 2048);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterMinWidthEnable, true);
			this.chkCharacterMinWidthEnable.Name = "chkCharacterMinWidthEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterMinWidthEnable, "TunablePropertiesEnable");
			this.chkCharacterMinWidthEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterMinWidthEnable.Size = new System.Drawing.Size(117, 17);
			this.chkCharacterMinWidthEnable.TabIndex = 24;
			this.chkCharacterMinWidthEnable.Text = "CharacterMinWidth";
			this.chkCharacterMinWidthEnable.UseVisualStyleBackColor = true;
			this.chkCharacterMinNumPelsEnable.AutoSize = true;
			this.chkCharacterMinNumPelsEnable.Location = new System.Drawing.Point(311, 90);
			this.mPropertyProvider.SetMask(this.chkCharacterMinNumPelsEnable, 1024);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterMinNumPelsEnable, true);
			this.chkCharacterMinNumPelsEnable.Name = "chkCharacterMinNumPelsEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterMinNumPelsEnable, "TunablePropertiesEnable");
			this.chkCharacterMinNumPelsEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterMinNumPelsEnable.Size = new System.Drawing.Size(131, 17);
			this.chkCharacterMinNumPelsEnable.TabIndex = 23;
			this.chkCharacterMinNumPelsEnable.Text = "CharacterMinNumPels";
			this.chkCharacterMinNumPelsEnable.UseVisualStyleBackColor = true;
			this.chkCharacterFragmentContrastThresholdEnable.AutoSize = true;
			this.chkCharacterFragmentContrastThresholdEnable.Location = new System.Drawing.Point(13, 228);
			this.mPropertyProvider.SetMask(this.chkCharacterFragmentContrastThresholdEnable, 512);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterFragmentContrastThresholdEnable, true);
			this.chkCharacterFragmentContrastThresholdEnable.Name = "chkCharacterFragmentContrastThresholdEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterFragmentContrastThresholdEnable, "TunablePropertiesEnable");
			this.chkCharacterFragmentContrastThresholdEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterFragmentContrastThresholdEnable.Size = new System.Drawing.Size(202, 17);
			this.chkCharacterFragmentContrastThresholdEnable.TabIndex = 13;
			this.chkCharacterFragmentContrastThresholdEnable.Text = "CharacterFragmentContrastThreshold";
			this.chkCharacterFragmentContrastThresholdEnable.UseVisualStyleBackColor = true;
			this.chkCharacterFragmentMinXOverlapEnable.AutoSize = true;
			this.chkCharacterFragmentMinXOverlapEnable.Location = new System.Drawing.Point(13, 205);
			this.mPropertyProvider.SetMask(this.chkCharacterFragmentMinXOverlapEnable, 256);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterFragmentMinXOverlapEnable, true);
			this.chkCharacterFragmentMinXOverlapEnable.Name = "chkCharacterFragmentMinXOverlapEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterFragmentMinXOverlapEnable, "TunablePropertiesEnable");
			this.chkCharacterFragmentMinXOverlapEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterFragmentMinXOverlapEnable.Size = new System.Drawing.Size(177, 17);
			this.chkCharacterFragmentMinXOverlapEnable.TabIndex = 12;
			this.chkCharacterFragmentMinXOverlapEnable.Text = "CharacterFragmentMinXOverlap";
			this.chkCharacterFragmentMinXOverlapEnable.UseVisualStyleBackColor = true;
			this.chkCharacterFragmentMinNumPelsEnable.AutoSize = true;
			this.chkCharacterFragmentMinNumPelsEnable.Location = new System.Drawing.Point(13, 182);
			this.mPropertyProvider.SetMask(this.chkCharacterFragmentMinNumPelsEnable, 128);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterFragmentMinNumPelsEnable, true);
			this.chkCharacterFragmentMinNumPelsEnable.Name = "chkCharacterFragmentMinNumPelsEnable";
			this.mPropertyProvider.SetPath(this.chkCharacterFragmentMinNumPelsEnable, "TunablePropertiesEnable");
			this.chkCharacterFragmentMinNumPelsEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterFragmentMinNumPelsEnable.Size = new System.Drawing.Size(175, 17);
			this.chkCharacterFragmentMinNumPelsEnable.TabIndex = 11;
			this.chkCharacterFragmentMinNumPelsEnable.Text = "CharacterFragmentMinNumPels";
			this.chkCharacterFragmentMinNumPelsEnable.UseVisualStyleBackColor = true;
			this.chkIgnoreBorderFragmentsEnable.AutoSize = true;
			this.chkIgnoreBorderFragmentsEnable.Location = new System.Drawing.Point(227, 182);
			this.mPropertyProvider.SetMask(this.chkIgnoreBorderFragmentsEnable, 64);
			this.mPropertyProvider.SetMaskEnabled(this.chkIgnoreBorderFragmentsEnable, true);
			this.chkIgnoreBorderFragmentsEnable.Name = "chkIgnoreBorderFragmentsEnable";
			this.mPropertyProvider.SetPath(this.chkIgnoreBorderFragmentsEnable, "TunablePropertiesEnable");
			this.chkIgnoreBorderFragmentsEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkIgnoreBorderFragmentsEnable.Size = new System.Drawing.Size(136, 17);
			this.chkIgnoreBorderFragmentsEnable.TabIndex = 27;
			this.chkIgnoreBorderFragmentsEnable.Text = "IgnoreBorderFragments";
			this.chkIgnoreBorderFragmentsEnable.UseVisualStyleBackColor = true;
			this.chkForegroundThresholdFracEnable.AutoSize = true;
			this.chkForegroundThresholdFracEnable.Location = new System.Drawing.Point(227, 159);
			this.mPropertyProvider.SetMask(this.chkForegroundThresholdFracEnable, 32);
			this.mPropertyProvider.SetMaskEnabled(this.chkForegroundThresholdFracEnable, true);
			this.chkForegroundThresholdFracEnable.Name = "chkForegroundThresholdFracEnable";
			this.mPropertyProvider.SetPath(this.chkForegroundThresholdFracEnable, "TunablePropertiesEnable");
			this.chkForegroundThresholdFracEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkForegroundThresholdFracEnable.Size = new System.Drawing.Size(148, 17);
			this.chkForegroundThresholdFracEnable.TabIndex = 26;
			this.chkForegroundThresholdFracEnable.Text = "ForegroundThresholdFrac";
			this.chkForegroundThresholdFracEnable.UseVisualStyleBackColor = true;
			this.chkUseStrokeWidthFilterEnable.AutoSize = true;
			this.chkUseStrokeWidthFilterEnable.Location = new System.Drawing.Point(13, 113);
			this.mPropertyProvider.SetMask(this.chkUseStrokeWidthFilterEnable, 16);
			this.mPropertyProvider.SetMaskEnabled(this.chkUseStrokeWidthFilterEnable, true);
			this.chkUseStrokeWidthFilterEnable.Name = "chkUseStrokeWidthFilterEnable";
			this.mPropertyProvider.SetPath(this.chkUseStrokeWidthFilterEnable, "TunablePropertiesEnable");
			this.chkUseStrokeWidthFilterEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkUseStrokeWidthFilterEnable.Size = new System.Drawing.Size(126, 17);
			this.chkUseStrokeWidthFilterEnable.TabIndex = 8;
			this.chkUseStrokeWidthFilterEnable.Text = "UseStrokeWidthFilter";
			this.chkUseStrokeWidthFilterEnable.UseVisualStyleBackColor = true;
			this.chkNormalizationMode.AutoSize = true;
			this.chkNormalizationMode.Location = new System.Drawing.Point(13, 90);
			this.mPropertyProvider.SetMask(this.chkNormalizationMode, 8);
			this.mPropertyProvider.SetMaskEnabled(this.chkNormalizationMode, true);
			this.chkNormalizationMode.Name = "chkNormalizationMode";
			this.mPropertyProvider.SetPath(this.chkNormalizationMode, "TunablePropertiesEnable");
			this.chkNormalizationMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkNormalizationMode.Size = new System.Drawing.Size(116, 17);
			this.chkNormalizationMode.TabIndex = 7;
			this.chkNormalizationMode.Text = "NormalizationMode";
			this.chkNormalizationMode.UseVisualStyleBackColor = true;
			this.chkSkewHalfRange.AutoSize = true;
			this.chkSkewHalfRange.Location = new System.Drawing.Point(13, 67);
			this.mPropertyProvider.SetMask(this.chkSkewHalfRange, 4);
			this.mPropertyProvider.SetMaskEnabled(this.chkSkewHalfRange, true);
			this.chkSkewHalfRange.Name = "chkSkewHalfRange";
			this.mPropertyProvider.SetPath(this.chkSkewHalfRange, "TunablePropertiesEnable");
			this.chkSkewHalfRange.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkSkewHalfRange.Size = new System.Drawing.Size(104, 17);
			this.chkSkewHalfRange.TabIndex = 6;
			this.chkSkewHalfRange.Text = "SkewHalfRange";
			this.chkSkewHalfRange.UseVisualStyleBackColor = true;
			this.chkAngleHalfRangeEnable.AutoSize = true;
			this.chkAngleHalfRangeEnable.Location = new System.Drawing.Point(13, 44);
			this.mPropertyProvider.SetMask(this.chkAngleHalfRangeEnable, 2);
			this.mPropertyProvider.SetMaskEnabled(this.chkAngleHalfRangeEnable, true);
			this.chkAngleHalfRangeEnable.Name = "chkAngleHalfRangeEnable";
			this.mPropertyProvider.SetPath(this.chkAngleHalfRangeEnable, "TunablePropertiesEnable");
			this.chkAngleHalfRangeEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkAngleHalfRangeEnable.Size = new System.Drawing.Size(104, 17);
			this.chkAngleHalfRangeEnable.TabIndex = 5;
			this.chkAngleHalfRangeEnable.Text = "AngleHalfRange";
			this.chkAngleHalfRangeEnable.UseVisualStyleBackColor = true;
			this.chkPolarityEnable.AutoSize = true;
			this.chkPolarityEnable.Location = new System.Drawing.Point(13, 21);
			this.mPropertyProvider.SetMask(this.chkPolarityEnable, 1);
			this.mPropertyProvider.SetMaskEnabled(this.chkPolarityEnable, true);
			this.chkPolarityEnable.Name = "chkPolarityEnable";
			this.mPropertyProvider.SetPath(this.chkPolarityEnable, "TunablePropertiesEnable");
			this.chkPolarityEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkPolarityEnable.Size = new System.Drawing.Size(60, 17);
			this.chkPolarityEnable.TabIndex = 4;
			this.chkPolarityEnable.Text = "Polarity";
			this.chkPolarityEnable.UseVisualStyleBackColor = true;
			this.lblRegionMatchOverlapFrac.AutoSize = true;
			this.lblRegionMatchOverlapFrac.Location = new System.Drawing.Point(178, 34);
			this.lblRegionMatchOverlapFrac.Name = "lblRegionMatchOverlapFrac";
			this.lblRegionMatchOverlapFrac.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblRegionMatchOverlapFrac.Size = new System.Drawing.Size(132, 13);
			this.lblRegionMatchOverlapFrac.TabIndex = 25;
			this.lblRegionMatchOverlapFrac.Text = "RegionMatchOverlapFrac:";
			this.nudRegionMatchOverlapFrac.Location = new System.Drawing.Point(316, 34);
			this.nudRegionMatchOverlapFrac.Name = "nudRegionMatchOverlapFrac";
			this.mPropertyProvider.SetPath(this.nudRegionMatchOverlapFrac, "RegionMatchOverlapFrac");
			this.nudRegionMatchOverlapFrac.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudRegionMatchOverlapFrac.Size = new System.Drawing.Size(62, 20);
			this.nudRegionMatchOverlapFrac.TabIndex = 3;
			this.lblNumSteps.AutoSize = true;
			this.lblNumSteps.Location = new System.Drawing.Point(15, 34);
			this.lblNumSteps.Name = "lblNumSteps";
			this.lblNumSteps.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblNumSteps.Size = new System.Drawing.Size(59, 13);
			this.lblNumSteps.TabIndex = 27;
			this.lblNumSteps.Text = "NumSteps:";
			this.nudNumSteps.Location = new System.Drawing.Point(100, 34);
			this.nudNumSteps.Name = "nudNumSteps";
			this.mPropertyProvider.SetPath(this.nudNumSteps, "NumSteps");
			this.nudNumSteps.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nudNumSteps.Size = new System.Drawing.Size(62, 20);
			this.nudNumSteps.TabIndex = 2;
			this.chkCharacterFragmentMainLineMinYOverlapFrac.AutoSize = true;
			this.chkCharacterFragmentMainLineMinYOverlapFrac.Location = new System.Drawing.Point(227, 228);
			this.mPropertyProvider.SetMask(this.chkCharacterFragmentMainLineMinYOverlapFrac, 268435456);
			this.mPropertyProvider.SetMaskEnabled(this.chkCharacterFragmentMainLineMinYOverlapFrac, true);
			this.chkCharacterFragmentMainLineMinYOverlapFrac.Name = "chkCharacterFragmentMainLineMinYOverlapFrac";
			this.mPropertyProvider.SetPath(this.chkCharacterFragmentMainLineMinYOverlapFrac, "TunablePropertiesEnable");
			this.chkCharacterFragmentMainLineMinYOverlapFrac.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCharacterFragmentMainLineMinYOverlapFrac.Size = new System.Drawing.Size(241, 17);
			this.chkCharacterFragmentMainLineMinYOverlapFrac.TabIndex = 30;
			this.chkCharacterFragmentMainLineMinYOverlapFrac.Text = "CharacterFragmentMainLineMinYOverlapFrac";
			this.chkCharacterFragmentMainLineMinYOverlapFrac.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.lblNumSteps);
			base.Controls.Add(this.nudNumSteps);
			base.Controls.Add(this.lblRegionMatchOverlapFrac);
			base.Controls.Add(this.nudRegionMatchOverlapFrac);
			base.Controls.Add(this.grpTunablePropertiesEnable);
			base.Controls.Add(this.lblPaddingFactor);
			base.Controls.Add(this.lblMaxCandidateCount);
			base.Controls.Add(this.nudPaddingFactor);
			base.Controls.Add(this.nudMaxCandidateCount);
			base.Name = "CogOCRMaxTuneParamsEditV2";
			base.Size = new System.Drawing.Size(484, 342);
			this.grpTunablePropertiesEnable.ResumeLayout(false);
			this.grpTunablePropertiesEnable.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
