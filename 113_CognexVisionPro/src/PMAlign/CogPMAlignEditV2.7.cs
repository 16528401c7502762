using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.PMAlign.Implementation.Internal;
using Cognex.VisionPro.PMAlign.Implementation.Internal.FlexDeform.Algorithm;
using Cognex.VisionPro.PMAlign.Implementation.Internal.FlexDeform.Results;
using Cognex.VisionPro.Utility;
using Cognex.VisionPro.Utility.CustomCollection;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.PMAlign
{
	public partial class CogPMAlignEditV2 : CogToolEditControlBaseV2
	{
#if false // these fields repeat the declarations in CogPMAlignEditV2.cs
		private TabPage tpgTrainRegionOrigin;

		private GroupBox grpme4;

		private Label lblTopRegionMode;

		private ComboBox cboRegionMode;

		private GroupBox grpme5;

		private CogCoordinateAxesEditV2 cogTrainOriginCoordinateAxesEdit;

		private Button btnCenterOrigin;

		/// <summary>
		/// Edits the tool property at Path "Pattern.TrainRegion". The allowed shapes match those of
		/// ctrlToolRegionSearch.
		/// </summary>
		private CogToolRegionEditV2 cogToolRegionTrain;

		private TabPage tpgRunParams;

		private Panel pnlRefineDeformFitCtrlPntsXY;

		private CheckBox chkPartialMatch;

		private CogNumericUpDown numPartialMatch;

		private Label lblSmoothness;

		private CogNumericUpDown numSmoothness;

		private ComboBox cboRefinement;

		private CogNumericUpDown numMaxDeformation;

		private Label lblTopRefinement;

		private Label lblLeftMaxDeformation;

		private GroupBox grpmeRuntimeGrainLimitSel;

		private Label lblLeftRunTimeFine;

		/// <summary>
		/// Runtime grain limits accept 1 to 25.5 in steps of 0.1, the same range as the Pattern
		/// grain limits on the train page.
		/// </summary>
		private CogNumericUpDown numRunTimeFine;

		private Label lblLeftRunTimeCoarse;

		private CogNumericUpDown numRunTimeCoarse;

		private CheckBox chkGrainLimitsUsePattern;

		private Panel pnlDeformInfoDeformRateSmooth;

		private ComboBox cboDeformationFit;

		private CogNumericUpDown numControlPointsX;

		private Label lblDeformationFit;

		private CogNumericUpDown numControlPointsY;

		private Label lblControlPointsX;

		private Label lblControlPointsY;

		private Panel pnlContrastXYOverlapEdge;

		private CogNumericUpDown numContrastThreshold;

		private Label lblLeftContrastThreshold;

		private CogNumericUpDown numXYOverlap;

		private Label lblLeftXYOverlap;

		private CogNumericUpDown numRunEdgeThreshold;

		private CheckBox chkRunAutoEdgeThreshold;

		private ComboBox cboRunMode;

		private Label lblRunMode;

		private CogNumericUpDown numCoarseAcceptThreshold;

		private CheckBox chkCoarseAcceptThreshold;

		private Button btnAdvRun;

		/// <summary>
		/// Index 0 is "expand.png" and 1 is "collapse.png". btnAdvRun and btnAdvTrain both start on
		/// index 0.
		/// </summary>
		private ImageList mImageList;

		private Panel pnlZoneParams;

		private CogNumericUpDown numScaleYOverlap;

		private Button btnScale;

		private CogNumericUpDown numScaleXOverlap;

		private CogNumericUpDown numScaleOverlap;

		private Button btnScaleY;

		private CogNumericUpDown numScaleYHigh;

		private Button btnScaleX;

		private CogNumericUpDown numScaleXHigh;

		private Button btnAngle;

		private Panel panel4;

		private Label lblDOFLow;

		private Label lblDOFHigh;

		private Label lblDOFOverlap;

		private CogNumericUpDown numScaleHigh;

		private Panel panel3;

		private Label lblDOFNominal;

		private CogNumericUpDown numScaleYNominal;

		private CogNumericUpDown numAngleNominal;

		private CogNumericUpDown numScaleXNominal;

		private CogDegRadButton btnAngleNominal;

		/// <summary>
		/// All scale Nominal, Low and High boxes set Minimum 0 with MinimumInclusive false. Their
		/// initial Value is 4.94e-324, the smallest positive double, because 0 itself would be
		/// outside the allowed range.
		/// </summary>
		private CogNumericUpDown numScaleNominal;

		private CogNumericUpDown numScaleYLow;

		private Panel panel2;

		private Label lblScale;

		private Label lblScaleX;

		private Label lblDOFZone;

		private Label lblScaleY;

		private Label lblAngle;

		private CogNumericUpDown numScaleXLow;

		private CogNumericUpDown numAngleLow;

		private CogNumericUpDown numScaleLow;

		private CogDegRadButton btnAngleLow;

		private CogNumericUpDown numAngleHigh;

		private CogDegRadButton btnAngleHigh;

		private CogNumericUpDown numAngleOverlap;

		private CogDegRadButton btnAngleOverlap;

		private Label lblLeftNumberToFind;

		/// <summary>
		/// Accepts 1 up to 1E+06, so at least one match is always requested.
		/// </summary>
		private CogNumericUpDown numNumberToFind;

		private CheckBox chkeScoreUsingClutter;

		private Label lblLeftAcceptThreshold;

		private CogNumericUpDown numAcceptThreshold;

		private Label lblRightTimeout;

		private CogNumericUpDown numTimeout;

		private CheckBox chkTimeoutEnabled;

		private Label lblTopRunAlg;

		private ComboBox cboRunAlg;

		private ComboBox comboBox1;

		private CogNumericUpDown cogNumericUpDown1;

		private CogNumericUpDown cogNumericUpDown2;

		private CheckBox checkBox1;

		private CogNumericUpDown cogNumericUpDown3;

		private CogNumericUpDown cogNumericUpDown4;

		private ComboBox comboBox2;

		private CogNumericUpDown cogNumericUpDown5;

		private TabPage tpgSearchRegion;

		/// <summary>
		/// Edits the tool property at Path "SearchRegion", not a RunParams path.
		/// </summary>
		private CogToolRegionEditV2 ctrlToolRegionSearch;

		private Label lblTopSearchRegionMode;

		private ComboBox cboSearchRegionMode;

		private GroupBox grpOutsideRegion;

		private Label lblLeftOutsideRegionThreshold;

		private CogNumericUpDown numOutsideRegionThreshold;

		private TabPage tpgGraphics;

		private GroupBox grpResults;

		private CheckBox chkShowResultShapeModels;

		/// <summary>
		/// The result checkboxes each toggle one bit of LastRunRecordEnable: origins 2, regions 64,
		/// axes 128, shape models 256. A new checkbox on this path needs an unused bit.
		/// </summary>
		private CheckBox chkShowResultOrigins;

		private CheckBox chkShowCoordinateAxes;

		private CheckBox chkShowResultRegions;

		private GroupBox grpTrainFeatures;

		/// <summary>
		/// Train-feature and composite checkboxes toggle bits of CurrentRecordEnable. That is a
		/// different property from LastRunRecordEnable, so reusing 64 here does not collide with
		/// chkShowResultRegions.
		/// </summary>
		private CheckBox chkShowTrainShapeModels;

		private CheckBox chkShowCoarseFeatures;

		private CheckBox chkShowFineFeatures;

		private CheckBox chkShowSearchImgMask;

		private CheckBox chkShowTrainImgMask;

		private GroupBox grpDiagnostics;

		private Label lblShowInputImg;

		private CheckBox chkShowFlexUnwarpedImages;

		private CheckBox chkShowFlexDeformationGrid;

		/// <summary>
		/// Clears both bits 1 and 4 (mask 5) and sets none.
		/// </summary>
		private RadioButton radShowInputImage2;

		/// <summary>
		/// Sets bit 1 and clears bit 4 of LastRunRecordDiagEnable.
		/// </summary>
		private RadioButton radShowInputImage1;

		/// <summary>
		/// The three input-image radios write bits 1 and 4 of LastRunRecordDiagEnable. This one
		/// sets 4 and clears 1, radShowInputImage1 sets 1 and clears 4, and radShowInputImage2
		/// clears both (mask 5). At most one of the two bits is ever set by these radios.
		/// </summary>
		private RadioButton radShowInputImage;

		private CheckBox chkShowMatchFeatures;

		/// <summary>
		/// Uses bit 2097152 of LastRunRecordDiagEnable. chkCompositeFineUsed uses the same value on
		/// CurrentRecordEnable, a separate property.
		/// </summary>
		private CheckBox chkShowSearchRegion;

		private CheckBox chkShowDiagSearchImgMask;

		private TabPage tpgResults;

		private CogResultItemCtl cogResults;

		private Label lblTopTrainAlg;

		private ComboBox cboTrainAlg;

		private Button btnSavePattern;

		private Button btnLoadPattern;

		private Button btnLoadPCP;

		private CheckBox chkIgnorePolarity;

		private Button btnClearPCP;

		private Button btnGrabTrainImage;

		private GroupBox grpmeTrainGrainLimits;

		private Label lblLeftFineLimit;

		private CogNumericUpDown numFineLimit;

		private Label lblLeftCoarseLimit;

		private CogNumericUpDown numCoarseLimit;

		private CheckBox chkAutoSelect;

		private Button btnTrain;

		private TextBox txtPCPString;

		private Label lblLeftElasticity;

		private CogNumericUpDown numElasticity;

		private Label lblTopTrainMode;

		private ComboBox cboTrainMode;

		private Label lblTrainInfo;

		private Label lblPCP;

		private Label lblPattern;

		private CogInfoBox txtTrainInfo;

		private Button btnAdvTrain;

		private CheckBox chkRepeatingPatterns;

		private CheckBox chkTrainAutoEdgeThreshold;

		private CogNumericUpDown numTrainEdgeThreshold;

		private TabPage tpgComposite;

		private SplitContainer splitContainer1;

		private RadioButton radTrain;

		/// <summary>
		/// Starts checked, so the alignment side of the Tune tab is the initial mode. radTrain has
		/// its own CheckedChanged handler.
		/// </summary>
		private RadioButton radAlign;

		private SplitContainer splitContainer2;

		private SplitContainer splitContainer3;

		private CogEditGrid gridCompositeTrainImage;

		private CogEditGrid gridCompositeTrain;

		private CogEditGrid gridCompositeAlign;

		private CheckBox chkCompositeIgnorePolarity;

		private Label lblms;

		private Button btnTrainComposite;

		private CogNumericUpDown numCompositeTimeout;

		private CheckBox chkCompositeTimeout;

		private CogNumericUpDown numImageFraction;

		private CogNumericUpDown numCompositeElasticity;

		private Label lblCompositeElasticity;

		private GroupBox grpItemGraphics;

		private GroupBox grpTrainGraphics;

		private CheckBox chkCompositeCoarseUnused;

		private CheckBox chkCompositeFineUsed;

		private CheckBox chkCompositeFineUnused;

		private CheckBox chkCompositeCoarseUsed;

		private CheckBox chkCompositeAlignment;

		private Button btnFindAllPoses;

		private Label lblImageFraction;

		private Button btnFindAPose;

		private Cognex.VisionPro.Display.CogDisplay PatternDisplay;

		private Label lblRuntimeScoringMethod;

		private ComboBox cboRuntimeScoringMethod;

		private GroupBox grpRangeImage;

		private Button btnDeepCopyTrainImage;
#endif

		/// <summary>
		/// Tab order comes from the SetChildIndex calls. Each page is moved to index 0 in reverse
		/// of the intended order, so tpgSettings, moved last, ends up first. Reordering those calls
		/// reorders the tabs. Every SuspendLayout and BeginInit near the top needs a matching
		/// ResumeLayout or EndInit near the bottom.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.VisionPro.PMAlign.CogPMAlignEditV2));
			this.tpgTrainRegionOrigin = new System.Windows.Forms.TabPage();
			this.grpme4 = new System.Windows.Forms.GroupBox();
			this.cogToolRegionTrain = new Cognex.VisionPro.CogToolRegionEditV2();
			this.lblTopRegionMode = new System.Windows.Forms.Label();
			this.cboRegionMode = new System.Windows.Forms.ComboBox();
			this.grpme5 = new System.Windows.Forms.GroupBox();
			this.cogTrainOriginCoordinateAxesEdit = new Cognex.VisionPro.CogCoordinateAxesEditV2();
			this.btnCenterOrigin = new System.Windows.Forms.Button();
			this.tpgRunParams = new System.Windows.Forms.TabPage();
			this.pnlRefineDeformFitCtrlPntsXY = new System.Windows.Forms.Panel();
			this.chkPartialMatch = new System.Windows.Forms.CheckBox();
			this.numPartialMatch = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblSmoothness = new System.Windows.Forms.Label();
			this.numSmoothness = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.cboRefinement = new System.Windows.Forms.ComboBox();
			this.numMaxDeformation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblTopRefinement = new System.Windows.Forms.Label();
			this.lblLeftMaxDeformation = new System.Windows.Forms.Label();
			this.grpmeRuntimeGrainLimitSel = new System.Windows.Forms.GroupBox();
			this.lblLeftRunTimeFine = new System.Windows.Forms.Label();
			this.numRunTimeFine = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblLeftRunTimeCoarse = new System.Windows.Forms.Label();
			this.numRunTimeCoarse = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkGrainLimitsUsePattern = new System.Windows.Forms.CheckBox();
			this.pnlDeformInfoDeformRateSmooth = new System.Windows.Forms.Panel();
			this.cboDeformationFit = new System.Windows.Forms.ComboBox();
			this.numControlPointsX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblDeformationFit = new System.Windows.Forms.Label();
			this.numControlPointsY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblControlPointsX = new System.Windows.Forms.Label();
			this.lblControlPointsY = new System.Windows.Forms.Label();
			this.pnlContrastXYOverlapEdge = new System.Windows.Forms.Panel();
			this.numContrastThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblLeftContrastThreshold = new System.Windows.Forms.Label();
			this.numXYOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblLeftXYOverlap = new System.Windows.Forms.Label();
			this.numRunEdgeThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkRunAutoEdgeThreshold = new System.Windows.Forms.CheckBox();
			this.cboRunMode = new System.Windows.Forms.ComboBox();
			this.lblRunMode = new System.Windows.Forms.Label();
			this.numCoarseAcceptThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkCoarseAcceptThreshold = new System.Windows.Forms.CheckBox();
			this.btnAdvRun = new System.Windows.Forms.Button();
			this.mImageList = new System.Windows.Forms.ImageList(this.components);
			this.pnlZoneParams = new System.Windows.Forms.Panel();
			this.numScaleYOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnScale = new System.Windows.Forms.Button();
			this.numScaleXOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numScaleOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnScaleY = new System.Windows.Forms.Button();
			this.numScaleYHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnScaleX = new System.Windows.Forms.Button();
			this.numScaleXHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnAngle = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lblDOFLow = new System.Windows.Forms.Label();
			this.lblDOFHigh = new System.Windows.Forms.Label();
			this.lblDOFOverlap = new System.Windows.Forms.Label();
			this.numScaleHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblDOFNominal = new System.Windows.Forms.Label();
			this.numScaleYNominal = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numAngleNominal = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numScaleXNominal = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnAngleNominal = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.numScaleNominal = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numScaleYLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblScale = new System.Windows.Forms.Label();
			this.lblScaleX = new System.Windows.Forms.Label();
			this.lblDOFZone = new System.Windows.Forms.Label();
			this.lblScaleY = new System.Windows.Forms.Label();
			this.lblAngle = new System.Windows.Forms.Label();
			this.numScaleXLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numAngleLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numScaleLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnAngleLow = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.numAngleHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnAngleHigh = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.numAngleOverlap = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnAngleOverlap = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.lblLeftNumberToFind = new System.Windows.Forms.Label();
			this.numNumberToFind = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkeScoreUsingClutter = new System.Windows.Forms.CheckBox();
			this.lblLeftAcceptThreshold = new System.Windows.Forms.Label();
			this.numAcceptThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblRightTimeout = new System.Windows.Forms.Label();
			this.numTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkTimeoutEnabled = new System.Windows.Forms.CheckBox();
			this.lblTopRunAlg = new System.Windows.Forms.Label();
			this.cboRunAlg = new System.Windows.Forms.ComboBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.cogNumericUpDown1 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.cogNumericUpDown2 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.cogNumericUpDown3 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.cogNumericUpDown4 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.cogNumericUpDown5 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.tpgSearchRegion = new System.Windows.Forms.TabPage();
			this.ctrlToolRegionSearch = new Cognex.VisionPro.CogToolRegionEditV2();
			this.lblTopSearchRegionMode = new System.Windows.Forms.Label();
			this.cboSearchRegionMode = new System.Windows.Forms.ComboBox();
			this.grpOutsideRegion = new System.Windows.Forms.GroupBox();
			this.lblLeftOutsideRegionThreshold = new System.Windows.Forms.Label();
			this.numOutsideRegionThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.grpResults = new System.Windows.Forms.GroupBox();
			this.chkShowResultShapeModels = new System.Windows.Forms.CheckBox();
			this.chkShowResultOrigins = new System.Windows.Forms.CheckBox();
			this.chkShowCoordinateAxes = new System.Windows.Forms.CheckBox();
			this.chkShowResultRegions = new System.Windows.Forms.CheckBox();
			this.grpTrainFeatures = new System.Windows.Forms.GroupBox();
			this.chkShowTrainShapeModels = new System.Windows.Forms.CheckBox();
			this.chkShowCoarseFeatures = new System.Windows.Forms.CheckBox();
			this.chkShowFineFeatures = new System.Windows.Forms.CheckBox();
			this.chkShowSearchImgMask = new System.Windows.Forms.CheckBox();
			this.chkShowTrainImgMask = new System.Windows.Forms.CheckBox();
			this.grpDiagnostics = new System.Windows.Forms.GroupBox();
			this.lblShowInputImg = new System.Windows.Forms.Label();
			this.chkShowFlexUnwarpedImages = new System.Windows.Forms.CheckBox();
			this.chkShowFlexDeformationGrid = new System.Windows.Forms.CheckBox();
			this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage = new System.Windows.Forms.RadioButton();
			this.chkShowMatchFeatures = new System.Windows.Forms.CheckBox();
			this.chkShowSearchRegion = new System.Windows.Forms.CheckBox();
			this.chkShowDiagSearchImgMask = new System.Windows.Forms.CheckBox();
			this.tpgResults = new System.Windows.Forms.TabPage();
			this.cogResults = new Cognex.VisionPro.PMAlign.Implementation.Internal.CogResultItemCtl();
			this.lblTopTrainAlg = new System.Windows.Forms.Label();
			this.cboTrainAlg = new System.Windows.Forms.ComboBox();
			this.btnSavePattern = new System.Windows.Forms.Button();
			this.btnLoadPattern = new System.Windows.Forms.Button();
			this.btnLoadPCP = new System.Windows.Forms.Button();
			this.chkIgnorePolarity = new System.Windows.Forms.CheckBox();
			this.btnClearPCP = new System.Windows.Forms.Button();
			this.btnGrabTrainImage = new System.Windows.Forms.Button();
			this.grpmeTrainGrainLimits = new System.Windows.Forms.GroupBox();
			this.lblLeftFineLimit = new System.Windows.Forms.Label();
			this.numFineLimit = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblLeftCoarseLimit = new System.Windows.Forms.Label();
			this.numCoarseLimit = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkAutoSelect = new System.Windows.Forms.CheckBox();
			this.btnTrain = new System.Windows.Forms.Button();
			this.txtPCPString = new System.Windows.Forms.TextBox();
			this.lblLeftElasticity = new System.Windows.Forms.Label();
			this.numElasticity = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblTopTrainMode = new System.Windows.Forms.Label();
			this.cboTrainMode = new System.Windows.Forms.ComboBox();
			this.lblTrainInfo = new System.Windows.Forms.Label();
			this.lblPCP = new System.Windows.Forms.Label();
			this.lblPattern = new System.Windows.Forms.Label();
			this.txtTrainInfo = new Cognex.VisionPro.Internal.CogInfoBox();
			this.btnAdvTrain = new System.Windows.Forms.Button();
			this.chkRepeatingPatterns = new System.Windows.Forms.CheckBox();
			this.chkTrainAutoEdgeThreshold = new System.Windows.Forms.CheckBox();
			this.numTrainEdgeThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.tpgComposite = new System.Windows.Forms.TabPage();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.radTrain = new System.Windows.Forms.RadioButton();
			this.radAlign = new System.Windows.Forms.RadioButton();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.gridCompositeTrainImage = new Cognex.VisionPro.Implementation.CogEditGrid();
			this.gridCompositeTrain = new Cognex.VisionPro.Implementation.CogEditGrid();
			this.gridCompositeAlign = new Cognex.VisionPro.Implementation.CogEditGrid();
			this.chkCompositeIgnorePolarity = new System.Windows.Forms.CheckBox();
			this.lblms = new System.Windows.Forms.Label();
			this.btnTrainComposite = new System.Windows.Forms.Button();
			this.numCompositeTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkCompositeTimeout = new System.Windows.Forms.CheckBox();
			this.numImageFraction = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCompositeElasticity = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblCompositeElasticity = new System.Windows.Forms.Label();
			this.grpItemGraphics = new System.Windows.Forms.GroupBox();
			this.grpTrainGraphics = new System.Windows.Forms.GroupBox();
			this.chkCompositeCoarseUnused = new System.Windows.Forms.CheckBox();
			this.chkCompositeFineUsed = new System.Windows.Forms.CheckBox();
			this.chkCompositeFineUnused = new System.Windows.Forms.CheckBox();
			this.chkCompositeCoarseUsed = new System.Windows.Forms.CheckBox();
			this.chkCompositeAlignment = new System.Windows.Forms.CheckBox();
			this.btnFindAllPoses = new System.Windows.Forms.Button();
			this.lblImageFraction = new System.Windows.Forms.Label();
			this.btnFindAPose = new System.Windows.Forms.Button();
			this.PatternDisplay = new Cognex.VisionPro.Display.CogDisplay();
			this.lblRuntimeScoringMethod = new System.Windows.Forms.Label();
			this.cboRuntimeScoringMethod = new System.Windows.Forms.ComboBox();
			this.grpRangeImage = new System.Windows.Forms.GroupBox();
			this.btnDeepCopyTrainImage = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			this.tpgTrainRegionOrigin.SuspendLayout();
			this.grpme4.SuspendLayout();
			this.grpme5.SuspendLayout();
			this.tpgRunParams.SuspendLayout();
			this.pnlRefineDeformFitCtrlPntsXY.SuspendLayout();
			this.grpmeRuntimeGrainLimitSel.SuspendLayout();
			this.pnlDeformInfoDeformRateSmooth.SuspendLayout();
			this.pnlContrastXYOverlapEdge.SuspendLayout();
			this.pnlZoneParams.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tpgSearchRegion.SuspendLayout();
			this.grpOutsideRegion.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.grpResults.SuspendLayout();
			this.grpTrainFeatures.SuspendLayout();
			this.grpDiagnostics.SuspendLayout();
			this.tpgResults.SuspendLayout();
			this.grpmeTrainGrainLimits.SuspendLayout();
			this.tpgComposite.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.grpItemGraphics.SuspendLayout();
			this.grpTrainGraphics.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PatternDisplay)).BeginInit();
			this.grpRangeImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 439);
			this.sbrStatus.Size = new System.Drawing.Size(748, 17);
			// 
			// tbrButtons
			// 
			this.tbrButtons.Size = new System.Drawing.Size(748, 28);
			// 
			// sbpStatusMessage
			// 
			this.sbpStatusMessage.Width = 501;
			// 
			// imlButtons
			// 
			this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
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
			this.imlButtons.Images.SetKeyName(11, "left.png");
			this.imlButtons.Images.SetKeyName(12, "right.png");
			this.imlButtons.Images.SetKeyName(13, "maskeditor.ico");
			this.imlButtons.Images.SetKeyName(14, "ModelMaker.ico");
			this.imlButtons.Images.SetKeyName(15, "ModelMaker.ico");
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
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 411);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpgTrainRegionOrigin);
			this.tabControl.Controls.Add(this.tpgComposite);
			this.tabControl.Controls.Add(this.tpgRunParams);
			this.tabControl.Controls.Add(this.tpgSearchRegion);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Controls.Add(this.tpgResults);
			this.tabControl.Size = new System.Drawing.Size(489, 411);
			this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSearchRegion, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgComposite, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgTrainRegionOrigin, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.btnDeepCopyTrainImage);
			this.tpgSettings.Controls.Add(this.grpRangeImage);
			this.tpgSettings.Controls.Add(this.numTrainEdgeThreshold);
			this.tpgSettings.Controls.Add(this.chkTrainAutoEdgeThreshold);
			this.tpgSettings.Controls.Add(this.chkRepeatingPatterns);
			this.tpgSettings.Controls.Add(this.btnAdvTrain);
			this.tpgSettings.Controls.Add(this.txtTrainInfo);
			this.tpgSettings.Controls.Add(this.lblPattern);
			this.tpgSettings.Controls.Add(this.lblPCP);
			this.tpgSettings.Controls.Add(this.lblTrainInfo);
			this.tpgSettings.Controls.Add(this.lblTopTrainMode);
			this.tpgSettings.Controls.Add(this.cboTrainMode);
			this.tpgSettings.Controls.Add(this.lblLeftElasticity);
			this.tpgSettings.Controls.Add(this.numElasticity);
			this.tpgSettings.Controls.Add(this.txtPCPString);
			this.tpgSettings.Controls.Add(this.btnTrain);
			this.tpgSettings.Controls.Add(this.grpmeTrainGrainLimits);
			this.tpgSettings.Controls.Add(this.btnGrabTrainImage);
			this.tpgSettings.Controls.Add(this.btnClearPCP);
			this.tpgSettings.Controls.Add(this.chkIgnorePolarity);
			this.tpgSettings.Controls.Add(this.btnLoadPCP);
			this.tpgSettings.Controls.Add(this.btnLoadPattern);
			this.tpgSettings.Controls.Add(this.btnSavePattern);
			this.tpgSettings.Controls.Add(this.PatternDisplay);
			this.tpgSettings.Controls.Add(this.lblTopTrainAlg);
			this.tpgSettings.Controls.Add(this.cboTrainAlg);
			this.tpgSettings.Size = new System.Drawing.Size(481, 385);
			this.tpgSettings.Text = "Train Params";
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(9, 356);
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Size = new System.Drawing.Size(748, 411);
			// 
			// tpgTrainRegionOrigin
			// 
			this.tpgTrainRegionOrigin.Controls.Add(this.grpme4);
			this.tpgTrainRegionOrigin.Controls.Add(this.grpme5);
			this.tpgTrainRegionOrigin.Location = new System.Drawing.Point(4, 22);
			this.tpgTrainRegionOrigin.Name = "tpgTrainRegionOrigin";
			this.tpgTrainRegionOrigin.Size = new System.Drawing.Size(481, 325);
			this.tpgTrainRegionOrigin.TabIndex = 1;
			this.tpgTrainRegionOrigin.Text = "Train Region && Origin";
			// 
			// grpme4
			// 
			this.grpme4.Controls.Add(this.cogToolRegionTrain);
			this.grpme4.Controls.Add(this.lblTopRegionMode);
			this.grpme4.Controls.Add(this.cboRegionMode);
			this.grpme4.Location = new System.Drawing.Point(5, 14);
			this.grpme4.Name = "grpme4";
			this.grpme4.Size = new System.Drawing.Size(241, 327);
			this.grpme4.TabIndex = 0;
			this.grpme4.TabStop = false;
			this.grpme4.Text = "~Train Region";
			// 
			// cogToolRegionTrain
			// 
			this.cogToolRegionTrain.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)((((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RotatedRectangle) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Annulus) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Ellipse) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polygon) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.GeneralPath) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Mask) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Dynamic)));
			this.cogToolRegionTrain.Location = new System.Drawing.Point(4, 55);
			this.cogToolRegionTrain.Name = "cogToolRegionTrain";
			this.cogToolRegionTrain.Path = "Pattern.TrainRegion";
			this.cogToolRegionTrain.Size = new System.Drawing.Size(227, 265);
			this.cogToolRegionTrain.TabIndex = 1;
			// 
			// lblTopRegionMode
			// 
			this.lblTopRegionMode.Location = new System.Drawing.Point(8, 15);
			this.lblTopRegionMode.Name = "lblTopRegionMode";
			this.lblTopRegionMode.Size = new System.Drawing.Size(225, 13);
			this.lblTopRegionMode.TabIndex = 0;
			this.lblTopRegionMode.Text = "~Region Mode:";
			// 
			// cboRegionMode
			// 
			this.cboRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRegionMode.FormattingEnabled = true;
			this.cboRegionMode.Location = new System.Drawing.Point(11, 30);
			this.cboRegionMode.Name = "cboRegionMode";
			this.mPropertyProvider.SetPath(this.cboRegionMode, "Pattern.TrainRegionMode");
			this.cboRegionMode.Size = new System.Drawing.Size(225, 21);
			this.cboRegionMode.TabIndex = 0;
			// 
			// grpme5
			// 
			this.grpme5.Controls.Add(this.cogTrainOriginCoordinateAxesEdit);
			this.grpme5.Controls.Add(this.btnCenterOrigin);
			this.grpme5.Location = new System.Drawing.Point(251, 14);
			this.grpme5.Name = "grpme5";
			this.grpme5.Size = new System.Drawing.Size(225, 327);
			this.grpme5.TabIndex = 1;
			this.grpme5.TabStop = false;
			this.grpme5.Text = "~Train Origin";
			// 
			// cogTrainOriginCoordinateAxesEdit
			// 
			this.cogTrainOriginCoordinateAxesEdit.HideFitInImage = false;
			this.cogTrainOriginCoordinateAxesEdit.HideSelectedSpaceName = false;
			this.cogTrainOriginCoordinateAxesEdit.Location = new System.Drawing.Point(6, 17);
			this.cogTrainOriginCoordinateAxesEdit.Name = "cogTrainOriginCoordinateAxesEdit";
			this.cogTrainOriginCoordinateAxesEdit.ReadOnly = false;
			this.cogTrainOriginCoordinateAxesEdit.ReadOnlySelectedSpaceName = true;
			this.cogTrainOriginCoordinateAxesEdit.Size = new System.Drawing.Size(213, 161);
			this.cogTrainOriginCoordinateAxesEdit.TabIndex = 1;
			// 
			// btnCenterOrigin
			// 
			this.btnCenterOrigin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCenterOrigin.Location = new System.Drawing.Point(16, 280);
			this.btnCenterOrigin.Margin = new System.Windows.Forms.Padding(2);
			this.btnCenterOrigin.Name = "btnCenterOrigin";
			this.btnCenterOrigin.Size = new System.Drawing.Size(193, 25);
			this.btnCenterOrigin.TabIndex = 0;
			this.btnCenterOrigin.Text = "~Center Origin";
			this.btnCenterOrigin.UseCompatibleTextRendering = true;
			this.btnCenterOrigin.UseVisualStyleBackColor = false;
			// 
			// tpgRunParams
			// 
			this.tpgRunParams.Controls.Add(this.pnlRefineDeformFitCtrlPntsXY);
			this.tpgRunParams.Controls.Add(this.grpmeRuntimeGrainLimitSel);
			this.tpgRunParams.Controls.Add(this.pnlDeformInfoDeformRateSmooth);
			this.tpgRunParams.Controls.Add(this.pnlContrastXYOverlapEdge);
			this.tpgRunParams.Controls.Add(this.cboRunMode);
			this.tpgRunParams.Controls.Add(this.lblRunMode);
			this.tpgRunParams.Controls.Add(this.numCoarseAcceptThreshold);
			this.tpgRunParams.Controls.Add(this.chkCoarseAcceptThreshold);
			this.tpgRunParams.Controls.Add(this.btnAdvRun);
			this.tpgRunParams.Controls.Add(this.pnlZoneParams);
			this.tpgRunParams.Controls.Add(this.lblLeftNumberToFind);
			this.tpgRunParams.Controls.Add(this.numNumberToFind);
			this.tpgRunParams.Controls.Add(this.chkeScoreUsingClutter);
			this.tpgRunParams.Controls.Add(this.lblLeftAcceptThreshold);
			this.tpgRunParams.Controls.Add(this.numAcceptThreshold);
			this.tpgRunParams.Controls.Add(this.lblRightTimeout);
			this.tpgRunParams.Controls.Add(this.numTimeout);
			this.tpgRunParams.Controls.Add(this.chkTimeoutEnabled);
			this.tpgRunParams.Controls.Add(this.lblTopRunAlg);
			this.tpgRunParams.Controls.Add(this.cboRunAlg);
			this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
			this.tpgRunParams.Name = "tpgRunParams";
			this.tpgRunParams.Size = new System.Drawing.Size(481, 325);
			this.tpgRunParams.TabIndex = 1;
			this.tpgRunParams.Text = "Run Params";
			// 
			// pnlRefineDeformFitCtrlPntsXY
			// 
			this.pnlRefineDeformFitCtrlPntsXY.Controls.Add(this.chkPartialMatch);
			this.pnlRefineDeformFitCtrlPntsXY.Controls.Add(this.numPartialMatch);
			this.pnlRefineDeformFitCtrlPntsXY.Controls.Add(this.lblSmoothness);
			this.pnlRefineDeformFitCtrlPntsXY.Controls.Add(this.numSmoothness);
			this.pnlRefineDeformFitCtrlPntsXY.Controls.Add(this.cboRefinement);
			this.pnlRefineDeformFitCtrlPntsXY.Controls.Add(this.numMaxDeformation);
			this.pnlRefineDeformFitCtrlPntsXY.Controls.Add(this.lblTopRefinement);
			this.pnlRefineDeformFitCtrlPntsXY.Controls.Add(this.lblLeftMaxDeformation);
			this.pnlRefineDeformFitCtrlPntsXY.Location = new System.Drawing.Point(0, 244);
			this.pnlRefineDeformFitCtrlPntsXY.Name = "pnlRefineDeformFitCtrlPntsXY";
			this.pnlRefineDeformFitCtrlPntsXY.Size = new System.Drawing.Size(250, 116);
			this.pnlRefineDeformFitCtrlPntsXY.TabIndex = 0;
			// 
			// chkPartialMatch
			// 
			this.chkPartialMatch.AutoSize = true;
			this.chkPartialMatch.Location = new System.Drawing.Point(9, 96);
			this.chkPartialMatch.Name = "chkPartialMatch";
			this.mPropertyProvider.SetPath(this.chkPartialMatch, "RunParams.OwnedFlexParams.PartialMatchEnabled");
			this.chkPartialMatch.Size = new System.Drawing.Size(98, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkPartialMatch, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkPartialMatch.TabIndex = 17;
			this.chkPartialMatch.Text = "~Partial Match:";
			this.chkPartialMatch.UseVisualStyleBackColor = true;
			// 
			// numPartialMatch
			// 
			this.mElectricProvider.SetElectric(this.numPartialMatch, true);
			this.numPartialMatch.Increment = 0.1D;
			this.numPartialMatch.Location = new System.Drawing.Point(157, 94);
			this.numPartialMatch.Maximum = 1D;
			this.numPartialMatch.Minimum = 0D;
			this.numPartialMatch.Name = "numPartialMatch";
			this.mPropertyProvider.SetPath(this.numPartialMatch, "RunParams.OwnedFlexParams.PartialMatchCoverageThreshold");
			this.numPartialMatch.Size = new System.Drawing.Size(83, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numPartialMatch, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numPartialMatch.TabIndex = 16;
			// 
			// lblSmoothness
			// 
			this.lblSmoothness.AutoSize = true;
			this.lblSmoothness.Location = new System.Drawing.Point(5, 74);
			this.lblSmoothness.Name = "lblSmoothness";
			this.lblSmoothness.Size = new System.Drawing.Size(75, 13);
			this.lblSmoothness.TabIndex = 15;
			this.lblSmoothness.Text = "~Smoothness:";
			// 
			// numSmoothness
			// 
			this.mElectricProvider.SetElectric(this.numSmoothness, true);
			this.numSmoothness.Location = new System.Drawing.Point(157, 70);
			this.numSmoothness.Minimum = 0D;
			this.numSmoothness.Name = "numSmoothness";
			this.mPropertyProvider.SetPath(this.numSmoothness, "RunParams.OwnedFlexParams.Smoothness");
			this.numSmoothness.Size = new System.Drawing.Size(83, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numSmoothness, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numSmoothness.TabIndex = 0;
			// 
			// cboRefinement
			// 
			this.cboRefinement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboRefinement, true);
			this.cboRefinement.FormattingEnabled = true;
			this.cboRefinement.Location = new System.Drawing.Point(8, 22);
			this.cboRefinement.Name = "cboRefinement";
			this.mPropertyProvider.SetPath(this.cboRefinement, "RunParams.OwnedFlexParams.Refinement");
			this.cboRefinement.Size = new System.Drawing.Size(133, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboRefinement, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.cboRefinement.TabIndex = 0;
			// 
			// numMaxDeformation
			// 
			this.mElectricProvider.SetElectric(this.numMaxDeformation, true);
			this.numMaxDeformation.Increment = 0.1D;
			this.numMaxDeformation.Location = new System.Drawing.Point(157, 46);
			this.numMaxDeformation.Maximum = 1D;
			this.numMaxDeformation.Minimum = 0D;
			this.numMaxDeformation.Name = "numMaxDeformation";
			this.mPropertyProvider.SetPath(this.numMaxDeformation, "RunParams.OwnedFlexParams.MaxDeformationRate");
			this.numMaxDeformation.Size = new System.Drawing.Size(83, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numMaxDeformation, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numMaxDeformation.TabIndex = 0;
			// 
			// lblTopRefinement
			// 
			this.lblTopRefinement.Location = new System.Drawing.Point(3, 6);
			this.lblTopRefinement.Name = "lblTopRefinement";
			this.lblTopRefinement.Size = new System.Drawing.Size(126, 13);
			this.lblTopRefinement.TabIndex = 0;
			this.lblTopRefinement.Text = "~Refinement";
			// 
			// lblLeftMaxDeformation
			// 
			this.lblLeftMaxDeformation.AutoSize = true;
			this.lblLeftMaxDeformation.Location = new System.Drawing.Point(5, 50);
			this.lblLeftMaxDeformation.Name = "lblLeftMaxDeformation";
			this.lblLeftMaxDeformation.Size = new System.Drawing.Size(97, 13);
			this.lblLeftMaxDeformation.TabIndex = 0;
			this.lblLeftMaxDeformation.Text = "~Max Deformation:";
			// 
			// grpmeRuntimeGrainLimitSel
			// 
			this.grpmeRuntimeGrainLimitSel.Controls.Add(this.lblLeftRunTimeFine);
			this.grpmeRuntimeGrainLimitSel.Controls.Add(this.numRunTimeFine);
			this.grpmeRuntimeGrainLimitSel.Controls.Add(this.lblLeftRunTimeCoarse);
			this.grpmeRuntimeGrainLimitSel.Controls.Add(this.numRunTimeCoarse);
			this.grpmeRuntimeGrainLimitSel.Controls.Add(this.chkGrainLimitsUsePattern);
			this.grpmeRuntimeGrainLimitSel.Location = new System.Drawing.Point(0, 280);
			this.grpmeRuntimeGrainLimitSel.Name = "grpmeRuntimeGrainLimitSel";
			this.grpmeRuntimeGrainLimitSel.Size = new System.Drawing.Size(250, 69);
			this.grpmeRuntimeGrainLimitSel.TabIndex = 2;
			this.grpmeRuntimeGrainLimitSel.TabStop = false;
			// 
			// lblLeftRunTimeFine
			// 
			this.lblLeftRunTimeFine.AutoSize = true;
			this.lblLeftRunTimeFine.Location = new System.Drawing.Point(137, 40);
			this.lblLeftRunTimeFine.Name = "lblLeftRunTimeFine";
			this.lblLeftRunTimeFine.Size = new System.Drawing.Size(37, 13);
			this.lblLeftRunTimeFine.TabIndex = 0;
			this.lblLeftRunTimeFine.Text = "~Fine:";
			// 
			// numRunTimeFine
			// 
			this.mElectricProvider.SetElectric(this.numRunTimeFine, true);
			this.numRunTimeFine.Increment = 0.1D;
			this.numRunTimeFine.Location = new System.Drawing.Point(180, 40);
			this.numRunTimeFine.Maximum = 25.5D;
			this.numRunTimeFine.Minimum = 1D;
			this.numRunTimeFine.Name = "numRunTimeFine";
			this.mPropertyProvider.SetPath(this.numRunTimeFine, "RunParams.GrainLimitFine");
			this.numRunTimeFine.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRunTimeFine, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numRunTimeFine.TabIndex = 0;
			this.numRunTimeFine.Value = 1D;
			// 
			// lblLeftRunTimeCoarse
			// 
			this.lblLeftRunTimeCoarse.AutoSize = true;
			this.lblLeftRunTimeCoarse.Location = new System.Drawing.Point(9, 40);
			this.lblLeftRunTimeCoarse.Name = "lblLeftRunTimeCoarse";
			this.lblLeftRunTimeCoarse.Size = new System.Drawing.Size(50, 13);
			this.lblLeftRunTimeCoarse.TabIndex = 0;
			this.lblLeftRunTimeCoarse.Text = "~Coarse:";
			// 
			// numRunTimeCoarse
			// 
			this.mElectricProvider.SetElectric(this.numRunTimeCoarse, true);
			this.numRunTimeCoarse.Increment = 0.1D;
			this.numRunTimeCoarse.Location = new System.Drawing.Point(65, 40);
			this.numRunTimeCoarse.Maximum = 25.5D;
			this.numRunTimeCoarse.Minimum = 1D;
			this.numRunTimeCoarse.Name = "numRunTimeCoarse";
			this.mPropertyProvider.SetPath(this.numRunTimeCoarse, "RunParams.GrainLimitCoarse");
			this.numRunTimeCoarse.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRunTimeCoarse, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numRunTimeCoarse.TabIndex = 0;
			this.numRunTimeCoarse.Value = 1D;
			// 
			// chkGrainLimitsUsePattern
			// 
			this.chkGrainLimitsUsePattern.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkGrainLimitsUsePattern, true);
			this.chkGrainLimitsUsePattern.Location = new System.Drawing.Point(9, 16);
			this.chkGrainLimitsUsePattern.Name = "chkGrainLimitsUsePattern";
			this.mPropertyProvider.SetPath(this.chkGrainLimitsUsePattern, "RunParams.GrainLimitsUsePattern");
			this.chkGrainLimitsUsePattern.Size = new System.Drawing.Size(146, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkGrainLimitsUsePattern, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkGrainLimitsUsePattern.TabIndex = 0;
			this.chkGrainLimitsUsePattern.Text = "~Use Pattern Grain Limits";
			this.chkGrainLimitsUsePattern.UseVisualStyleBackColor = true;
			// 
			// pnlDeformInfoDeformRateSmooth
			// 
			this.pnlDeformInfoDeformRateSmooth.Controls.Add(this.cboDeformationFit);
			this.pnlDeformInfoDeformRateSmooth.Controls.Add(this.numControlPointsX);
			this.pnlDeformInfoDeformRateSmooth.Controls.Add(this.lblDeformationFit);
			this.pnlDeformInfoDeformRateSmooth.Controls.Add(this.numControlPointsY);
			this.pnlDeformInfoDeformRateSmooth.Controls.Add(this.lblControlPointsX);
			this.pnlDeformInfoDeformRateSmooth.Controls.Add(this.lblControlPointsY);
			this.pnlDeformInfoDeformRateSmooth.Location = new System.Drawing.Point(265, 244);
			this.pnlDeformInfoDeformRateSmooth.Name = "pnlDeformInfoDeformRateSmooth";
			this.pnlDeformInfoDeformRateSmooth.Size = new System.Drawing.Size(213, 116);
			this.pnlDeformInfoDeformRateSmooth.TabIndex = 0;
			// 
			// cboDeformationFit
			// 
			this.cboDeformationFit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboDeformationFit, true);
			this.cboDeformationFit.FormattingEnabled = true;
			this.cboDeformationFit.Location = new System.Drawing.Point(6, 22);
			this.cboDeformationFit.Name = "cboDeformationFit";
			this.mPropertyProvider.SetPath(this.cboDeformationFit, "RunParams.OwnedFlexParams.DeformationFit");
			this.cboDeformationFit.Size = new System.Drawing.Size(136, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboDeformationFit, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.cboDeformationFit.TabIndex = 0;
			// 
			// numControlPointsX
			// 
			this.mElectricProvider.SetElectric(this.numControlPointsX, true);
			this.numControlPointsX.Location = new System.Drawing.Point(154, 46);
			this.numControlPointsX.Minimum = 2D;
			this.numControlPointsX.Name = "numControlPointsX";
			this.mPropertyProvider.SetPath(this.numControlPointsX, "RunParams.OwnedFlexParams.ControlPointsX");
			this.numControlPointsX.Size = new System.Drawing.Size(59, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numControlPointsX, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numControlPointsX.TabIndex = 0;
			this.numControlPointsX.Value = 2D;
			// 
			// lblDeformationFit
			// 
			this.lblDeformationFit.Location = new System.Drawing.Point(3, 6);
			this.lblDeformationFit.Name = "lblDeformationFit";
			this.lblDeformationFit.Size = new System.Drawing.Size(112, 13);
			this.lblDeformationFit.TabIndex = 12;
			this.lblDeformationFit.Text = "~Deformation Fit";
			// 
			// numControlPointsY
			// 
			this.mElectricProvider.SetElectric(this.numControlPointsY, true);
			this.numControlPointsY.Location = new System.Drawing.Point(154, 70);
			this.numControlPointsY.Minimum = 2D;
			this.numControlPointsY.Name = "numControlPointsY";
			this.mPropertyProvider.SetPath(this.numControlPointsY, "RunParams.OwnedFlexParams.ControlPointsY");
			this.numControlPointsY.Size = new System.Drawing.Size(59, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numControlPointsY, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numControlPointsY.TabIndex = 0;
			this.numControlPointsY.Value = 2D;
			// 
			// lblControlPointsX
			// 
			this.lblControlPointsX.AutoSize = true;
			this.lblControlPointsX.Location = new System.Drawing.Point(3, 50);
			this.lblControlPointsX.Name = "lblControlPointsX";
			this.lblControlPointsX.Size = new System.Drawing.Size(92, 13);
			this.lblControlPointsX.TabIndex = 2;
			this.lblControlPointsX.Text = "~Control Points X:";
			// 
			// lblControlPointsY
			// 
			this.lblControlPointsY.AutoSize = true;
			this.lblControlPointsY.Location = new System.Drawing.Point(3, 74);
			this.lblControlPointsY.Name = "lblControlPointsY";
			this.lblControlPointsY.Size = new System.Drawing.Size(92, 13);
			this.lblControlPointsY.TabIndex = 16;
			this.lblControlPointsY.Text = "~Control Points Y:";
			// 
			// pnlContrastXYOverlapEdge
			// 
			this.pnlContrastXYOverlapEdge.Controls.Add(this.numContrastThreshold);
			this.pnlContrastXYOverlapEdge.Controls.Add(this.lblLeftContrastThreshold);
			this.pnlContrastXYOverlapEdge.Controls.Add(this.numXYOverlap);
			this.pnlContrastXYOverlapEdge.Controls.Add(this.lblLeftXYOverlap);
			this.pnlContrastXYOverlapEdge.Controls.Add(this.numRunEdgeThreshold);
			this.pnlContrastXYOverlapEdge.Controls.Add(this.chkRunAutoEdgeThreshold);
			this.pnlContrastXYOverlapEdge.Location = new System.Drawing.Point(265, 278);
			this.pnlContrastXYOverlapEdge.Name = "pnlContrastXYOverlapEdge";
			this.pnlContrastXYOverlapEdge.Size = new System.Drawing.Size(220, 85);
			this.pnlContrastXYOverlapEdge.TabIndex = 0;
			// 
			// numContrastThreshold
			// 
			this.mElectricProvider.SetElectric(this.numContrastThreshold, true);
			this.numContrastThreshold.Location = new System.Drawing.Point(154, 5);
			this.numContrastThreshold.Maximum = 65535D;
			this.numContrastThreshold.Minimum = 0D;
			this.numContrastThreshold.Name = "numContrastThreshold";
			this.mPropertyProvider.SetPath(this.numContrastThreshold, "RunParams.ContrastThreshold");
			this.numContrastThreshold.Size = new System.Drawing.Size(59, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numContrastThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numContrastThreshold.TabIndex = 0;
			// 
			// lblLeftContrastThreshold
			// 
			this.lblLeftContrastThreshold.AutoSize = true;
			this.lblLeftContrastThreshold.Location = new System.Drawing.Point(3, 5);
			this.lblLeftContrastThreshold.Name = "lblLeftContrastThreshold";
			this.lblLeftContrastThreshold.Size = new System.Drawing.Size(106, 13);
			this.lblLeftContrastThreshold.TabIndex = 0;
			this.lblLeftContrastThreshold.Text = "~Contrast Threshold:";
			// 
			// numXYOverlap
			// 
			this.mElectricProvider.SetElectric(this.numXYOverlap, true);
			this.numXYOverlap.Increment = 0.1D;
			this.numXYOverlap.Location = new System.Drawing.Point(154, 30);
			this.numXYOverlap.Maximum = 1D;
			this.numXYOverlap.Minimum = 0D;
			this.numXYOverlap.Name = "numXYOverlap";
			this.mPropertyProvider.SetPath(this.numXYOverlap, "RunParams.XYOverlap");
			this.numXYOverlap.Size = new System.Drawing.Size(59, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numXYOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numXYOverlap.TabIndex = 0;
			// 
			// lblLeftXYOverlap
			// 
			this.lblLeftXYOverlap.AutoSize = true;
			this.lblLeftXYOverlap.Location = new System.Drawing.Point(3, 30);
			this.lblLeftXYOverlap.Name = "lblLeftXYOverlap";
			this.lblLeftXYOverlap.Size = new System.Drawing.Size(69, 13);
			this.lblLeftXYOverlap.TabIndex = 0;
			this.lblLeftXYOverlap.Text = "~XY overlap:";
			// 
			// numRunEdgeThreshold
			// 
			this.mElectricProvider.SetElectric(this.numRunEdgeThreshold, true);
			this.numRunEdgeThreshold.FormatString = "g4";
			this.numRunEdgeThreshold.Location = new System.Drawing.Point(154, 55);
			this.numRunEdgeThreshold.Maximum = 65535D;
			this.numRunEdgeThreshold.Minimum = 0D;
			this.numRunEdgeThreshold.Name = "numRunEdgeThreshold";
			this.mPropertyProvider.SetPath(this.numRunEdgeThreshold, "RunParams.EdgeThreshold");
			this.numRunEdgeThreshold.Size = new System.Drawing.Size(59, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRunEdgeThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numRunEdgeThreshold.TabIndex = 8;
			// 
			// chkRunAutoEdgeThreshold
			// 
			this.chkRunAutoEdgeThreshold.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkRunAutoEdgeThreshold, true);
			this.chkRunAutoEdgeThreshold.Location = new System.Drawing.Point(6, 55);
			this.chkRunAutoEdgeThreshold.Name = "chkRunAutoEdgeThreshold";
			this.mPropertyProvider.SetPath(this.chkRunAutoEdgeThreshold, "RunParams.AutoEdgeThresholdEnabled");
			this.chkRunAutoEdgeThreshold.Size = new System.Drawing.Size(136, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkRunAutoEdgeThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkRunAutoEdgeThreshold.TabIndex = 7;
			this.chkRunAutoEdgeThreshold.Text = "~Auto Edge Threshold:";
			this.chkRunAutoEdgeThreshold.UseVisualStyleBackColor = true;
			// 
			// cboRunMode
			// 
			this.cboRunMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboRunMode, true);
			this.cboRunMode.FormattingEnabled = true;
			this.cboRunMode.Location = new System.Drawing.Point(136, 22);
			this.cboRunMode.Name = "cboRunMode";
			this.mPropertyProvider.SetPath(this.cboRunMode, "RunParams.RunMode");
			this.cboRunMode.Size = new System.Drawing.Size(116, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboRunMode, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.cboRunMode.TabIndex = 0;
			// 
			// lblRunMode
			// 
			this.lblRunMode.Location = new System.Drawing.Point(133, 3);
			this.lblRunMode.Name = "lblRunMode";
			this.lblRunMode.Size = new System.Drawing.Size(106, 18);
			this.lblRunMode.TabIndex = 10;
			this.lblRunMode.Text = "~Mode:";
			// 
			// numCoarseAcceptThreshold
			// 
			this.mElectricProvider.SetElectric(this.numCoarseAcceptThreshold, true);
			this.numCoarseAcceptThreshold.Increment = 0.01D;
			this.numCoarseAcceptThreshold.Location = new System.Drawing.Point(185, 53);
			this.numCoarseAcceptThreshold.Maximum = 1D;
			this.numCoarseAcceptThreshold.Minimum = 0D;
			this.numCoarseAcceptThreshold.Name = "numCoarseAcceptThreshold";
			this.mPropertyProvider.SetPath(this.numCoarseAcceptThreshold, "RunParams.CoarseAcceptThreshold");
			this.numCoarseAcceptThreshold.Size = new System.Drawing.Size(67, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCoarseAcceptThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numCoarseAcceptThreshold.TabIndex = 6;
			// 
			// chkCoarseAcceptThreshold
			// 
			this.chkCoarseAcceptThreshold.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkCoarseAcceptThreshold, true);
			this.chkCoarseAcceptThreshold.Location = new System.Drawing.Point(8, 56);
			this.chkCoarseAcceptThreshold.Name = "chkCoarseAcceptThreshold";
			this.mPropertyProvider.SetPath(this.chkCoarseAcceptThreshold, "RunParams.CoarseAcceptThresholdEnabled");
			this.chkCoarseAcceptThreshold.Size = new System.Drawing.Size(151, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkCoarseAcceptThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkCoarseAcceptThreshold.TabIndex = 5;
			this.chkCoarseAcceptThreshold.Text = "~Coarse accept threshold:";
			this.chkCoarseAcceptThreshold.UseVisualStyleBackColor = true;
			// 
			// btnAdvRun
			// 
			this.btnAdvRun.ImageIndex = 0;
			this.btnAdvRun.ImageList = this.mImageList;
			this.btnAdvRun.Location = new System.Drawing.Point(457, 3);
			this.btnAdvRun.Name = "btnAdvRun";
			this.btnAdvRun.Size = new System.Drawing.Size(21, 21);
			this.btnAdvRun.TabIndex = 4;
			this.btnAdvRun.UseVisualStyleBackColor = true;
			this.btnAdvRun.Click += new System.EventHandler(this.btnAdvRun_Click);
			// 
			// mImageList
			// 
			this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
			this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.mImageList.Images.SetKeyName(0, "expand.png");
			this.mImageList.Images.SetKeyName(1, "collapse.png");
			// 
			// pnlZoneParams
			// 
			this.pnlZoneParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlZoneParams.Controls.Add(this.numScaleYOverlap);
			this.pnlZoneParams.Controls.Add(this.btnScale);
			this.pnlZoneParams.Controls.Add(this.numScaleXOverlap);
			this.pnlZoneParams.Controls.Add(this.numScaleOverlap);
			this.pnlZoneParams.Controls.Add(this.btnScaleY);
			this.pnlZoneParams.Controls.Add(this.numScaleYHigh);
			this.pnlZoneParams.Controls.Add(this.btnScaleX);
			this.pnlZoneParams.Controls.Add(this.numScaleXHigh);
			this.pnlZoneParams.Controls.Add(this.btnAngle);
			this.pnlZoneParams.Controls.Add(this.panel4);
			this.pnlZoneParams.Controls.Add(this.numScaleHigh);
			this.pnlZoneParams.Controls.Add(this.panel3);
			this.pnlZoneParams.Controls.Add(this.numScaleYLow);
			this.pnlZoneParams.Controls.Add(this.panel2);
			this.pnlZoneParams.Controls.Add(this.numScaleXLow);
			this.pnlZoneParams.Controls.Add(this.numAngleLow);
			this.pnlZoneParams.Controls.Add(this.numScaleLow);
			this.pnlZoneParams.Controls.Add(this.btnAngleLow);
			this.pnlZoneParams.Controls.Add(this.numAngleHigh);
			this.pnlZoneParams.Controls.Add(this.btnAngleHigh);
			this.pnlZoneParams.Controls.Add(this.numAngleOverlap);
			this.pnlZoneParams.Controls.Add(this.btnAngleOverlap);
			this.pnlZoneParams.Location = new System.Drawing.Point(-1, 114);
			this.pnlZoneParams.Name = "pnlZoneParams";
			this.pnlZoneParams.Size = new System.Drawing.Size(483, 130);
			this.pnlZoneParams.TabIndex = 3;
			// 
			// numScaleYOverlap
			// 
			this.mElectricProvider.SetElectric(this.numScaleYOverlap, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleYOverlap, -1);
			this.numScaleYOverlap.Increment = 0.1D;
			this.numScaleYOverlap.Location = new System.Drawing.Point(387, 99);
			this.numScaleYOverlap.Minimum = 1D;
			this.numScaleYOverlap.Name = "numScaleYOverlap";
			this.mPropertyProvider.SetPath(this.numScaleYOverlap, "RunParams.ZoneScaleY.Overlap");
			this.numScaleYOverlap.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleYOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleYOverlap.TabIndex = 0;
			this.numScaleYOverlap.Value = 1D;
			// 
			// btnScale
			// 
			this.mElectricProvider.SetElectric(this.btnScale, true);
			this.mElectricProvider.SetElectricIconPadding(this.btnScale, -2);
			this.btnScale.ImageIndex = 11;
			this.btnScale.ImageList = this.imlButtons;
			this.btnScale.Location = new System.Drawing.Point(156, 50);
			this.btnScale.Margin = new System.Windows.Forms.Padding(2);
			this.btnScale.Name = "btnScale";
			this.btnScale.Size = new System.Drawing.Size(18, 19);
			this.btnScale.TabIndex = 0;
			this.btnScale.UseCompatibleTextRendering = true;
			this.btnScale.UseVisualStyleBackColor = false;
			// 
			// numScaleXOverlap
			// 
			this.mElectricProvider.SetElectric(this.numScaleXOverlap, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleXOverlap, -1);
			this.numScaleXOverlap.Increment = 0.1D;
			this.numScaleXOverlap.Location = new System.Drawing.Point(387, 75);
			this.numScaleXOverlap.Minimum = 1D;
			this.numScaleXOverlap.Name = "numScaleXOverlap";
			this.mPropertyProvider.SetPath(this.numScaleXOverlap, "RunParams.ZoneScaleX.Overlap");
			this.numScaleXOverlap.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleXOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleXOverlap.TabIndex = 0;
			this.numScaleXOverlap.Value = 1D;
			// 
			// numScaleOverlap
			// 
			this.mElectricProvider.SetElectric(this.numScaleOverlap, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleOverlap, -1);
			this.numScaleOverlap.Increment = 0.1D;
			this.numScaleOverlap.Location = new System.Drawing.Point(387, 49);
			this.numScaleOverlap.Minimum = 1D;
			this.numScaleOverlap.Name = "numScaleOverlap";
			this.mPropertyProvider.SetPath(this.numScaleOverlap, "RunParams.ZoneScale.Overlap");
			this.numScaleOverlap.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleOverlap.TabIndex = 0;
			this.numScaleOverlap.Value = 1D;
			// 
			// btnScaleY
			// 
			this.mElectricProvider.SetElectric(this.btnScaleY, true);
			this.mElectricProvider.SetElectricIconPadding(this.btnScaleY, -2);
			this.btnScaleY.ImageIndex = 11;
			this.btnScaleY.ImageList = this.imlButtons;
			this.btnScaleY.Location = new System.Drawing.Point(156, 100);
			this.btnScaleY.Margin = new System.Windows.Forms.Padding(2);
			this.btnScaleY.Name = "btnScaleY";
			this.btnScaleY.Size = new System.Drawing.Size(18, 19);
			this.btnScaleY.TabIndex = 0;
			this.btnScaleY.UseCompatibleTextRendering = true;
			this.btnScaleY.UseVisualStyleBackColor = false;
			// 
			// numScaleYHigh
			// 
			this.mElectricProvider.SetElectric(this.numScaleYHigh, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleYHigh, -1);
			this.numScaleYHigh.Increment = 0.1D;
			this.numScaleYHigh.Location = new System.Drawing.Point(285, 99);
			this.numScaleYHigh.Maximum = 10000D;
			this.numScaleYHigh.Minimum = 0D;
			this.numScaleYHigh.MinimumInclusive = false;
			this.numScaleYHigh.Name = "numScaleYHigh";
			this.mPropertyProvider.SetPath(this.numScaleYHigh, "RunParams.ZoneScaleY.High");
			this.numScaleYHigh.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleYHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleYHigh.TabIndex = 0;
			this.numScaleYHigh.Value = 4.9406564584124654E-324D;
			// 
			// btnScaleX
			// 
			this.mElectricProvider.SetElectric(this.btnScaleX, true);
			this.mElectricProvider.SetElectricIconPadding(this.btnScaleX, -2);
			this.btnScaleX.ImageIndex = 11;
			this.btnScaleX.ImageList = this.imlButtons;
			this.btnScaleX.Location = new System.Drawing.Point(156, 76);
			this.btnScaleX.Margin = new System.Windows.Forms.Padding(2);
			this.btnScaleX.Name = "btnScaleX";
			this.btnScaleX.Size = new System.Drawing.Size(18, 19);
			this.btnScaleX.TabIndex = 0;
			this.btnScaleX.UseCompatibleTextRendering = true;
			this.btnScaleX.UseVisualStyleBackColor = false;
			// 
			// numScaleXHigh
			// 
			this.mElectricProvider.SetElectric(this.numScaleXHigh, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleXHigh, -1);
			this.numScaleXHigh.Increment = 0.1D;
			this.numScaleXHigh.Location = new System.Drawing.Point(285, 75);
			this.numScaleXHigh.Maximum = 10000D;
			this.numScaleXHigh.Minimum = 0D;
			this.numScaleXHigh.MinimumInclusive = false;
			this.numScaleXHigh.Name = "numScaleXHigh";
			this.mPropertyProvider.SetPath(this.numScaleXHigh, "RunParams.ZoneScaleX.High");
			this.numScaleXHigh.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleXHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleXHigh.TabIndex = 0;
			this.numScaleXHigh.Value = 4.9406564584124654E-324D;
			// 
			// btnAngle
			// 
			this.mElectricProvider.SetElectric(this.btnAngle, true);
			this.mElectricProvider.SetElectricIconPadding(this.btnAngle, -2);
			this.btnAngle.ImageIndex = 11;
			this.btnAngle.ImageList = this.imlButtons;
			this.btnAngle.Location = new System.Drawing.Point(156, 24);
			this.btnAngle.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngle.Name = "btnAngle";
			this.btnAngle.Size = new System.Drawing.Size(18, 19);
			this.btnAngle.TabIndex = 0;
			this.btnAngle.UseCompatibleTextRendering = true;
			this.btnAngle.UseVisualStyleBackColor = false;
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.lblDOFLow);
			this.panel4.Controls.Add(this.lblDOFHigh);
			this.panel4.Controls.Add(this.lblDOFOverlap);
			this.panel4.Location = new System.Drawing.Point(164, -1);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(319, 17);
			this.panel4.TabIndex = 3;
			// 
			// lblDOFLow
			// 
			this.lblDOFLow.Location = new System.Drawing.Point(13, 0);
			this.lblDOFLow.Name = "lblDOFLow";
			this.lblDOFLow.Size = new System.Drawing.Size(85, 15);
			this.lblDOFLow.TabIndex = 0;
			this.lblDOFLow.Text = "~Low";
			this.lblDOFLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblDOFHigh
			// 
			this.lblDOFHigh.Location = new System.Drawing.Point(113, 0);
			this.lblDOFHigh.Name = "lblDOFHigh";
			this.lblDOFHigh.Size = new System.Drawing.Size(88, 14);
			this.lblDOFHigh.TabIndex = 0;
			this.lblDOFHigh.Text = "~High";
			this.lblDOFHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblDOFOverlap
			// 
			this.lblDOFOverlap.Location = new System.Drawing.Point(216, 0);
			this.lblDOFOverlap.Name = "lblDOFOverlap";
			this.lblDOFOverlap.Size = new System.Drawing.Size(98, 14);
			this.lblDOFOverlap.TabIndex = 0;
			this.lblDOFOverlap.Text = "~Overlap";
			this.lblDOFOverlap.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// numScaleHigh
			// 
			this.mElectricProvider.SetElectric(this.numScaleHigh, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleHigh, -1);
			this.numScaleHigh.Increment = 0.1D;
			this.numScaleHigh.Location = new System.Drawing.Point(285, 49);
			this.numScaleHigh.Maximum = 10000D;
			this.numScaleHigh.Minimum = 0D;
			this.numScaleHigh.MinimumInclusive = false;
			this.numScaleHigh.Name = "numScaleHigh";
			this.mPropertyProvider.SetPath(this.numScaleHigh, "RunParams.ZoneScale.High");
			this.numScaleHigh.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleHigh.TabIndex = 0;
			this.numScaleHigh.Value = 4.9406564584124654E-324D;
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.lblDOFNominal);
			this.panel3.Controls.Add(this.numScaleYNominal);
			this.panel3.Controls.Add(this.numAngleNominal);
			this.panel3.Controls.Add(this.numScaleXNominal);
			this.panel3.Controls.Add(this.btnAngleNominal);
			this.panel3.Controls.Add(this.numScaleNominal);
			this.panel3.Location = new System.Drawing.Point(46, -1);
			this.panel3.Margin = new System.Windows.Forms.Padding(0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(119, 130);
			this.panel3.TabIndex = 2;
			// 
			// lblDOFNominal
			// 
			this.lblDOFNominal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDOFNominal.Location = new System.Drawing.Point(-1, -1);
			this.lblDOFNominal.Name = "lblDOFNominal";
			this.lblDOFNominal.Size = new System.Drawing.Size(119, 17);
			this.lblDOFNominal.TabIndex = 0;
			this.lblDOFNominal.Text = "~Nominal";
			this.lblDOFNominal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// numScaleYNominal
			// 
			this.mElectricProvider.SetElectric(this.numScaleYNominal, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleYNominal, -1);
			this.numScaleYNominal.Increment = 0.1D;
			this.numScaleYNominal.Location = new System.Drawing.Point(9, 100);
			this.numScaleYNominal.Maximum = 10000D;
			this.numScaleYNominal.Minimum = 0D;
			this.numScaleYNominal.MinimumInclusive = false;
			this.numScaleYNominal.Name = "numScaleYNominal";
			this.mPropertyProvider.SetPath(this.numScaleYNominal, "RunParams.ZoneScaleY.Nominal");
			this.numScaleYNominal.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleYNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleYNominal.TabIndex = 0;
			this.numScaleYNominal.Value = 4.9406564584124654E-324D;
			// 
			// numAngleNominal
			// 
			this.mElectricProvider.SetElectric(this.numAngleNominal, true);
			this.mElectricProvider.SetElectricIconPadding(this.numAngleNominal, -1);
			this.numAngleNominal.Location = new System.Drawing.Point(9, 23);
			this.numAngleNominal.Maximum = 100000D;
			this.numAngleNominal.Minimum = -100000D;
			this.numAngleNominal.Name = "numAngleNominal";
			this.mPropertyProvider.SetPath(this.numAngleNominal, "RunParams.ZoneAngle.Nominal");
			this.numAngleNominal.Size = new System.Drawing.Size(65, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numAngleNominal.TabIndex = 0;
			// 
			// numScaleXNominal
			// 
			this.mElectricProvider.SetElectric(this.numScaleXNominal, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleXNominal, -1);
			this.numScaleXNominal.Increment = 0.1D;
			this.numScaleXNominal.Location = new System.Drawing.Point(9, 75);
			this.numScaleXNominal.Maximum = 10000D;
			this.numScaleXNominal.Minimum = 0D;
			this.numScaleXNominal.MinimumInclusive = false;
			this.numScaleXNominal.Name = "numScaleXNominal";
			this.mPropertyProvider.SetPath(this.numScaleXNominal, "RunParams.ZoneScaleX.Nominal");
			this.numScaleXNominal.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleXNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleXNominal.TabIndex = 0;
			this.numScaleXNominal.Value = 4.9406564584124654E-324D;
			// 
			// btnAngleNominal
			// 
			this.btnAngleNominal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleNominal.Location = new System.Drawing.Point(74, 23);
			this.btnAngleNominal.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngleNominal.Name = "btnAngleNominal";
			this.btnAngleNominal.Size = new System.Drawing.Size(28, 20);
			this.btnAngleNominal.TabIndex = 0;
			this.btnAngleNominal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleNominal.UseCompatibleTextRendering = true;
			this.btnAngleNominal.UseVisualStyleBackColor = false;
			// 
			// numScaleNominal
			// 
			this.mElectricProvider.SetElectric(this.numScaleNominal, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleNominal, -1);
			this.numScaleNominal.Increment = 0.1D;
			this.numScaleNominal.Location = new System.Drawing.Point(9, 49);
			this.numScaleNominal.Maximum = 10000D;
			this.numScaleNominal.Minimum = 0D;
			this.numScaleNominal.MinimumInclusive = false;
			this.numScaleNominal.Name = "numScaleNominal";
			this.mPropertyProvider.SetPath(this.numScaleNominal, "RunParams.ZoneScale.Nominal");
			this.numScaleNominal.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleNominal, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleNominal.TabIndex = 0;
			this.numScaleNominal.Value = 4.9406564584124654E-324D;
			// 
			// numScaleYLow
			// 
			this.mElectricProvider.SetElectric(this.numScaleYLow, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleYLow, -1);
			this.numScaleYLow.Increment = 0.1D;
			this.numScaleYLow.Location = new System.Drawing.Point(183, 99);
			this.numScaleYLow.Maximum = 10000D;
			this.numScaleYLow.Minimum = 0D;
			this.numScaleYLow.MinimumInclusive = false;
			this.numScaleYLow.Name = "numScaleYLow";
			this.mPropertyProvider.SetPath(this.numScaleYLow, "RunParams.ZoneScaleY.Low");
			this.numScaleYLow.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleYLow, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleYLow.TabIndex = 0;
			this.numScaleYLow.Value = 4.9406564584124654E-324D;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.lblScale);
			this.panel2.Controls.Add(this.lblScaleX);
			this.panel2.Controls.Add(this.lblDOFZone);
			this.panel2.Controls.Add(this.lblScaleY);
			this.panel2.Controls.Add(this.lblAngle);
			this.panel2.Location = new System.Drawing.Point(-1, -1);
			this.panel2.Margin = new System.Windows.Forms.Padding(0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(50, 130);
			this.panel2.TabIndex = 1;
			// 
			// lblScale
			// 
			this.lblScale.AutoSize = true;
			this.lblScale.Location = new System.Drawing.Point(-1, 51);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(41, 13);
			this.lblScale.TabIndex = 0;
			this.lblScale.Text = "~Scale";
			// 
			// lblScaleX
			// 
			this.lblScaleX.AutoSize = true;
			this.lblScaleX.Location = new System.Drawing.Point(-1, 77);
			this.lblScaleX.Name = "lblScaleX";
			this.lblScaleX.Size = new System.Drawing.Size(48, 13);
			this.lblScaleX.TabIndex = 0;
			this.lblScaleX.Text = "~ScaleX";
			// 
			// lblDOFZone
			// 
			this.lblDOFZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDOFZone.Location = new System.Drawing.Point(-1, -1);
			this.lblDOFZone.Name = "lblDOFZone";
			this.lblDOFZone.Size = new System.Drawing.Size(48, 17);
			this.lblDOFZone.TabIndex = 0;
			this.lblDOFZone.Text = "~Zone";
			// 
			// lblScaleY
			// 
			this.lblScaleY.AutoSize = true;
			this.lblScaleY.Location = new System.Drawing.Point(-3, 101);
			this.lblScaleY.Name = "lblScaleY";
			this.lblScaleY.Size = new System.Drawing.Size(48, 13);
			this.lblScaleY.TabIndex = 0;
			this.lblScaleY.Text = "~ScaleY";
			// 
			// lblAngle
			// 
			this.lblAngle.AutoSize = true;
			this.lblAngle.Location = new System.Drawing.Point(-1, 26);
			this.lblAngle.Name = "lblAngle";
			this.lblAngle.Size = new System.Drawing.Size(41, 13);
			this.lblAngle.TabIndex = 0;
			this.lblAngle.Text = "~Angle";
			// 
			// numScaleXLow
			// 
			this.mElectricProvider.SetElectric(this.numScaleXLow, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleXLow, -1);
			this.numScaleXLow.Increment = 0.1D;
			this.numScaleXLow.Location = new System.Drawing.Point(183, 75);
			this.numScaleXLow.Maximum = 10000D;
			this.numScaleXLow.Minimum = 0D;
			this.numScaleXLow.MinimumInclusive = false;
			this.numScaleXLow.Name = "numScaleXLow";
			this.mPropertyProvider.SetPath(this.numScaleXLow, "RunParams.ZoneScaleX.Low");
			this.numScaleXLow.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleXLow, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleXLow.TabIndex = 0;
			this.numScaleXLow.Value = 4.9406564584124654E-324D;
			// 
			// numAngleLow
			// 
			this.mElectricProvider.SetElectric(this.numAngleLow, true);
			this.mElectricProvider.SetElectricIconPadding(this.numAngleLow, -1);
			this.numAngleLow.Location = new System.Drawing.Point(183, 23);
			this.numAngleLow.Maximum = 100000D;
			this.numAngleLow.Minimum = -100000D;
			this.numAngleLow.Name = "numAngleLow";
			this.mPropertyProvider.SetPath(this.numAngleLow, "RunParams.ZoneAngle.Low");
			this.numAngleLow.Size = new System.Drawing.Size(65, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleLow, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numAngleLow.TabIndex = 0;
			// 
			// numScaleLow
			// 
			this.mElectricProvider.SetElectric(this.numScaleLow, true);
			this.mElectricProvider.SetElectricIconPadding(this.numScaleLow, -1);
			this.numScaleLow.Increment = 0.1D;
			this.numScaleLow.Location = new System.Drawing.Point(183, 49);
			this.numScaleLow.Maximum = 10000D;
			this.numScaleLow.Minimum = 0D;
			this.numScaleLow.MinimumInclusive = false;
			this.numScaleLow.Name = "numScaleLow";
			this.mPropertyProvider.SetPath(this.numScaleLow, "RunParams.ZoneScale.Low");
			this.numScaleLow.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numScaleLow, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numScaleLow.TabIndex = 0;
			this.numScaleLow.Value = 4.9406564584124654E-324D;
			// 
			// btnAngleLow
			// 
			this.btnAngleLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleLow.Location = new System.Drawing.Point(248, 23);
			this.btnAngleLow.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngleLow.Name = "btnAngleLow";
			this.btnAngleLow.Size = new System.Drawing.Size(28, 20);
			this.btnAngleLow.TabIndex = 0;
			this.btnAngleLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleLow.UseCompatibleTextRendering = true;
			this.btnAngleLow.UseVisualStyleBackColor = false;
			// 
			// numAngleHigh
			// 
			this.mElectricProvider.SetElectric(this.numAngleHigh, true);
			this.mElectricProvider.SetElectricIconPadding(this.numAngleHigh, -1);
			this.numAngleHigh.Location = new System.Drawing.Point(285, 23);
			this.numAngleHigh.Maximum = 100000D;
			this.numAngleHigh.Minimum = -100000D;
			this.numAngleHigh.Name = "numAngleHigh";
			this.mPropertyProvider.SetPath(this.numAngleHigh, "RunParams.ZoneAngle.High");
			this.numAngleHigh.Size = new System.Drawing.Size(65, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numAngleHigh.TabIndex = 0;
			// 
			// btnAngleHigh
			// 
			this.btnAngleHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleHigh.Location = new System.Drawing.Point(350, 23);
			this.btnAngleHigh.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngleHigh.Name = "btnAngleHigh";
			this.btnAngleHigh.Size = new System.Drawing.Size(28, 20);
			this.btnAngleHigh.TabIndex = 0;
			this.btnAngleHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleHigh.UseCompatibleTextRendering = true;
			this.btnAngleHigh.UseVisualStyleBackColor = false;
			// 
			// numAngleOverlap
			// 
			this.mElectricProvider.SetElectric(this.numAngleOverlap, true);
			this.mElectricProvider.SetElectricIconPadding(this.numAngleOverlap, -1);
			this.numAngleOverlap.Location = new System.Drawing.Point(387, 23);
			this.numAngleOverlap.Maximum = 100000D;
			this.numAngleOverlap.Minimum = 0D;
			this.numAngleOverlap.Name = "numAngleOverlap";
			this.mPropertyProvider.SetPath(this.numAngleOverlap, "RunParams.ZoneAngle.Overlap");
			this.numAngleOverlap.Size = new System.Drawing.Size(65, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleOverlap, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numAngleOverlap.TabIndex = 0;
			// 
			// btnAngleOverlap
			// 
			this.btnAngleOverlap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleOverlap.Location = new System.Drawing.Point(452, 23);
			this.btnAngleOverlap.Margin = new System.Windows.Forms.Padding(2);
			this.btnAngleOverlap.Name = "btnAngleOverlap";
			this.btnAngleOverlap.Size = new System.Drawing.Size(28, 20);
			this.btnAngleOverlap.TabIndex = 0;
			this.btnAngleOverlap.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleOverlap.UseCompatibleTextRendering = true;
			this.btnAngleOverlap.UseVisualStyleBackColor = false;
			// 
			// lblLeftNumberToFind
			// 
			this.lblLeftNumberToFind.AutoSize = true;
			this.lblLeftNumberToFind.Location = new System.Drawing.Point(257, 22);
			this.lblLeftNumberToFind.Name = "lblLeftNumberToFind";
			this.lblLeftNumberToFind.Size = new System.Drawing.Size(100, 13);
			this.lblLeftNumberToFind.TabIndex = 0;
			this.lblLeftNumberToFind.Text = "~Approx no. to find:";
			// 
			// numNumberToFind
			// 
			this.mElectricProvider.SetElectric(this.numNumberToFind, true);
			this.numNumberToFind.Location = new System.Drawing.Point(392, 23);
			this.numNumberToFind.Maximum = 1E+06D;
			this.numNumberToFind.Minimum = 1D;
			this.numNumberToFind.Name = "numNumberToFind";
			this.mPropertyProvider.SetPath(this.numNumberToFind, "RunParams.ApproximateNumberToFind");
			this.numNumberToFind.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numNumberToFind, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numNumberToFind.TabIndex = 0;
			this.numNumberToFind.Value = 1D;
			// 
			// chkeScoreUsingClutter
			// 
			this.chkeScoreUsingClutter.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkeScoreUsingClutter, true);
			this.chkeScoreUsingClutter.Location = new System.Drawing.Point(9, 79);
			this.chkeScoreUsingClutter.Name = "chkeScoreUsingClutter";
			this.mPropertyProvider.SetPath(this.chkeScoreUsingClutter, "RunParams.ScoreUsingClutter");
			this.chkeScoreUsingClutter.Size = new System.Drawing.Size(121, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkeScoreUsingClutter, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkeScoreUsingClutter.TabIndex = 0;
			this.chkeScoreUsingClutter.Text = "~Score using clutter";
			this.chkeScoreUsingClutter.UseVisualStyleBackColor = true;
			// 
			// lblLeftAcceptThreshold
			// 
			this.lblLeftAcceptThreshold.AutoSize = true;
			this.lblLeftAcceptThreshold.Location = new System.Drawing.Point(256, 57);
			this.lblLeftAcceptThreshold.Name = "lblLeftAcceptThreshold";
			this.lblLeftAcceptThreshold.Size = new System.Drawing.Size(97, 13);
			this.lblLeftAcceptThreshold.TabIndex = 0;
			this.lblLeftAcceptThreshold.Text = "~Accept threshold:";
			// 
			// numAcceptThreshold
			// 
			this.mElectricProvider.SetElectric(this.numAcceptThreshold, true);
			this.numAcceptThreshold.Increment = 0.01D;
			this.numAcceptThreshold.Location = new System.Drawing.Point(392, 57);
			this.numAcceptThreshold.Maximum = 1D;
			this.numAcceptThreshold.Minimum = 0D;
			this.numAcceptThreshold.Name = "numAcceptThreshold";
			this.mPropertyProvider.SetPath(this.numAcceptThreshold, "RunParams.AcceptThreshold");
			this.numAcceptThreshold.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAcceptThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numAcceptThreshold.TabIndex = 0;
			// 
			// lblRightTimeout
			// 
			this.lblRightTimeout.AutoSize = true;
			this.lblRightTimeout.Location = new System.Drawing.Point(453, 88);
			this.lblRightTimeout.Name = "lblRightTimeout";
			this.lblRightTimeout.Size = new System.Drawing.Size(27, 13);
			this.lblRightTimeout.TabIndex = 0;
			this.lblRightTimeout.Text = "~ms";
			// 
			// numTimeout
			// 
			this.numTimeout.Location = new System.Drawing.Point(392, 88);
			this.numTimeout.Minimum = 0D;
			this.numTimeout.Name = "numTimeout";
			this.mPropertyProvider.SetPath(this.numTimeout, "RunParams.Timeout");
			this.numTimeout.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numTimeout.TabIndex = 0;
			// 
			// chkTimeoutEnabled
			// 
			this.chkTimeoutEnabled.AutoSize = true;
			this.chkTimeoutEnabled.Location = new System.Drawing.Point(260, 88);
			this.chkTimeoutEnabled.Name = "chkTimeoutEnabled";
			this.mPropertyProvider.SetPath(this.chkTimeoutEnabled, "RunParams.TimeoutEnabled");
			this.chkTimeoutEnabled.Size = new System.Drawing.Size(74, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkTimeoutEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkTimeoutEnabled.TabIndex = 0;
			this.chkTimeoutEnabled.Text = "~Timeout:";
			this.chkTimeoutEnabled.UseVisualStyleBackColor = true;
			// 
			// lblTopRunAlg
			// 
			this.lblTopRunAlg.Location = new System.Drawing.Point(6, 3);
			this.lblTopRunAlg.Name = "lblTopRunAlg";
			this.lblTopRunAlg.Size = new System.Drawing.Size(111, 18);
			this.lblTopRunAlg.TabIndex = 0;
			this.lblTopRunAlg.Text = "~Algorithm:";
			// 
			// cboRunAlg
			// 
			this.cboRunAlg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboRunAlg, true);
			this.cboRunAlg.FormattingEnabled = true;
			this.cboRunAlg.Location = new System.Drawing.Point(8, 22);
			this.cboRunAlg.Name = "cboRunAlg";
			this.mPropertyProvider.SetPath(this.cboRunAlg, "RunParams.RunAlgorithm");
			this.cboRunAlg.Size = new System.Drawing.Size(121, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboRunAlg, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.cboRunAlg.TabIndex = 0;
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(6, 22);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(136, 21);
			this.comboBox1.TabIndex = 0;
			// 
			// cogNumericUpDown1
			// 
			this.cogNumericUpDown1.Location = new System.Drawing.Point(154, 46);
			this.cogNumericUpDown1.Minimum = 2D;
			this.cogNumericUpDown1.Name = "cogNumericUpDown1";
			this.cogNumericUpDown1.Size = new System.Drawing.Size(59, 20);
			this.cogNumericUpDown1.TabIndex = 0;
			this.cogNumericUpDown1.Value = 2D;
			// 
			// cogNumericUpDown2
			// 
			this.cogNumericUpDown2.Location = new System.Drawing.Point(154, 70);
			this.cogNumericUpDown2.Minimum = 2D;
			this.cogNumericUpDown2.Name = "cogNumericUpDown2";
			this.cogNumericUpDown2.Size = new System.Drawing.Size(59, 20);
			this.cogNumericUpDown2.TabIndex = 0;
			this.cogNumericUpDown2.Value = 2D;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(9, 96);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(98, 17);
			this.checkBox1.TabIndex = 17;
			this.checkBox1.Text = "~Partial Match:";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// cogNumericUpDown3
			// 
			this.cogNumericUpDown3.Increment = 0.1D;
			this.cogNumericUpDown3.Location = new System.Drawing.Point(157, 94);
			this.cogNumericUpDown3.Maximum = 1D;
			this.cogNumericUpDown3.Minimum = 0D;
			this.cogNumericUpDown3.Name = "cogNumericUpDown3";
			this.cogNumericUpDown3.Size = new System.Drawing.Size(83, 20);
			this.cogNumericUpDown3.TabIndex = 16;
			// 
			// cogNumericUpDown4
			// 
			this.cogNumericUpDown4.Location = new System.Drawing.Point(157, 70);
			this.cogNumericUpDown4.Minimum = 0D;
			this.cogNumericUpDown4.Name = "cogNumericUpDown4";
			this.cogNumericUpDown4.Size = new System.Drawing.Size(83, 20);
			this.cogNumericUpDown4.TabIndex = 0;
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.Location = new System.Drawing.Point(8, 22);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(133, 21);
			this.comboBox2.TabIndex = 0;
			// 
			// cogNumericUpDown5
			// 
			this.cogNumericUpDown5.Increment = 0.1D;
			this.cogNumericUpDown5.Location = new System.Drawing.Point(157, 46);
			this.cogNumericUpDown5.Maximum = 1D;
			this.cogNumericUpDown5.Minimum = 0D;
			this.cogNumericUpDown5.Name = "cogNumericUpDown5";
			this.cogNumericUpDown5.Size = new System.Drawing.Size(83, 20);
			this.cogNumericUpDown5.TabIndex = 0;
			// 
			// tpgSearchRegion
			// 
			this.tpgSearchRegion.Controls.Add(this.ctrlToolRegionSearch);
			this.tpgSearchRegion.Controls.Add(this.lblTopSearchRegionMode);
			this.tpgSearchRegion.Controls.Add(this.cboSearchRegionMode);
			this.tpgSearchRegion.Controls.Add(this.grpOutsideRegion);
			this.tpgSearchRegion.Location = new System.Drawing.Point(4, 22);
			this.tpgSearchRegion.Name = "tpgSearchRegion";
			this.tpgSearchRegion.Size = new System.Drawing.Size(481, 325);
			this.tpgSearchRegion.TabIndex = 1;
			this.tpgSearchRegion.Text = "Search Region";
			// 
			// ctrlToolRegionSearch
			// 
			this.ctrlToolRegionSearch.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)((((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RotatedRectangle) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Annulus) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Ellipse) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polygon) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.GeneralPath) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Mask) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Dynamic)));
			this.ctrlToolRegionSearch.Location = new System.Drawing.Point(8, 56);
			this.ctrlToolRegionSearch.Name = "ctrlToolRegionSearch";
			this.ctrlToolRegionSearch.Path = "SearchRegion";
			this.ctrlToolRegionSearch.Size = new System.Drawing.Size(246, 279);
			this.ctrlToolRegionSearch.TabIndex = 2;
			// 
			// lblTopSearchRegionMode
			// 
			this.lblTopSearchRegionMode.Location = new System.Drawing.Point(14, 14);
			this.lblTopSearchRegionMode.Name = "lblTopSearchRegionMode";
			this.lblTopSearchRegionMode.Size = new System.Drawing.Size(233, 14);
			this.lblTopSearchRegionMode.TabIndex = 0;
			this.lblTopSearchRegionMode.Text = "~Region Mode:";
			// 
			// cboSearchRegionMode
			// 
			this.cboSearchRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboSearchRegionMode, true);
			this.cboSearchRegionMode.FormattingEnabled = true;
			this.cboSearchRegionMode.Location = new System.Drawing.Point(16, 30);
			this.cboSearchRegionMode.Name = "cboSearchRegionMode";
			this.mPropertyProvider.SetPath(this.cboSearchRegionMode, "RunParams.SearchRegionMode");
			this.cboSearchRegionMode.Size = new System.Drawing.Size(233, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboSearchRegionMode, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.cboSearchRegionMode.TabIndex = 0;
			// 
			// grpOutsideRegion
			// 
			this.grpOutsideRegion.Controls.Add(this.lblLeftOutsideRegionThreshold);
			this.grpOutsideRegion.Controls.Add(this.numOutsideRegionThreshold);
			this.grpOutsideRegion.Location = new System.Drawing.Point(261, 14);
			this.grpOutsideRegion.Name = "grpOutsideRegion";
			this.grpOutsideRegion.Size = new System.Drawing.Size(214, 56);
			this.grpOutsideRegion.TabIndex = 1;
			this.grpOutsideRegion.TabStop = false;
			this.grpOutsideRegion.Text = "~Outside Region Scoring Parameters";
			// 
			// lblLeftOutsideRegionThreshold
			// 
			this.lblLeftOutsideRegionThreshold.AutoSize = true;
			this.lblLeftOutsideRegionThreshold.Location = new System.Drawing.Point(9, 24);
			this.lblLeftOutsideRegionThreshold.Name = "lblLeftOutsideRegionThreshold";
			this.lblLeftOutsideRegionThreshold.Size = new System.Drawing.Size(105, 13);
			this.lblLeftOutsideRegionThreshold.TabIndex = 0;
			this.lblLeftOutsideRegionThreshold.Text = "~Features Threshold";
			// 
			// numOutsideRegionThreshold
			// 
			this.mElectricProvider.SetElectric(this.numOutsideRegionThreshold, true);
			this.numOutsideRegionThreshold.Increment = 0.1D;
			this.numOutsideRegionThreshold.Location = new System.Drawing.Point(136, 24);
			this.numOutsideRegionThreshold.Maximum = 0.999D;
			this.numOutsideRegionThreshold.Minimum = 0D;
			this.numOutsideRegionThreshold.Name = "numOutsideRegionThreshold";
			this.mPropertyProvider.SetPath(this.numOutsideRegionThreshold, "RunParams.OutsideRegionThreshold");
			this.numOutsideRegionThreshold.Size = new System.Drawing.Size(70, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numOutsideRegionThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numOutsideRegionThreshold.TabIndex = 0;
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.grpResults);
			this.tpgGraphics.Controls.Add(this.grpTrainFeatures);
			this.tpgGraphics.Controls.Add(this.grpDiagnostics);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "Graphics";
			// 
			// grpResults
			// 
			this.grpResults.Controls.Add(this.chkShowResultShapeModels);
			this.grpResults.Controls.Add(this.chkShowResultOrigins);
			this.grpResults.Controls.Add(this.chkShowCoordinateAxes);
			this.grpResults.Controls.Add(this.chkShowResultRegions);
			this.grpResults.Location = new System.Drawing.Point(16, 127);
			this.grpResults.Name = "grpResults";
			this.grpResults.Size = new System.Drawing.Size(454, 73);
			this.grpResults.TabIndex = 0;
			this.grpResults.TabStop = false;
			this.grpResults.Text = "~ Results";
			// 
			// chkShowResultShapeModels
			// 
			this.chkShowResultShapeModels.AutoSize = true;
			this.chkShowResultShapeModels.Location = new System.Drawing.Point(210, 48);
			this.mPropertyProvider.SetMask(this.chkShowResultShapeModels, ((uint)(256u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowResultShapeModels, true);
			this.chkShowResultShapeModels.Name = "chkShowResultShapeModels";
			this.mPropertyProvider.SetPath(this.chkShowResultShapeModels, "LastRunRecordEnable");
			this.chkShowResultShapeModels.Size = new System.Drawing.Size(164, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowResultShapeModels, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowResultShapeModels.TabIndex = 0;
			this.chkShowResultShapeModels.Text = "~Show Match Shape Models";
			this.chkShowResultShapeModels.UseVisualStyleBackColor = true;
			// 
			// chkShowResultOrigins
			// 
			this.chkShowResultOrigins.AutoSize = true;
			this.chkShowResultOrigins.Location = new System.Drawing.Point(8, 24);
			this.mPropertyProvider.SetMask(this.chkShowResultOrigins, ((uint)(2u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowResultOrigins, true);
			this.chkShowResultOrigins.Name = "chkShowResultOrigins";
			this.mPropertyProvider.SetPath(this.chkShowResultOrigins, "LastRunRecordEnable");
			this.chkShowResultOrigins.Size = new System.Drawing.Size(95, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowResultOrigins, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowResultOrigins.TabIndex = 0;
			this.chkShowResultOrigins.Text = "~Show Origins";
			this.chkShowResultOrigins.UseVisualStyleBackColor = true;
			// 
			// chkShowCoordinateAxes
			// 
			this.chkShowCoordinateAxes.AutoSize = true;
			this.chkShowCoordinateAxes.Location = new System.Drawing.Point(210, 24);
			this.mPropertyProvider.SetMask(this.chkShowCoordinateAxes, ((uint)(128u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowCoordinateAxes, true);
			this.chkShowCoordinateAxes.Name = "chkShowCoordinateAxes";
			this.mPropertyProvider.SetPath(this.chkShowCoordinateAxes, "LastRunRecordEnable");
			this.chkShowCoordinateAxes.Size = new System.Drawing.Size(140, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCoordinateAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowCoordinateAxes.TabIndex = 0;
			this.chkShowCoordinateAxes.Text = "~Show Coordinate Axes";
			this.chkShowCoordinateAxes.UseVisualStyleBackColor = true;
			// 
			// chkShowResultRegions
			// 
			this.chkShowResultRegions.AutoSize = true;
			this.chkShowResultRegions.Location = new System.Drawing.Point(8, 48);
			this.mPropertyProvider.SetMask(this.chkShowResultRegions, ((uint)(64u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowResultRegions, true);
			this.chkShowResultRegions.Name = "chkShowResultRegions";
			this.mPropertyProvider.SetPath(this.chkShowResultRegions, "LastRunRecordEnable");
			this.chkShowResultRegions.Size = new System.Drawing.Size(135, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowResultRegions, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowResultRegions.TabIndex = 0;
			this.chkShowResultRegions.Text = "~Show Match Regions";
			this.chkShowResultRegions.UseVisualStyleBackColor = true;
			// 
			// grpTrainFeatures
			// 
			this.grpTrainFeatures.Controls.Add(this.chkShowTrainShapeModels);
			this.grpTrainFeatures.Controls.Add(this.chkShowCoarseFeatures);
			this.grpTrainFeatures.Controls.Add(this.chkShowFineFeatures);
			this.grpTrainFeatures.Controls.Add(this.chkShowSearchImgMask);
			this.grpTrainFeatures.Controls.Add(this.chkShowTrainImgMask);
			this.grpTrainFeatures.Location = new System.Drawing.Point(16, 14);
			this.grpTrainFeatures.Name = "grpTrainFeatures";
			this.grpTrainFeatures.Size = new System.Drawing.Size(454, 95);
			this.grpTrainFeatures.TabIndex = 1;
			this.grpTrainFeatures.TabStop = false;
			this.grpTrainFeatures.Text = "~Train Features";
			// 
			// chkShowTrainShapeModels
			// 
			this.chkShowTrainShapeModels.AutoSize = true;
			this.chkShowTrainShapeModels.Location = new System.Drawing.Point(8, 65);
			this.mPropertyProvider.SetMask(this.chkShowTrainShapeModels, ((uint)(64u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainShapeModels, true);
			this.chkShowTrainShapeModels.Name = "chkShowTrainShapeModels";
			this.mPropertyProvider.SetPath(this.chkShowTrainShapeModels, "CurrentRecordEnable");
			this.chkShowTrainShapeModels.Size = new System.Drawing.Size(158, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainShapeModels, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowTrainShapeModels.TabIndex = 0;
			this.chkShowTrainShapeModels.Text = "~Show Train Shape Models";
			this.chkShowTrainShapeModels.UseVisualStyleBackColor = true;
			// 
			// chkShowCoarseFeatures
			// 
			this.chkShowCoarseFeatures.AutoSize = true;
			this.chkShowCoarseFeatures.Location = new System.Drawing.Point(8, 19);
			this.mPropertyProvider.SetMask(this.chkShowCoarseFeatures, ((uint)(16u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowCoarseFeatures, true);
			this.chkShowCoarseFeatures.Name = "chkShowCoarseFeatures";
			this.mPropertyProvider.SetPath(this.chkShowCoarseFeatures, "CurrentRecordEnable");
			this.chkShowCoarseFeatures.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCoarseFeatures, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowCoarseFeatures.TabIndex = 0;
			this.chkShowCoarseFeatures.Text = "~Show Coarse";
			this.chkShowCoarseFeatures.UseVisualStyleBackColor = true;
			// 
			// chkShowFineFeatures
			// 
			this.chkShowFineFeatures.AutoSize = true;
			this.chkShowFineFeatures.Location = new System.Drawing.Point(210, 19);
			this.mPropertyProvider.SetMask(this.chkShowFineFeatures, ((uint)(32u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowFineFeatures, true);
			this.chkShowFineFeatures.Name = "chkShowFineFeatures";
			this.mPropertyProvider.SetPath(this.chkShowFineFeatures, "CurrentRecordEnable");
			this.chkShowFineFeatures.Size = new System.Drawing.Size(83, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowFineFeatures, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowFineFeatures.TabIndex = 0;
			this.chkShowFineFeatures.Text = "~Show Fine";
			this.chkShowFineFeatures.UseVisualStyleBackColor = true;
			// 
			// chkShowSearchImgMask
			// 
			this.chkShowSearchImgMask.AutoSize = true;
			this.chkShowSearchImgMask.Location = new System.Drawing.Point(8, 42);
			this.mPropertyProvider.SetMask(this.chkShowSearchImgMask, ((uint)(262144u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowSearchImgMask, true);
			this.chkShowSearchImgMask.Name = "chkShowSearchImgMask";
			this.mPropertyProvider.SetPath(this.chkShowSearchImgMask, "CurrentRecordEnable");
			this.chkShowSearchImgMask.Size = new System.Drawing.Size(158, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSearchImgMask, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowSearchImgMask.TabIndex = 0;
			this.chkShowSearchImgMask.Text = "~Show Search Image Mask";
			this.chkShowSearchImgMask.UseVisualStyleBackColor = true;
			// 
			// chkShowTrainImgMask
			// 
			this.chkShowTrainImgMask.AutoSize = true;
			this.chkShowTrainImgMask.Location = new System.Drawing.Point(210, 42);
			this.mPropertyProvider.SetMask(this.chkShowTrainImgMask, ((uint)(4u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowTrainImgMask, true);
			this.chkShowTrainImgMask.Name = "chkShowTrainImgMask";
			this.mPropertyProvider.SetPath(this.chkShowTrainImgMask, "CurrentRecordEnable");
			this.chkShowTrainImgMask.Size = new System.Drawing.Size(148, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTrainImgMask, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowTrainImgMask.TabIndex = 0;
			this.chkShowTrainImgMask.Text = "~Show Train Image Mask";
			this.chkShowTrainImgMask.UseVisualStyleBackColor = true;
			// 
			// grpDiagnostics
			// 
			this.grpDiagnostics.Controls.Add(this.lblShowInputImg);
			this.grpDiagnostics.Controls.Add(this.chkShowFlexUnwarpedImages);
			this.grpDiagnostics.Controls.Add(this.chkShowFlexDeformationGrid);
			this.grpDiagnostics.Controls.Add(this.radShowInputImage2);
			this.grpDiagnostics.Controls.Add(this.radShowInputImage1);
			this.grpDiagnostics.Controls.Add(this.radShowInputImage);
			this.grpDiagnostics.Controls.Add(this.chkShowMatchFeatures);
			this.grpDiagnostics.Controls.Add(this.chkShowSearchRegion);
			this.grpDiagnostics.Controls.Add(this.chkShowDiagSearchImgMask);
			this.grpDiagnostics.Location = new System.Drawing.Point(16, 226);
			this.grpDiagnostics.Name = "grpDiagnostics";
			this.grpDiagnostics.Size = new System.Drawing.Size(454, 126);
			this.grpDiagnostics.TabIndex = 2;
			this.grpDiagnostics.TabStop = false;
			this.grpDiagnostics.Text = "~ Diagnostics (re-run the tool to see the effect)";
			// 
			// lblShowInputImg
			// 
			this.lblShowInputImg.AutoSize = true;
			this.lblShowInputImg.Location = new System.Drawing.Point(7, 21);
			this.lblShowInputImg.Name = "lblShowInputImg";
			this.lblShowInputImg.Size = new System.Drawing.Size(103, 13);
			this.lblShowInputImg.TabIndex = 0;
			this.lblShowInputImg.Text = "~Show Input Image:";
			// 
			// chkShowFlexUnwarpedImages
			// 
			this.chkShowFlexUnwarpedImages.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowFlexUnwarpedImages, true);
			this.chkShowFlexUnwarpedImages.Location = new System.Drawing.Point(214, 69);
			this.chkShowFlexUnwarpedImages.Name = "chkShowFlexUnwarpedImages";
			this.chkShowFlexUnwarpedImages.Size = new System.Drawing.Size(171, 17);
			this.chkShowFlexUnwarpedImages.TabIndex = 0;
			this.chkShowFlexUnwarpedImages.Text = "~Show Flex Unwarped Images";
			this.chkShowFlexUnwarpedImages.UseVisualStyleBackColor = true;
			// 
			// chkShowFlexDeformationGrid
			// 
			this.chkShowFlexDeformationGrid.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowFlexDeformationGrid, true);
			this.chkShowFlexDeformationGrid.Location = new System.Drawing.Point(214, 45);
			this.chkShowFlexDeformationGrid.Name = "chkShowFlexDeformationGrid";
			this.chkShowFlexDeformationGrid.Size = new System.Drawing.Size(164, 17);
			this.chkShowFlexDeformationGrid.TabIndex = 0;
			this.chkShowFlexDeformationGrid.Text = "~Show Flex Deformation Grid";
			this.chkShowFlexDeformationGrid.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage2
			// 
			this.radShowInputImage2.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, ((uint)(5u)));
			this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
			this.radShowInputImage2.Location = new System.Drawing.Point(387, 21);
			this.radShowInputImage2.Name = "radShowInputImage2";
			this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
			this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.radShowInputImage2.TabIndex = 0;
			this.radShowInputImage2.Text = "~None";
			this.radShowInputImage2.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage1
			// 
			this.radShowInputImage1.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, ((uint)(4u)));
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, ((uint)(1u)));
			this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
			this.radShowInputImage1.Location = new System.Drawing.Point(153, 21);
			this.radShowInputImage1.Name = "radShowInputImage1";
			this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
			this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.radShowInputImage1.TabIndex = 0;
			this.radShowInputImage1.Text = "~Without Copy";
			this.radShowInputImage1.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage
			// 
			this.radShowInputImage.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, ((uint)(1u)));
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, ((uint)(4u)));
			this.mElectricProvider.SetElectric(this.radShowInputImage, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
			this.radShowInputImage.Location = new System.Drawing.Point(280, 21);
			this.radShowInputImage.Name = "radShowInputImage";
			this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
			this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.radShowInputImage.TabIndex = 0;
			this.radShowInputImage.Text = "~With Copy";
			this.radShowInputImage.UseVisualStyleBackColor = true;
			// 
			// chkShowMatchFeatures
			// 
			this.chkShowMatchFeatures.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowMatchFeatures, true);
			this.chkShowMatchFeatures.Location = new System.Drawing.Point(12, 44);
			this.chkShowMatchFeatures.Name = "chkShowMatchFeatures";
			this.chkShowMatchFeatures.Size = new System.Drawing.Size(137, 17);
			this.chkShowMatchFeatures.TabIndex = 0;
			this.chkShowMatchFeatures.Text = "~Show Match Features";
			this.chkShowMatchFeatures.UseVisualStyleBackColor = true;
			// 
			// chkShowSearchRegion
			// 
			this.chkShowSearchRegion.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowSearchRegion, true);
			this.chkShowSearchRegion.Location = new System.Drawing.Point(12, 68);
			this.mPropertyProvider.SetMask(this.chkShowSearchRegion, ((uint)(2097152u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowSearchRegion, true);
			this.chkShowSearchRegion.Name = "chkShowSearchRegion";
			this.mPropertyProvider.SetPath(this.chkShowSearchRegion, "LastRunRecordDiagEnable");
			this.chkShowSearchRegion.Size = new System.Drawing.Size(134, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSearchRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowSearchRegion.TabIndex = 0;
			this.chkShowSearchRegion.Text = "~Show Search Region";
			this.chkShowSearchRegion.UseVisualStyleBackColor = true;
			// 
			// chkShowDiagSearchImgMask
			// 
			this.chkShowDiagSearchImgMask.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowDiagSearchImgMask, true);
			this.chkShowDiagSearchImgMask.Location = new System.Drawing.Point(12, 92);
			this.mPropertyProvider.SetMask(this.chkShowDiagSearchImgMask, ((uint)(4194304u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagSearchImgMask, true);
			this.chkShowDiagSearchImgMask.Name = "chkShowDiagSearchImgMask";
			this.mPropertyProvider.SetPath(this.chkShowDiagSearchImgMask, "LastRunRecordDiagEnable");
			this.chkShowDiagSearchImgMask.Size = new System.Drawing.Size(211, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagSearchImgMask, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkShowDiagSearchImgMask.TabIndex = 0;
			this.chkShowDiagSearchImgMask.Text = "~Show Diagnostic Search Image Mask";
			this.chkShowDiagSearchImgMask.UseVisualStyleBackColor = true;
			// 
			// tpgResults
			// 
			this.tpgResults.Controls.Add(this.cogResults);
			this.tpgResults.Location = new System.Drawing.Point(4, 22);
			this.tpgResults.Name = "tpgResults";
			this.tpgResults.Size = new System.Drawing.Size(481, 325);
			this.tpgResults.TabIndex = 1;
			this.tpgResults.Text = "Results";
			// 
			// cogResults
			// 
			this.cogResults.BackColor = System.Drawing.SystemColors.Control;
			this.cogResults.Location = new System.Drawing.Point(10, 12);
			this.cogResults.Name = "cogResults";
			this.cogResults.Size = new System.Drawing.Size(461, 320);
			this.cogResults.TabIndex = 0;
			// 
			// lblTopTrainAlg
			// 
			this.lblTopTrainAlg.Location = new System.Drawing.Point(197, 14);
			this.lblTopTrainAlg.Name = "lblTopTrainAlg";
			this.lblTopTrainAlg.Size = new System.Drawing.Size(254, 13);
			this.lblTopTrainAlg.TabIndex = 0;
			this.lblTopTrainAlg.Text = "~Algorithm:";
			// 
			// cboTrainAlg
			// 
			this.cboTrainAlg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTrainAlg.FormattingEnabled = true;
			this.cboTrainAlg.Location = new System.Drawing.Point(200, 29);
			this.cboTrainAlg.Name = "cboTrainAlg";
			this.mPropertyProvider.SetPath(this.cboTrainAlg, "Pattern.TrainAlgorithm");
			this.cboTrainAlg.Size = new System.Drawing.Size(261, 21);
			this.cboTrainAlg.TabIndex = 0;
			// 
			// btnSavePattern
			// 
			this.btnSavePattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSavePattern.Location = new System.Drawing.Point(104, 198);
			this.btnSavePattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnSavePattern.Name = "btnSavePattern";
			this.btnSavePattern.Size = new System.Drawing.Size(83, 25);
			this.btnSavePattern.TabIndex = 0;
			this.btnSavePattern.Text = "~Save Pattern";
			this.btnSavePattern.UseCompatibleTextRendering = true;
			this.btnSavePattern.UseVisualStyleBackColor = false;
			// 
			// btnLoadPattern
			// 
			this.btnLoadPattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnLoadPattern.Location = new System.Drawing.Point(15, 198);
			this.btnLoadPattern.Margin = new System.Windows.Forms.Padding(2);
			this.btnLoadPattern.Name = "btnLoadPattern";
			this.btnLoadPattern.Size = new System.Drawing.Size(83, 25);
			this.btnLoadPattern.TabIndex = 0;
			this.btnLoadPattern.Text = "~Load Pattern";
			this.btnLoadPattern.UseCompatibleTextRendering = true;
			this.btnLoadPattern.UseVisualStyleBackColor = false;
			// 
			// btnLoadPCP
			// 
			this.btnLoadPCP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnLoadPCP.Location = new System.Drawing.Point(137, 311);
			this.btnLoadPCP.Margin = new System.Windows.Forms.Padding(2);
			this.btnLoadPCP.Name = "btnLoadPCP";
			this.btnLoadPCP.Size = new System.Drawing.Size(133, 25);
			this.btnLoadPCP.TabIndex = 0;
			this.btnLoadPCP.Text = "~Load PCP File";
			this.btnLoadPCP.UseCompatibleTextRendering = true;
			this.btnLoadPCP.UseVisualStyleBackColor = false;
			// 
			// chkIgnorePolarity
			// 
			this.chkIgnorePolarity.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkIgnorePolarity, true);
			this.chkIgnorePolarity.Location = new System.Drawing.Point(200, 92);
			this.chkIgnorePolarity.Name = "chkIgnorePolarity";
			this.mPropertyProvider.SetPath(this.chkIgnorePolarity, "Pattern.IgnorePolarity");
			this.chkIgnorePolarity.Size = new System.Drawing.Size(100, 17);
			this.chkIgnorePolarity.TabIndex = 0;
			this.chkIgnorePolarity.Text = "~Ignore Polarity";
			this.chkIgnorePolarity.UseVisualStyleBackColor = true;
			// 
			// btnClearPCP
			// 
			this.btnClearPCP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClearPCP.Location = new System.Drawing.Point(137, 340);
			this.btnClearPCP.Margin = new System.Windows.Forms.Padding(2);
			this.btnClearPCP.Name = "btnClearPCP";
			this.btnClearPCP.Size = new System.Drawing.Size(133, 25);
			this.btnClearPCP.TabIndex = 0;
			this.btnClearPCP.Text = "~Clear PCP";
			this.btnClearPCP.UseCompatibleTextRendering = true;
			this.btnClearPCP.UseVisualStyleBackColor = false;
			// 
			// btnGrabTrainImage
			// 
			this.btnGrabTrainImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnGrabTrainImage.Location = new System.Drawing.Point(341, 92);
			this.btnGrabTrainImage.Margin = new System.Windows.Forms.Padding(2);
			this.btnGrabTrainImage.Name = "btnGrabTrainImage";
			this.btnGrabTrainImage.Size = new System.Drawing.Size(123, 25);
			this.btnGrabTrainImage.TabIndex = 0;
			this.btnGrabTrainImage.Text = "~Grab Train Image";
			this.btnGrabTrainImage.UseCompatibleTextRendering = true;
			this.btnGrabTrainImage.UseVisualStyleBackColor = false;
			// 
			// grpmeTrainGrainLimits
			// 
			this.grpmeTrainGrainLimits.Controls.Add(this.lblLeftFineLimit);
			this.grpmeTrainGrainLimits.Controls.Add(this.numFineLimit);
			this.grpmeTrainGrainLimits.Controls.Add(this.lblLeftCoarseLimit);
			this.grpmeTrainGrainLimits.Controls.Add(this.numCoarseLimit);
			this.grpmeTrainGrainLimits.Controls.Add(this.chkAutoSelect);
			this.grpmeTrainGrainLimits.Location = new System.Drawing.Point(200, 162);
			this.grpmeTrainGrainLimits.Name = "grpmeTrainGrainLimits";
			this.grpmeTrainGrainLimits.Size = new System.Drawing.Size(265, 65);
			this.grpmeTrainGrainLimits.TabIndex = 1;
			this.grpmeTrainGrainLimits.TabStop = false;
			this.grpmeTrainGrainLimits.Text = "~Feature Grain Limits";
			// 
			// lblLeftFineLimit
			// 
			this.lblLeftFineLimit.AutoSize = true;
			this.lblLeftFineLimit.Location = new System.Drawing.Point(146, 36);
			this.lblLeftFineLimit.Name = "lblLeftFineLimit";
			this.lblLeftFineLimit.Size = new System.Drawing.Size(37, 13);
			this.lblLeftFineLimit.TabIndex = 0;
			this.lblLeftFineLimit.Text = "~Fine:";
			// 
			// numFineLimit
			// 
			this.numFineLimit.BackColor = System.Drawing.SystemColors.Window;
			this.numFineLimit.Increment = 0.1D;
			this.numFineLimit.Location = new System.Drawing.Point(189, 36);
			this.numFineLimit.Maximum = 25.5D;
			this.numFineLimit.Minimum = 1D;
			this.numFineLimit.Name = "numFineLimit";
			this.mPropertyProvider.SetPath(this.numFineLimit, "Pattern.GrainLimitFine");
			this.numFineLimit.Size = new System.Drawing.Size(70, 20);
			this.numFineLimit.TabIndex = 0;
			this.numFineLimit.Value = 1D;
			// 
			// lblLeftCoarseLimit
			// 
			this.lblLeftCoarseLimit.AutoSize = true;
			this.lblLeftCoarseLimit.Location = new System.Drawing.Point(6, 36);
			this.lblLeftCoarseLimit.Name = "lblLeftCoarseLimit";
			this.lblLeftCoarseLimit.Size = new System.Drawing.Size(50, 13);
			this.lblLeftCoarseLimit.TabIndex = 0;
			this.lblLeftCoarseLimit.Text = "~Coarse:";
			// 
			// numCoarseLimit
			// 
			this.numCoarseLimit.BackColor = System.Drawing.SystemColors.Window;
			this.numCoarseLimit.Increment = 0.1D;
			this.numCoarseLimit.Location = new System.Drawing.Point(64, 36);
			this.numCoarseLimit.Maximum = 25.5D;
			this.numCoarseLimit.Minimum = 1D;
			this.numCoarseLimit.Name = "numCoarseLimit";
			this.mPropertyProvider.SetPath(this.numCoarseLimit, "Pattern.GrainLimitCoarse");
			this.numCoarseLimit.Size = new System.Drawing.Size(70, 20);
			this.numCoarseLimit.TabIndex = 0;
			this.numCoarseLimit.Value = 1D;
			// 
			// chkAutoSelect
			// 
			this.chkAutoSelect.AutoSize = true;
			this.chkAutoSelect.Location = new System.Drawing.Point(9, 16);
			this.chkAutoSelect.Name = "chkAutoSelect";
			this.mPropertyProvider.SetPath(this.chkAutoSelect, "Pattern.GrainLimitAutoSelect");
			this.chkAutoSelect.Size = new System.Drawing.Size(88, 17);
			this.chkAutoSelect.TabIndex = 0;
			this.chkAutoSelect.Text = "~Auto Select";
			this.chkAutoSelect.UseVisualStyleBackColor = true;
			// 
			// btnTrain
			// 
			this.btnTrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnTrain.Location = new System.Drawing.Point(200, 130);
			this.btnTrain.Margin = new System.Windows.Forms.Padding(2);
			this.btnTrain.Name = "btnTrain";
			this.btnTrain.Size = new System.Drawing.Size(123, 25);
			this.btnTrain.TabIndex = 0;
			this.btnTrain.Text = "~Train";
			this.btnTrain.UseCompatibleTextRendering = true;
			this.btnTrain.UseVisualStyleBackColor = false;
			// 
			// txtPCPString
			// 
			this.txtPCPString.BackColor = System.Drawing.SystemColors.Window;
			this.txtPCPString.Location = new System.Drawing.Point(81, 286);
			this.txtPCPString.Name = "txtPCPString";
			this.txtPCPString.ReadOnly = true;
			this.txtPCPString.Size = new System.Drawing.Size(384, 20);
			this.txtPCPString.TabIndex = 0;
			// 
			// lblLeftElasticity
			// 
			this.lblLeftElasticity.AutoSize = true;
			this.lblLeftElasticity.Location = new System.Drawing.Point(16, 230);
			this.lblLeftElasticity.Name = "lblLeftElasticity";
			this.lblLeftElasticity.Size = new System.Drawing.Size(58, 13);
			this.lblLeftElasticity.TabIndex = 0;
			this.lblLeftElasticity.Text = "~Elasticity:";
			// 
			// numElasticity
			// 
			this.numElasticity.BackColor = System.Drawing.Color.White;
			this.mElectricProvider.SetElectric(this.numElasticity, true);
			this.numElasticity.Increment = 0.1D;
			this.numElasticity.Location = new System.Drawing.Point(95, 230);
			this.numElasticity.Maximum = 100000D;
			this.numElasticity.Minimum = 0D;
			this.numElasticity.Name = "numElasticity";
			this.mPropertyProvider.SetPath(this.numElasticity, "Pattern.Elasticity");
			this.numElasticity.Size = new System.Drawing.Size(92, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numElasticity, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.numElasticity.TabIndex = 0;
			// 
			// lblTopTrainMode
			// 
			this.lblTopTrainMode.Location = new System.Drawing.Point(197, 53);
			this.lblTopTrainMode.Name = "lblTopTrainMode";
			this.lblTopTrainMode.Size = new System.Drawing.Size(264, 13);
			this.lblTopTrainMode.TabIndex = 0;
			this.lblTopTrainMode.Text = "~Train Mode:";
			// 
			// cboTrainMode
			// 
			this.cboTrainMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTrainMode.FormattingEnabled = true;
			this.cboTrainMode.Location = new System.Drawing.Point(200, 68);
			this.cboTrainMode.Name = "cboTrainMode";
			this.mPropertyProvider.SetPath(this.cboTrainMode, "Pattern.TrainMode");
			this.cboTrainMode.Size = new System.Drawing.Size(261, 21);
			this.cboTrainMode.TabIndex = 0;
			// 
			// lblTrainInfo
			// 
			this.lblTrainInfo.AutoSize = true;
			this.lblTrainInfo.Location = new System.Drawing.Point(16, 262);
			this.lblTrainInfo.Name = "lblTrainInfo";
			this.lblTrainInfo.Size = new System.Drawing.Size(35, 13);
			this.lblTrainInfo.TabIndex = 0;
			this.lblTrainInfo.Text = "~Info:";
			// 
			// lblPCP
			// 
			this.lblPCP.AutoSize = true;
			this.lblPCP.Location = new System.Drawing.Point(16, 286);
			this.lblPCP.Name = "lblPCP";
			this.lblPCP.Size = new System.Drawing.Size(38, 13);
			this.lblPCP.TabIndex = 0;
			this.lblPCP.Text = "~PCP:";
			// 
			// lblPattern
			// 
			this.lblPattern.Location = new System.Drawing.Point(16, 14);
			this.lblPattern.Name = "lblPattern";
			this.lblPattern.Size = new System.Drawing.Size(170, 13);
			this.lblPattern.TabIndex = 0;
			this.lblPattern.Text = "~Pattern:";
			// 
			// txtTrainInfo
			// 
			this.txtTrainInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.txtTrainInfo.Location = new System.Drawing.Point(81, 262);
			this.txtTrainInfo.MinimumSize = new System.Drawing.Size(384, 0);
			this.txtTrainInfo.Name = "txtTrainInfo";
			this.txtTrainInfo.Size = new System.Drawing.Size(384, 20);
			this.txtTrainInfo.TabIndex = 2;
			// 
			// btnAdvTrain
			// 
			this.btnAdvTrain.ImageIndex = 0;
			this.btnAdvTrain.ImageList = this.mImageList;
			this.btnAdvTrain.Location = new System.Drawing.Point(457, 3);
			this.btnAdvTrain.Name = "btnAdvTrain";
			this.btnAdvTrain.Size = new System.Drawing.Size(21, 21);
			this.btnAdvTrain.TabIndex = 3;
			this.btnAdvTrain.UseVisualStyleBackColor = true;
			this.btnAdvTrain.Click += new System.EventHandler(this.btnAdvTrain_Click);
			// 
			// chkRepeatingPatterns
			// 
			this.chkRepeatingPatterns.AutoSize = true;
			this.chkRepeatingPatterns.Location = new System.Drawing.Point(200, 108);
			this.chkRepeatingPatterns.Name = "chkRepeatingPatterns";
			this.mPropertyProvider.SetPath(this.chkRepeatingPatterns, "Pattern.RepeatingPatterns");
			this.chkRepeatingPatterns.Size = new System.Drawing.Size(124, 17);
			this.chkRepeatingPatterns.TabIndex = 4;
			this.chkRepeatingPatterns.Text = "~Repeating Patterns";
			this.chkRepeatingPatterns.UseVisualStyleBackColor = true;
			// 
			// chkTrainAutoEdgeThreshold
			// 
			this.chkTrainAutoEdgeThreshold.AutoSize = true;
			this.chkTrainAutoEdgeThreshold.Location = new System.Drawing.Point(209, 230);
			this.chkTrainAutoEdgeThreshold.Name = "chkTrainAutoEdgeThreshold";
			this.mPropertyProvider.SetPath(this.chkTrainAutoEdgeThreshold, "Pattern.AutoEdgeThresholdEnabled");
			this.chkTrainAutoEdgeThreshold.Size = new System.Drawing.Size(136, 17);
			this.chkTrainAutoEdgeThreshold.TabIndex = 5;
			this.chkTrainAutoEdgeThreshold.Text = "~Auto Edge Threshold:";
			this.chkTrainAutoEdgeThreshold.UseVisualStyleBackColor = true;
			// 
			// numTrainEdgeThreshold
			// 
			this.numTrainEdgeThreshold.FormatString = "g4";
			this.numTrainEdgeThreshold.Location = new System.Drawing.Point(389, 230);
			this.numTrainEdgeThreshold.Maximum = 65535D;
			this.numTrainEdgeThreshold.Minimum = 0D;
			this.numTrainEdgeThreshold.Name = "numTrainEdgeThreshold";
			this.mPropertyProvider.SetPath(this.numTrainEdgeThreshold, "Pattern.EdgeThreshold");
			this.numTrainEdgeThreshold.Size = new System.Drawing.Size(70, 20);
			this.numTrainEdgeThreshold.TabIndex = 6;
			// 
			// tpgComposite
			// 
			this.tpgComposite.Controls.Add(this.splitContainer1);
			this.tpgComposite.Location = new System.Drawing.Point(4, 22);
			this.tpgComposite.Name = "tpgComposite";
			this.tpgComposite.Size = new System.Drawing.Size(481, 325);
			this.tpgComposite.TabIndex = 2;
			this.tpgComposite.Text = "Tune";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.radTrain);
			this.splitContainer1.Panel1.Controls.Add(this.radAlign);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(481, 325);
			this.splitContainer1.SplitterDistance = 35;
			this.splitContainer1.TabIndex = 66;
			// 
			// radTrain
			// 
			this.radTrain.AutoSize = true;
			this.radTrain.Location = new System.Drawing.Point(238, 8);
			this.radTrain.Name = "radTrain";
			this.radTrain.Size = new System.Drawing.Size(87, 17);
			this.radTrain.TabIndex = 5;
			this.radTrain.Text = "~Train Setup";
			this.radTrain.UseVisualStyleBackColor = true;
			this.radTrain.CheckedChanged += new System.EventHandler(this.radTrainAndTest_CheckedChanged);
			// 
			// radAlign
			// 
			this.radAlign.AutoSize = true;
			this.radAlign.Checked = true;
			this.radAlign.Location = new System.Drawing.Point(24, 8);
			this.radAlign.Name = "radAlign";
			this.radAlign.Size = new System.Drawing.Size(109, 17);
			this.radAlign.TabIndex = 4;
			this.radAlign.TabStop = true;
			this.radAlign.Text = "~Alignment Setup";
			this.radAlign.UseVisualStyleBackColor = true;
			this.radAlign.CheckedChanged += new System.EventHandler(this.radAlign_CheckedChanged);
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.chkCompositeIgnorePolarity);
			this.splitContainer2.Panel2.Controls.Add(this.lblms);
			this.splitContainer2.Panel2.Controls.Add(this.btnTrainComposite);
			this.splitContainer2.Panel2.Controls.Add(this.numCompositeTimeout);
			this.splitContainer2.Panel2.Controls.Add(this.chkCompositeTimeout);
			this.splitContainer2.Panel2.Controls.Add(this.numImageFraction);
			this.splitContainer2.Panel2.Controls.Add(this.numCompositeElasticity);
			this.splitContainer2.Panel2.Controls.Add(this.lblCompositeElasticity);
			this.splitContainer2.Panel2.Controls.Add(this.grpItemGraphics);
			this.splitContainer2.Panel2.Controls.Add(this.btnFindAllPoses);
			this.splitContainer2.Panel2.Controls.Add(this.lblImageFraction);
			this.splitContainer2.Panel2.Controls.Add(this.btnFindAPose);
			this.splitContainer2.Size = new System.Drawing.Size(481, 286);
			this.splitContainer2.SplitterDistance = 152;
			this.splitContainer2.TabIndex = 0;
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer3.IsSplitterFixed = true;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.gridCompositeTrainImage);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.gridCompositeTrain);
			this.splitContainer3.Panel2.Controls.Add(this.gridCompositeAlign);
			this.splitContainer3.Size = new System.Drawing.Size(481, 152);
			this.splitContainer3.SplitterDistance = 75;
			this.splitContainer3.TabIndex = 66;
			// 
			// gridCompositeTrainImage
			// 
			this.gridCompositeTrainImage.AddButtonVisible = false;
			this.gridCompositeTrainImage.AdditionMenu = null;
			this.gridCompositeTrainImage.AutoScroll = true;
			this.gridCompositeTrainImage.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gridCompositeTrainImage.ForceDisableAdd = true;
			this.gridCompositeTrainImage.ForceDisableDown = true;
			this.gridCompositeTrainImage.ForceDisableRemove = true;
			this.gridCompositeTrainImage.ForceDisableToolStrip = true;
			this.gridCompositeTrainImage.ForceDisableUp = true;
			this.gridCompositeTrainImage.ItemWrapper = null;
			this.gridCompositeTrainImage.Location = new System.Drawing.Point(0, -25);
			this.gridCompositeTrainImage.MinimumSize = new System.Drawing.Size(200, 90);
			this.gridCompositeTrainImage.MoveDownButtonVisible = false;
			this.gridCompositeTrainImage.MoveUpButtonVisible = false;
			this.gridCompositeTrainImage.Name = "gridCompositeTrainImage";
			this.gridCompositeTrainImage.RemoveButtonVisible = false;
			this.gridCompositeTrainImage.SingleThreadedMode = false;
			this.gridCompositeTrainImage.Size = new System.Drawing.Size(481, 100);
			this.gridCompositeTrainImage.TabIndex = 66;
			this.gridCompositeTrainImage.ToolStripVisible = true;
			// 
			// gridCompositeTrain
			// 
			this.gridCompositeTrain.AdditionMenu = null;
			this.gridCompositeTrain.AutoScroll = true;
			this.gridCompositeTrain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridCompositeTrain.ForceDisableAdd = false;
			this.gridCompositeTrain.ForceDisableDown = true;
			this.gridCompositeTrain.ForceDisableRemove = false;
			this.gridCompositeTrain.ForceDisableToolStrip = false;
			this.gridCompositeTrain.ForceDisableUp = true;
			this.gridCompositeTrain.ItemWrapper = null;
			this.gridCompositeTrain.Location = new System.Drawing.Point(0, 0);
			this.gridCompositeTrain.MinimumSize = new System.Drawing.Size(200, 100);
			this.gridCompositeTrain.MoveDownButtonVisible = false;
			this.gridCompositeTrain.MoveUpButtonVisible = false;
			this.gridCompositeTrain.Name = "gridCompositeTrain";
			this.gridCompositeTrain.SingleThreadedMode = false;
			this.gridCompositeTrain.Size = new System.Drawing.Size(481, 100);
			this.gridCompositeTrain.TabIndex = 65;
			this.gridCompositeTrain.ToolStripVisible = true;
			// 
			// gridCompositeAlign
			// 
			this.gridCompositeAlign.AdditionMenu = null;
			this.gridCompositeAlign.AutoScroll = true;
			this.gridCompositeAlign.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridCompositeAlign.ForceDisableAdd = false;
			this.gridCompositeAlign.ForceDisableDown = false;
			this.gridCompositeAlign.ForceDisableRemove = false;
			this.gridCompositeAlign.ForceDisableToolStrip = false;
			this.gridCompositeAlign.ForceDisableUp = false;
			this.gridCompositeAlign.ItemWrapper = null;
			this.gridCompositeAlign.Location = new System.Drawing.Point(0, 0);
			this.gridCompositeAlign.MinimumSize = new System.Drawing.Size(200, 100);
			this.gridCompositeAlign.Name = "gridCompositeAlign";
			this.gridCompositeAlign.SingleThreadedMode = false;
			this.gridCompositeAlign.Size = new System.Drawing.Size(481, 100);
			this.gridCompositeAlign.TabIndex = 50;
			this.gridCompositeAlign.ToolStripVisible = true;
			// 
			// chkCompositeIgnorePolarity
			// 
			this.chkCompositeIgnorePolarity.AutoSize = true;
			this.chkCompositeIgnorePolarity.Location = new System.Drawing.Point(13, 55);
			this.chkCompositeIgnorePolarity.Name = "chkCompositeIgnorePolarity";
			this.mPropertyProvider.SetPath(this.chkCompositeIgnorePolarity, "Pattern.Composite.IgnorePolarity");
			this.chkCompositeIgnorePolarity.Size = new System.Drawing.Size(100, 17);
			this.chkCompositeIgnorePolarity.TabIndex = 73;
			this.chkCompositeIgnorePolarity.Text = "~Ignore Polarity";
			this.chkCompositeIgnorePolarity.UseVisualStyleBackColor = true;
			// 
			// lblms
			// 
			this.lblms.AutoSize = true;
			this.lblms.Location = new System.Drawing.Point(207, 75);
			this.lblms.Name = "lblms";
			this.lblms.Size = new System.Drawing.Size(27, 13);
			this.lblms.TabIndex = 6;
			this.lblms.Text = "~ms";
			// 
			// btnTrainComposite
			// 
			this.btnTrainComposite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnTrainComposite.Location = new System.Drawing.Point(147, 97);
			this.btnTrainComposite.Margin = new System.Windows.Forms.Padding(2);
			this.btnTrainComposite.Name = "btnTrainComposite";
			this.btnTrainComposite.Size = new System.Drawing.Size(101, 29);
			this.btnTrainComposite.TabIndex = 54;
			this.btnTrainComposite.Text = "~Tune && Train";
			this.btnTrainComposite.UseCompatibleTextRendering = true;
			this.btnTrainComposite.UseVisualStyleBackColor = false;
			this.btnTrainComposite.Click += new System.EventHandler(this.btnTrainComposite_Click);
			// 
			// numCompositeTimeout
			// 
			this.numCompositeTimeout.Location = new System.Drawing.Point(145, 72);
			this.numCompositeTimeout.Minimum = 0D;
			this.numCompositeTimeout.Name = "numCompositeTimeout";
			this.mPropertyProvider.SetPath(this.numCompositeTimeout, "Pattern.Composite.Timeout");
			this.numCompositeTimeout.Size = new System.Drawing.Size(56, 20);
			this.numCompositeTimeout.TabIndex = 5;
			// 
			// chkCompositeTimeout
			// 
			this.chkCompositeTimeout.AutoSize = true;
			this.chkCompositeTimeout.Location = new System.Drawing.Point(13, 75);
			this.chkCompositeTimeout.Name = "chkCompositeTimeout";
			this.mPropertyProvider.SetPath(this.chkCompositeTimeout, "Pattern.Composite.TimeoutEnabled");
			this.chkCompositeTimeout.Size = new System.Drawing.Size(74, 17);
			this.chkCompositeTimeout.TabIndex = 4;
			this.chkCompositeTimeout.Text = "~Timeout:";
			this.chkCompositeTimeout.UseVisualStyleBackColor = true;
			// 
			// numImageFraction
			// 
			this.numImageFraction.BackColor = System.Drawing.SystemColors.Window;
			this.numImageFraction.Increment = 0.1D;
			this.numImageFraction.Location = new System.Drawing.Point(146, 9);
			this.numImageFraction.Maximum = 1D;
			this.numImageFraction.Minimum = 0D;
			this.numImageFraction.Name = "numImageFraction";
			this.mPropertyProvider.SetPath(this.numImageFraction, "Pattern.Composite.ImageFraction");
			this.numImageFraction.Size = new System.Drawing.Size(57, 20);
			this.numImageFraction.TabIndex = 2;
			this.numImageFraction.Value = 0.75D;
			// 
			// numCompositeElasticity
			// 
			this.numCompositeElasticity.BackColor = System.Drawing.SystemColors.Window;
			this.numCompositeElasticity.Increment = 0.5D;
			this.numCompositeElasticity.Location = new System.Drawing.Point(146, 31);
			this.numCompositeElasticity.Maximum = 999999D;
			this.numCompositeElasticity.Minimum = 0.5D;
			this.numCompositeElasticity.Name = "numCompositeElasticity";
			this.mPropertyProvider.SetPath(this.numCompositeElasticity, "Pattern.Composite.TuningElasticity");
			this.numCompositeElasticity.Size = new System.Drawing.Size(57, 20);
			this.numCompositeElasticity.TabIndex = 3;
			this.numCompositeElasticity.Value = 5D;
			// 
			// lblCompositeElasticity
			// 
			this.lblCompositeElasticity.AutoSize = true;
			this.lblCompositeElasticity.Location = new System.Drawing.Point(11, 35);
			this.lblCompositeElasticity.Name = "lblCompositeElasticity";
			this.lblCompositeElasticity.Size = new System.Drawing.Size(94, 13);
			this.lblCompositeElasticity.TabIndex = 1;
			this.lblCompositeElasticity.Text = "~Tuning Elasticity:";
			// 
			// grpItemGraphics
			// 
			this.grpItemGraphics.Controls.Add(this.grpTrainGraphics);
			this.grpItemGraphics.Controls.Add(this.chkCompositeAlignment);
			this.grpItemGraphics.Location = new System.Drawing.Point(253, 6);
			this.grpItemGraphics.Name = "grpItemGraphics";
			this.grpItemGraphics.Size = new System.Drawing.Size(225, 121);
			this.grpItemGraphics.TabIndex = 72;
			this.grpItemGraphics.TabStop = false;
			this.grpItemGraphics.Text = "~Composite Data Item Graphics";
			// 
			// grpTrainGraphics
			// 
			this.grpTrainGraphics.Controls.Add(this.chkCompositeCoarseUnused);
			this.grpTrainGraphics.Controls.Add(this.chkCompositeFineUsed);
			this.grpTrainGraphics.Controls.Add(this.chkCompositeFineUnused);
			this.grpTrainGraphics.Controls.Add(this.chkCompositeCoarseUsed);
			this.grpTrainGraphics.Location = new System.Drawing.Point(6, 45);
			this.grpTrainGraphics.Name = "grpTrainGraphics";
			this.grpTrainGraphics.Size = new System.Drawing.Size(213, 70);
			this.grpTrainGraphics.TabIndex = 74;
			this.grpTrainGraphics.TabStop = false;
			this.grpTrainGraphics.Text = "~Train Graphics";
			// 
			// chkCompositeCoarseUnused
			// 
			this.chkCompositeCoarseUnused.AutoSize = true;
			this.chkCompositeCoarseUnused.Location = new System.Drawing.Point(6, 47);
			this.mPropertyProvider.SetMask(this.chkCompositeCoarseUnused, ((uint)(1048576u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCompositeCoarseUnused, true);
			this.chkCompositeCoarseUnused.Name = "chkCompositeCoarseUnused";
			this.mPropertyProvider.SetPath(this.chkCompositeCoarseUnused, "CurrentRecordEnable");
			this.chkCompositeCoarseUnused.Size = new System.Drawing.Size(106, 17);
			this.chkCompositeCoarseUnused.TabIndex = 71;
			this.chkCompositeCoarseUnused.Text = "~Coarse Unused";
			this.chkCompositeCoarseUnused.UseVisualStyleBackColor = true;
			// 
			// chkCompositeFineUsed
			// 
			this.chkCompositeFineUsed.AutoSize = true;
			this.chkCompositeFineUsed.Location = new System.Drawing.Point(118, 19);
			this.mPropertyProvider.SetMask(this.chkCompositeFineUsed, ((uint)(2097152u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCompositeFineUsed, true);
			this.chkCompositeFineUsed.Name = "chkCompositeFineUsed";
			this.mPropertyProvider.SetPath(this.chkCompositeFineUsed, "CurrentRecordEnable");
			this.chkCompositeFineUsed.Size = new System.Drawing.Size(81, 17);
			this.chkCompositeFineUsed.TabIndex = 72;
			this.chkCompositeFineUsed.Text = "~Fine Used";
			this.chkCompositeFineUsed.UseVisualStyleBackColor = true;
			// 
			// chkCompositeFineUnused
			// 
			this.chkCompositeFineUnused.AutoSize = true;
			this.chkCompositeFineUnused.Location = new System.Drawing.Point(118, 47);
			this.mPropertyProvider.SetMask(this.chkCompositeFineUnused, ((uint)(4194304u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCompositeFineUnused, true);
			this.chkCompositeFineUnused.Name = "chkCompositeFineUnused";
			this.mPropertyProvider.SetPath(this.chkCompositeFineUnused, "CurrentRecordEnable");
			this.chkCompositeFineUnused.Size = new System.Drawing.Size(93, 17);
			this.chkCompositeFineUnused.TabIndex = 73;
			this.chkCompositeFineUnused.Text = "~Fine Unused";
			this.chkCompositeFineUnused.UseVisualStyleBackColor = true;
			// 
			// chkCompositeCoarseUsed
			// 
			this.chkCompositeCoarseUsed.AutoSize = true;
			this.chkCompositeCoarseUsed.Location = new System.Drawing.Point(6, 19);
			this.mPropertyProvider.SetMask(this.chkCompositeCoarseUsed, ((uint)(524288u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCompositeCoarseUsed, true);
			this.chkCompositeCoarseUsed.Name = "chkCompositeCoarseUsed";
			this.mPropertyProvider.SetPath(this.chkCompositeCoarseUsed, "CurrentRecordEnable");
			this.chkCompositeCoarseUsed.Size = new System.Drawing.Size(94, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkCompositeCoarseUsed, Cognex.VisionPro.CogSubjectInUseModeConstants.Always);
			this.chkCompositeCoarseUsed.TabIndex = 70;
			this.chkCompositeCoarseUsed.Text = "~Coarse Used";
			this.chkCompositeCoarseUsed.UseVisualStyleBackColor = true;
			// 
			// chkCompositeAlignment
			// 
			this.chkCompositeAlignment.AutoSize = true;
			this.chkCompositeAlignment.Location = new System.Drawing.Point(6, 19);
			this.mPropertyProvider.SetMask(this.chkCompositeAlignment, ((uint)(8388608u)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCompositeAlignment, true);
			this.chkCompositeAlignment.Name = "chkCompositeAlignment";
			this.mPropertyProvider.SetPath(this.chkCompositeAlignment, "CurrentRecordEnable");
			this.chkCompositeAlignment.Size = new System.Drawing.Size(79, 17);
			this.chkCompositeAlignment.TabIndex = 69;
			this.chkCompositeAlignment.Text = "~Alignment";
			this.chkCompositeAlignment.UseVisualStyleBackColor = true;
			// 
			// btnFindAllPoses
			// 
			this.btnFindAllPoses.Location = new System.Drawing.Point(90, 6);
			this.btnFindAllPoses.Name = "btnFindAllPoses";
			this.btnFindAllPoses.Size = new System.Drawing.Size(75, 23);
			this.btnFindAllPoses.TabIndex = 58;
			this.btnFindAllPoses.Text = "~Find All";
			this.btnFindAllPoses.UseVisualStyleBackColor = true;
			this.btnFindAllPoses.Click += new System.EventHandler(this.btnFindAllPoses_Click);
			// 
			// lblImageFraction
			// 
			this.lblImageFraction.AutoSize = true;
			this.lblImageFraction.Location = new System.Drawing.Point(11, 9);
			this.lblImageFraction.Name = "lblImageFraction";
			this.lblImageFraction.Size = new System.Drawing.Size(70, 13);
			this.lblImageFraction.TabIndex = 0;
			this.lblImageFraction.Text = "~Image Frac:";
			// 
			// btnFindAPose
			// 
			this.btnFindAPose.Location = new System.Drawing.Point(9, 6);
			this.btnFindAPose.Name = "btnFindAPose";
			this.btnFindAPose.Size = new System.Drawing.Size(75, 23);
			this.btnFindAPose.TabIndex = 57;
			this.btnFindAPose.Text = "~Find";
			this.btnFindAPose.UseVisualStyleBackColor = true;
			this.btnFindAPose.Click += new System.EventHandler(this.btnFindAPose_Click);
			// 
			// PatternDisplay
			// 
			this.PatternDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
			this.PatternDisplay.ColorMapLowerRoiLimit = 0D;
			this.PatternDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
			this.PatternDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
			this.PatternDisplay.ColorMapUpperRoiLimit = 1D;
			this.PatternDisplay.DoubleTapZoomCycleLength = 2;
			this.PatternDisplay.DoubleTapZoomSensitivity = 2.5D;
			this.PatternDisplay.Location = new System.Drawing.Point(16, 30);
			this.PatternDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom;
			this.PatternDisplay.MouseWheelSensitivity = 1D;
			this.PatternDisplay.Name = "PatternDisplay";
			this.PatternDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("PatternDisplay.OcxState")));
			this.PatternDisplay.Size = new System.Drawing.Size(170, 161);
			this.PatternDisplay.TabIndex = 0;
			// 
			// lblRuntimeScoringMethod
			// 
			this.lblRuntimeScoringMethod.AutoSize = true;
			this.lblRuntimeScoringMethod.Location = new System.Drawing.Point(7, 18);
			this.lblRuntimeScoringMethod.Name = "lblRuntimeScoringMethod";
			this.lblRuntimeScoringMethod.Size = new System.Drawing.Size(134, 13);
			this.lblRuntimeScoringMethod.TabIndex = 7;
			this.lblRuntimeScoringMethod.Text = "~Runtime Scoring Method:";
			// 
			// cboRuntimeScoringMethod
			// 
			this.cboRuntimeScoringMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRuntimeScoringMethod.FormattingEnabled = true;
			this.cboRuntimeScoringMethod.Location = new System.Drawing.Point(10, 34);
			this.cboRuntimeScoringMethod.Name = "cboRuntimeScoringMethod";
			this.mPropertyProvider.SetPath(this.cboRuntimeScoringMethod, "Pattern.RuntimeScoringMethod");
			this.cboRuntimeScoringMethod.Size = new System.Drawing.Size(185, 21);
			this.cboRuntimeScoringMethod.TabIndex = 8;
			// 
			// grpRangeImage
			// 
			this.grpRangeImage.Controls.Add(this.cboRuntimeScoringMethod);
			this.grpRangeImage.Controls.Add(this.lblRuntimeScoringMethod);
			this.grpRangeImage.Location = new System.Drawing.Point(277, 310);
			this.grpRangeImage.Name = "grpRangeImage";
			this.grpRangeImage.Size = new System.Drawing.Size(201, 72);
			this.grpRangeImage.TabIndex = 10;
			this.grpRangeImage.TabStop = false;
			this.grpRangeImage.Text = "~Range Image (Non-Visible Pixels)";
			// 
			// btnDeepCopyTrainImage
			// 
			this.btnDeepCopyTrainImage.Location = new System.Drawing.Point(341, 119);
			this.btnDeepCopyTrainImage.Name = "btnDeepCopyTrainImage";
			this.btnDeepCopyTrainImage.Size = new System.Drawing.Size(123, 36);
			this.btnDeepCopyTrainImage.TabIndex = 11;
			this.btnDeepCopyTrainImage.Text = "~Deep Copy Train Image";
			this.btnDeepCopyTrainImage.UseVisualStyleBackColor = true;
			// 
			// CogPMAlignEditV2
			// 
			this.Name = "CogPMAlignEditV2";
			this.Size = new System.Drawing.Size(748, 456);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.tpgSettings.PerformLayout();
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			this.tpgTrainRegionOrigin.ResumeLayout(false);
			this.grpme4.ResumeLayout(false);
			this.grpme5.ResumeLayout(false);
			this.tpgRunParams.ResumeLayout(false);
			this.tpgRunParams.PerformLayout();
			this.pnlRefineDeformFitCtrlPntsXY.ResumeLayout(false);
			this.pnlRefineDeformFitCtrlPntsXY.PerformLayout();
			this.grpmeRuntimeGrainLimitSel.ResumeLayout(false);
			this.grpmeRuntimeGrainLimitSel.PerformLayout();
			this.pnlDeformInfoDeformRateSmooth.ResumeLayout(false);
			this.pnlDeformInfoDeformRateSmooth.PerformLayout();
			this.pnlContrastXYOverlapEdge.ResumeLayout(false);
			this.pnlContrastXYOverlapEdge.PerformLayout();
			this.pnlZoneParams.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.tpgSearchRegion.ResumeLayout(false);
			this.grpOutsideRegion.ResumeLayout(false);
			this.grpOutsideRegion.PerformLayout();
			this.tpgGraphics.ResumeLayout(false);
			this.grpResults.ResumeLayout(false);
			this.grpResults.PerformLayout();
			this.grpTrainFeatures.ResumeLayout(false);
			this.grpTrainFeatures.PerformLayout();
			this.grpDiagnostics.ResumeLayout(false);
			this.grpDiagnostics.PerformLayout();
			this.tpgResults.ResumeLayout(false);
			this.grpmeTrainGrainLimits.ResumeLayout(false);
			this.grpmeTrainGrainLimits.PerformLayout();
			this.tpgComposite.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.grpItemGraphics.ResumeLayout(false);
			this.grpItemGraphics.PerformLayout();
			this.grpTrainGraphics.ResumeLayout(false);
			this.grpTrainGraphics.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PatternDisplay)).EndInit();
			this.grpRangeImage.ResumeLayout(false);
			this.grpRangeImage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
