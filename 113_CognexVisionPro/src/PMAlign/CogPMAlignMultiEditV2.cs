/*
 * Provides a Windows Forms editor for a multi-pattern alignment tool. It lays out and localizes
 * tabs, pattern lists, buttons and numeric fields, then keeps parts of that UI in step with the
 * edited subject. The constructor runs the designer setup, a series of control initializers and
 * string localization, in that order. It then creates gates on subject property paths such as
 * Operator.Trained and RunParams.RuntimeMode and wires their Changed events to handlers, keeping
 * every gate in one shared list. A change in the subject's in-use state locks or unlocks pattern
 * editing, and a runtime-mode change decides whether the confusion threshold can be edited, after
 * moving cross-thread notifications onto the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.PMAlign.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CogPMAlignMultiEditV2))]
	public partial class CogPMAlignMultiEditV2 : CogToolEditControlBaseV2
	{
		#region Fields and controls

		private CogChangedEventHandler mInitializeFromSubjectDelegate;
		private CogChangedEventHandler mSubjectValuesChangedDelegate;
		/// <summary>
		/// When set, SubjectInUseChanged invokes this after the base handling and before it toggles
		/// any controls, passing CogChangedEventArgs built with -1.
		/// </summary>
		private CogChangedEventHandler mSubjectInUseChangedDelegate;
		private CogChangedEventHandler mEnableDelegateQueuingChangedDelegate;
		private CogSelectorBinding mLocalResultSelectorBinding;
		private CogSelectorBinding mFloatingResultSelectorBinding;
		/// <summary>
		/// These four lists are created empty in the constructor, before any gate is wired, so
		/// handlers reached through the gates find them allocated.
		/// </summary>
		private ArrayList mEnabledPatternsNames;
		private ArrayList mEnabledPatternsUniqueIDs;
		private ArrayList mInQueuePatternsNames;
		private ArrayList mInQueuePatternsUniqueIDs;
		private IContainer components;
		private TabPage tpgGraphics;
		private TabPage tpgResults;
		private TabPage tpgMultiParams;
		private TabPage tpgSearchRegion;
		private SplitContainer splitterPatterns;
		private CogEditGrid gridPatterns;
		private CogNumericUpDown numFineGrainLimit;
		private Label lblFineGrainLimit;
		private CogNumericUpDown numCoarseGrainLimit;
		private Label lblCoarseGrainLimit;
		private Button btnTrain;
		private Button btnSaveOperator;
		private Button btnLoadOperator;
		private SplitContainer splitParams;
		private Label lblPatternQueue;
		private Label lblPatterns;
		private Button btnRemove;
		private Button btnAdd;
		private ListBox lstPatterns;
		private Label lblRuntimeMode;
		private CheckBox chkUseXYOverlapBetweenPatterns;
		private CheckBox chkReportResultsFromOnePattern;
		private CogNumericUpDown numConfusionThreshold;
		private Label lblConfusionThreshold;
		private CogNumericUpDown numStatWindowLength;
		private Label lblStatWindowLength;
		private CogToolRegionEditV2 ctrlToolRegionSearch;
		private Label lblTopSearchRegionMode;
		private ComboBox cboSearchRegionMode;
		private GroupBox grpOutsideRegion;
		private Label lblLeftOutsideRegionThreshold;
		private CogNumericUpDown numOutsideRegionThreshold;
		private GroupBox grpResults;
		private CheckBox chkShowResultShapeModels;
		private CheckBox chkShowResultOrigins;
		private CheckBox chkShowCoordinateAxes;
		private CheckBox chkShowResultRegions;
		private GroupBox grpSelectedPattern;
		private CheckBox chkShowTrainShapeModels;
		private CheckBox chkShowCoarseFeatures;
		private CheckBox chkShowFineFeatures;
		private CheckBox chkShowTrainRegion;
		private CheckBox chkShowTrainImageMask;
		private GroupBox grpDiagnostics;
		private Label lblShowInputImg;
		private RadioButton radShowInputImage2;
		private RadioButton radShowInputImage1;
		private RadioButton radShowInputImage;
		private CheckBox chkShowMatchFeatures;
		private CheckBox chkShowDiagSearchRegion;
		private CheckBox chkShowDiagSearchImageMask;
		private TabPage tpgPMRunParams;
		private ComboBox cboRunMode;
		private Label lblRunMode;
		private CogNumericUpDown numCoarseAcceptThreshold;
		private CheckBox chkCoarseAcceptThreshold;
		private Label lblLeftNumberToFind;
		private CogNumericUpDown numNumberToFind;
		private CheckBox chkeScoreUsingClutter;
		private Label lblLeftAcceptThreshold;
		private CogNumericUpDown numAcceptThreshold;
		private Label lblRightTimeout;
		private CogNumericUpDown numTimeout;
		private CheckBox chkTimeoutEnabled;
		private Label lblTopRunAlg;
		private ComboBox cboRunAlg;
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
		private GroupBox grpmeRuntimeGrainLimitSel;
		private Label lblLeftRunTimeFine;
		private CogNumericUpDown numRunTimeFine;
		private Label lblLeftRunTimeCoarse;
		private CogNumericUpDown numRunTimeCoarse;
		private CheckBox chkGrainLimitsUsePattern;
		private Panel pnlContrastXYOverlapEdge;
		private CogNumericUpDown numContrastThreshold;
		private Label lblLeftContrastThreshold;
		private CogNumericUpDown numXYOverlap;
		private Label lblLeftXYOverlap;
		private CogNumericUpDown numRunEdgeThreshold;
		private CheckBox chkRunAutoEdgeThreshold;
		private ListBox lstQueue;
		private Button btnMoveDown;
		private Button btnMoveUp;
		private ComboBox cboTrainAlgorithm;
		private Label lblTrainAlgorithm;
		/// <summary>
		/// Results view control; InitializeCogResults prepares it during construction, after
		/// InitializeComponent has created it.
		/// </summary>
		private CogPMAlignMultiResultItemCtl cogResults;
		private ComboBox cboRuntimeMode;
		private GroupBox grpInputImage;
		private CheckBox chkShowSearchImageMask;
		private CheckBox chkShowSearchRegion;
		private CheckBox chkShowInputImage;
		private CheckBox chkShowPatternOrigin;
		private CheckBox chkShowPatternTrainImage;
		private SplitContainer splitResultTab;
		private DataGridView gridViewResultCollection;
		private Button btnResetResultStatistics;
		private SplitContainer splitMultiParamsTopSection;
		private SplitContainer splitPatterns;
		private SplitContainer splitMultiParamsRight;
		private SplitContainer splitQueue;
		private GroupBox grpMasterProperties;
		private Button btnFindFinest;
		private Button btnAddAll;
		private Button btnRemoveAll;

		#endregion Fields and controls

		#region Standard interface

		/// <summary>
		/// Has an empty body, so calling it checks nothing and changes no state.
		/// </summary>
		private void AssertSubjectNotInUseBecauseInConstructor()
		{
		}

		/// <summary>
		/// Creates a gate that sends the appropriate <i>Changed</i> events.
		/// </summary>
		ICogGate CreateGate(params string[] path)
		{
			// Runs before the gate is built, so a failing check stops the method before anything
			// is added to mGates.
			AssertSafe();
			// The gate is built from this control, the current Subject and the given path
			// segments, for example "Operator" and "Trained" in a call such as
			// CreateGate("Operator.Trained") as made by the constructor.
			ICogGate Gate = new CogGate(this, Subject, path);
			// Each call appends one more gate, so calling twice with the same path leaves two
			// gates in the list.
			mGates.Add(Gate);
			return Gate;
		}

		/// <summary>
		/// Joins the collection's entries into one string, one entry per line. For the entries "a",
		/// "b" and "c" the result is "a", NewLine, "b", NewLine, "c", with no separator after the
		/// last entry; a single entry comes back as it is; an empty collection gives an empty
		/// string. A null collection throws NullReferenceException at the Count check.
		/// </summary>
		static internal string ConsolidateStringCollection(CogStringCollection cogStringCollection)
		{
			if (cogStringCollection.Count > 0)
			{
				// The first entry seeds the result and the loop starts at index 1, so each
				// separator goes between two entries and never in front of the first.
				string ConsolidatedString = cogStringCollection[0];
				for (int i = 1; i < cogStringCollection.Count; i++)
				{
					// String concatenation makes a new string on each pass, so the cost grows with
					// the square of the total length; long collections are where that matters.
					ConsolidatedString += Environment.NewLine + cogStringCollection[i];
				}
				return ConsolidatedString;
			}
			return "";
		}

		// Localize UI strings
		static internal protected string LocalizeString(string key)
		{
			// Looks up the key in the PMAlign controls resource table through CogLocalizer; every
			// text and tooltip in LocalizeStrings passes through here.
			return CogLocalizer.GetString(typeof (Cognex.VisionPro.PMAlign.Controls.Resources.CogResourceKeys), key);
		}
		void SetToolTip(Control ctl, string rkey)
		{
			// Assigns the localized text for the key as the control's tooltip through the shared
			// mToolTips object, so every tooltip set here is localized.
			mToolTips.SetToolTip(ctl, LocalizeString(rkey));
		}
		/// <summary>
		/// Sets the visible text and tooltip of each labelled control from resource keys. The
		/// constructor calls it after all the Initialize* methods, so the texts assigned here
		/// replace any captions set earlier. When one control is assigned more than once, the last
		/// assignment is the one shown.
		/// </summary>
		void LocalizeStrings()
		{
			// tool strip
			grpDiagnostics.Text = LocalizeString("Rk1009");
			chkShowDiagSearchRegion.Text = LocalizeString("Rk1010");
			chkShowMatchFeatures.Text = LocalizeString("Rk1011");
			// Sets the combo box text to the same key as lblTopRunAlg further down, so the
			// run-algorithm label and its box show the same localized text.
			cboRunAlg.Text = LocalizeString("Rk1014");
			chkGrainLimitsUsePattern.Text = LocalizeString("Rk1016");
			lblLeftRunTimeCoarse.Text = LocalizeString("Rk1017");
			lblLeftRunTimeFine.Text = LocalizeString("Rk1018");
			lblTopSearchRegionMode.Text = LocalizeString("Rk1013");
			btnTrain.Text = LocalizeString("RkMMMultiTrain");

			// search region tab
			grpSelectedPattern.Text = LocalizeString("RKMMSelectedPattern");
			chkShowCoarseFeatures.Text = LocalizeString("Rk1033");
			chkShowFineFeatures.Text = LocalizeString("Rk1034");
		
			// graphics tab
			grpResults.Text = LocalizeString("Rk1008");
			chkShowCoordinateAxes.Text = LocalizeString("Rk1036");
			chkShowResultOrigins.Text = LocalizeString("Rk1037");
			chkShowResultRegions.Text = LocalizeString("Rk1038");
			chkShowResultShapeModels.Text = LocalizeString("Rk1218");

			chkTimeoutEnabled.Text = LocalizeString("Rk1042");

			// parameters zha tab (in settings tab)
			lblDOFZone.Text = LocalizeString("Rk1044");
			lblAngle.Text = LocalizeString("Rk1045");
			lblScaleY.Text = LocalizeString("Rk1046");
			lblScaleX.Text = LocalizeString("Rk1047");
			lblScale.Text = LocalizeString("Rk1048");

			// parameters pmrun tab (in settings tab)
			lblLeftContrastThreshold.Text = LocalizeString("Rk1049");
			lblLeftOutsideRegionThreshold.Text = LocalizeString("Rk1239");
			grpOutsideRegion.Text = LocalizeString("Rk1241");
			lblTopRunAlg.Text = LocalizeString("Rk1014");
			lblRightTimeout.Text = LocalizeString("Rk1051");
			lblLeftAcceptThreshold.Text = LocalizeString("Rk1052");
			chkeScoreUsingClutter.Text = LocalizeString("Rk1053");
			lblLeftXYOverlap.Text = LocalizeString("Rk1054");
			lblLeftNumberToFind.Text = LocalizeString("Rk1055");

			// degrees of freedom
			lblDOFNominal.Text = LocalizeString("Rk1063");
			lblDOFLow.Text = LocalizeString("Rk1064");
			lblDOFHigh.Text = LocalizeString("Rk1065");
			lblDOFOverlap.Text = LocalizeString("Rk1066");

			// diagnostics tab
			radShowInputImage1.Text = LocalizeString("Rk1075");
			radShowInputImage.Text = LocalizeString("Rk1071");
			lblShowInputImg.Text = LocalizeString("Rk1164");
			chkShowDiagSearchImageMask.Text = LocalizeString("Rk1190");
			chkShowTrainImageMask.Text = LocalizeString("RkMMShowTrainImageMask");
			chkShowTrainShapeModels.Text = LocalizeString("Rk1220");
			chkShowTrainRegion.Text = LocalizeString("RkMMShowTrainRegion");
			radShowInputImage2.Text = LocalizeString("Rk1232");
			
			// tabs
			tpgSettings.Text = LocalizeString("Rk1003");
			tpgSearchRegion.Text = LocalizeString("Rk1006");
			tpgGraphics.Text = LocalizeString("Rk1007");
			tpgResults.Text = LocalizeString("Rk1008");
			tpgMultiParams.Text = LocalizeString("RkMMMultiParamsTab");
			tpgPMRunParams.Text = LocalizeString("RkMMPMRunParamsTab");
			chkCoarseAcceptThreshold.Text = LocalizeString("RkCoarseAcceptThresholdEnabled");
			chkRunAutoEdgeThreshold.Text = LocalizeString("RkAutoEdgeThreshold");

		
			lblRunMode.Text = LocalizeString("RkRunMode");
			cboRunMode.Text = LocalizeString("RkSearchImage");
			grpMasterProperties.Text = LocalizeString("RkMMMasterPatternProperties");
			// Labels and the inputs beside them get the same tooltip key, so hovering over either
			// one shows the same help text.
			SetToolTip(grpMasterProperties, "RkMMMasterPatternPropertiesTip");
			lblCoarseGrainLimit.Text = LocalizeString("RkMMGrainLimitCoarse");
			SetToolTip(lblCoarseGrainLimit, "RkMMGrainLimitCoarseTip");
			SetToolTip(numCoarseGrainLimit, "RkMMGrainLimitCoarseTip");
			lblFineGrainLimit.Text = LocalizeString("RkMMGrainLimitFine");
			SetToolTip(lblFineGrainLimit, "RkMMGrainLimitFineTip");
			SetToolTip(numFineGrainLimit, "RkMMGrainLimitFineTip");
			lblTrainAlgorithm.Text = LocalizeString("RkMMTrainAlgorithm");
			SetToolTip(lblTrainAlgorithm, "RkMMTrainAlgorithmTip");
			SetToolTip(cboTrainAlgorithm, "RkMMTrainAlgorithmTip");
			btnFindFinest.Text = LocalizeString("RkMMFindFinest");
			SetToolTip(btnFindFinest, "RkMMFindFinestTip");
			btnTrain.Text = LocalizeString("RkMMMultiTrain");
			SetToolTip(btnTrain, "RkMMMultiTrainTip");
			btnSaveOperator.Text = LocalizeString("RkMMSaveOperator");
			SetToolTip(btnSaveOperator, "RkMMSaveOperatorTip");
			btnLoadOperator.Text = LocalizeString("RkMMLoadOperator");
			SetToolTip(btnLoadOperator, "RkMMLoadOperatorTip");
			lblPatterns.Text = LocalizeString("RkMMRunnablePatterns");
			SetToolTip(lblPatterns, "RkMMRunnablePatternsTip");
			SetToolTip(lstPatterns, "RkMMRunnablePatternsTip");
			lblPatternQueue.Text = LocalizeString("RkMMSearchOrderQueue");
			SetToolTip(lblPatternQueue, "RkMMSearchOrderQueueTip");
			SetToolTip(lstQueue, "RkMMSearchOrderQueueTip");
			lblRuntimeMode.Text = LocalizeString("RkMMRuntimeMode");
			SetToolTip(lblRuntimeMode, "RkMMRuntimeModeTip");
			SetToolTip(cboRuntimeMode, "RkMMRuntimeModeTip");
			chkReportResultsFromOnePattern.Text = LocalizeString("RkMMReportResultsFromOnePattern");
			SetToolTip(chkReportResultsFromOnePattern, "RkMMReportResultsFromOnePatternTip");
			chkUseXYOverlapBetweenPatterns.Text = LocalizeString("RkMMUseXYOverlapBetweenPatterns");
			SetToolTip(chkUseXYOverlapBetweenPatterns, "RkMMUseXYOverlapBetweenPatternsTip");
			lblConfusionThreshold.Text = LocalizeString("RkMMConfusionThreshold");
			SetToolTip(lblConfusionThreshold, "RkMMConfusionThresholdTip");
			SetToolTip(numConfusionThreshold, "RkMMConfusionThresholdTip");
			lblStatWindowLength.Text = LocalizeString("RkMMStatisticsWindowLength");
			SetToolTip(lblStatWindowLength, "RkMMStatisticsWindowLengthTip");
			SetToolTip(numStatWindowLength, "RkMMStatisticsWindowLengthTip");
			btnResetResultStatistics.Text = LocalizeString("RkMMResetResultStatistics");
			SetToolTip(btnResetResultStatistics, "RkMMResetResultStatisticsTip");
			grpInputImage.Text = LocalizeString("RkMMInputImage");
			SetToolTip(grpInputImage, "RkMMInputImageTip");
			chkShowInputImage.Text = LocalizeString("RkMMShowInputImage");
			SetToolTip(chkShowInputImage, "RkMMShowInputImageTip");
			chkShowSearchImageMask.Text = LocalizeString("RkMMShowSearchImageMask");
			SetToolTip(chkShowSearchImageMask, "RkMMShowSearchImageMaskTip");
			chkShowSearchRegion.Text = LocalizeString("RkMMShowSearchRegion");
			SetToolTip(chkShowSearchRegion, "RkMMShowSearchRegionTip");
			chkShowPatternTrainImage.Text = LocalizeString("RkMMShowTrainImage");
			SetToolTip(chkShowPatternTrainImage, "RkMMShowTrainImageTip");
			chkShowTrainRegion.Text = LocalizeString("RkMMShowTrainRegion");
			SetToolTip(chkShowTrainRegion, "RkMMShowTrainRegionTip");
			chkShowPatternOrigin.Text = LocalizeString("RkMMShowOrigin");
			SetToolTip(chkShowPatternOrigin, "RkMMShowOriginTip");
			SetToolTip(chkShowTrainRegion, "RkMMShowTrainRegionTip");
			SetToolTip(chkShowTrainImageMask, "RkMMShowTrainImageMaskTip");
			SetToolTip(chkShowResultShapeModels, "RkMMShowTrainShapeModelsTip");

			SetToolTip(btnAdd, "RkMMAddTip");
			SetToolTip(btnRemove, "RkMMRemoveTip");
			SetToolTip(btnMoveUp, "RkMMMoveUpTip");
			SetToolTip(btnMoveDown, "RkMMMoveDownTip");
			SetToolTip(btnAddAll, "RkMMAddAllTip");
			SetToolTip(btnRemoveAll, "RkMMRemoveAllTip");
			SetToolTip(grpSelectedPattern, "RKMMSelectedPatternTip");
		// results tab
			SetToolTip(grpResults, "Rk1102");
		// diagnostics tab
			SetToolTip(grpDiagnostics, "Rk1072");

			SetToolTip(btnTrain, "RkMMMultiTrainTip");

			// The same key "Rk1111" is used for the angle, scale, scale X and scale Y buttons, so
			// all four show one shared tooltip.
			SetToolTip(btnAngle, "Rk1111");
			SetToolTip(lblAngle, "Rk1132");
			SetToolTip(btnScaleY, "Rk1111");
			SetToolTip(lblScaleY, "Rk1133");
			SetToolTip(btnScaleX, "Rk1111");
			SetToolTip(lblScaleX, "Rk1134");
			SetToolTip(lblScale, "Rk1135");
			SetToolTip(btnScale, "Rk1111");
			SetToolTip(chkShowDiagSearchRegion, "Rk1073");
			SetToolTip(chkShowMatchFeatures, "Rk1074");
			SetToolTip(lblTopSearchRegionMode, "Rk1078");
			SetToolTip(cboSearchRegionMode, "Rk1078");
			SetToolTip(lblTopRunAlg, "Rk1079");
			SetToolTip(cboRunAlg, "Rk1079");
			SetToolTip(chkGrainLimitsUsePattern, "Rk1082");
			SetToolTip(lblLeftRunTimeCoarse, "Rk1083");
			SetToolTip(numRunTimeCoarse, "Rk1083");
			SetToolTip(lblLeftRunTimeFine, "Rk1084");
			SetToolTip(numRunTimeFine, "Rk1084");
			SetToolTip(chkShowCoarseFeatures, "Rk1100");
			SetToolTip(chkShowFineFeatures, "Rk1101");
			SetToolTip(chkShowCoordinateAxes, "Rk1103");
			SetToolTip(chkShowResultOrigins, "Rk1104");
			SetToolTip(chkShowResultRegions, "Rk1105");
			SetToolTip(chkTimeoutEnabled, "Rk1109");

			SetToolTip(numAngleLow, "Rk1115");
			SetToolTip(numScaleLow, "Rk1116");
			SetToolTip(numScaleXLow, "Rk1117");
			SetToolTip(numScaleYLow, "Rk1118");
			SetToolTip(numAngleHigh, "Rk1119");
			SetToolTip(numScaleHigh, "Rk1120");
			SetToolTip(numScaleXHigh, "Rk1121");
			SetToolTip(numScaleYHigh, "Rk1122");
			SetToolTip(numAngleOverlap, "Rk1123");
			SetToolTip(numScaleOverlap, "Rk1124");
			// Every overlap field except the angle one (scale, scale X and scale Y) uses "Rk1124".
			SetToolTip(numScaleXOverlap, "Rk1124");
			SetToolTip(numAngleNominal, "Rk1126");
			SetToolTip(numScaleNominal, "Rk1127");
			SetToolTip(numScaleXNominal, "Rk1128");
			SetToolTip(numScaleYNominal, "Rk1129");
			SetToolTip(numScaleYOverlap, "Rk1124");

			SetToolTip(lblLeftContrastThreshold, "Rk1140");
			SetToolTip(numContrastThreshold, "Rk1140");
			SetToolTip(lblLeftOutsideRegionThreshold, "Rk1240");
			SetToolTip(numOutsideRegionThreshold, "Rk1240");
			SetToolTip(lblRightTimeout, "Rk1141");
			SetToolTip(numTimeout, "Rk1141");
			SetToolTip(lblLeftAcceptThreshold, "Rk1142");
			SetToolTip(numAcceptThreshold, "Rk1142");
			SetToolTip(chkeScoreUsingClutter, "Rk1143");
			SetToolTip(lblLeftXYOverlap, "Rk1144");
			SetToolTip(numXYOverlap, "Rk1144");
			SetToolTip(lblLeftNumberToFind, "Rk1145");
			SetToolTip(numNumberToFind, "Rk1145");
			SetToolTip(radShowInputImage1, "Rk1188");
			SetToolTip(lblShowInputImg, "RkTipShowInputImage");
			SetToolTip(radShowInputImage, "Rk1189");
			SetToolTip(radShowInputImage2, "Rk1204");
			SetToolTip(chkShowDiagSearchImageMask, "Rk1193");
			SetToolTip(chkShowTrainShapeModels, "Rk1221");

			SetToolTip(chkRunAutoEdgeThreshold, "RkAutoEdgeThresholdTip");
			SetToolTip(chkCoarseAcceptThreshold, "RkCoarseAcceptThresholdEnabledTip");
			SetToolTip(numRunEdgeThreshold, "RkRunEdgeThresholdTip");
			SetToolTip(numCoarseAcceptThreshold, "RkCoarseAcceptThresholdTip");
		}
		#endregion Standard interface

		#region Constructor and local implementation

		/// <summary>
		/// Flag object created once per control instance. Nothing else in this class's code reads
		/// it.
		/// </summary>
		CogInUseFlag mUpdatingControlFromData = new CogInUseFlag();
		/// <summary>
		/// Gets one entry for each CreateGate call. Being readonly, the list object itself is never
		/// swapped, so every gate created stays reachable through this field.
		/// </summary>
		readonly List<ICogGate> mGates = new List<ICogGate>();
		/// <summary>
		/// Pairs a button with one numeric field. It starts empty here, and entries can only be
		/// added by code outside this class's listing.
		/// </summary>
		readonly Dictionary<Button, CogNumericUpDown> mDegRadMap = new Dictionary<Button, CogNumericUpDown>();
		/// <summary>
		/// Both indexes start at -1, the value a WinForms ListBox reports when no item is selected.
		/// </summary>
		int mSelectedIndex = -1;
		int mQueueSelectedIndex = -1;

		/// <summary>
		/// Order matters here: InitializeComponent must come first so every control field is
		/// non-null before the initializers and LocalizeStrings use it.
		/// </summary>
		public CogPMAlignMultiEditV2() : base(false)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			InitializeLblControlState();
			InitializeGridPatterns();
			InitializeCboTrainAlg();
			InitializeCboSearchRegionMode();
			InitializeCboRunAlg();
			InitializeCboRunMode();
			InitializeCoarseAcceptThreshold();
			InitializeRunParamsGrainLimitsControls();
			InitializeZoneAngleControls();
			InitializeZoneScaleControls();
			InitializeZoneScaleXControls();
			InitializeZoneScaleYControls();
			InitializeCtrlToolRegionSearch();
			InitializeRunAutoEdgeThreshold();
			InitializeCogResults();
			// Hooks the base control's ShapeClick event to recordsDisplayShapeClick, so display
			// shape clicks reach this editor's handler.
			base.ShapeClick += recordsDisplayShapeClick;
			// load the strings
			LocalizeStrings();

			//Initialize The view cache
			mEnabledPatternsNames = new ArrayList();
			mInQueuePatternsNames = new ArrayList();
			mEnabledPatternsUniqueIDs = new ArrayList();
			// After the last cache list is created, six gates are made, one per subject path. The
			// coarse and fine grain-limit paths share the GrainLimits_Changed handler, and the
			// RuntimeMode path ends up in RuntimeModeEnablement.
			mInQueuePatternsUniqueIDs = new ArrayList();
			((ICogChangedEvent) CreateGate("Operator.Trained")).Changed += Trained_Changed;
			((ICogChangedEvent) CreateGate("Operator.SelectedIndex")).Changed += SelectedIndex_Changed;
			((ICogChangedEvent) CreateGate("Operator.GrainLimitCoarse")).Changed += GrainLimits_Changed;
			((ICogChangedEvent) CreateGate("Operator.GrainLimitFine")).Changed += GrainLimits_Changed;
			((ICogChangedEvent) CreateGate("Operator.TrainAlgorithm")).Changed += TrainAlgorithm_Changed;
			((ICogChangedEvent) CreateGate("RunParams.RuntimeMode")).Changed += RuntimeMode_Changed;
		}

		protected override void SubjectInUseChanged()
		{
			// The base handling runs first, and then the optional delegate is called, before any
			// controls change.
			base.SubjectInUseChanged();
			if (mSubjectInUseChangedDelegate != null)
				mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
			// The grid is locked in three ways: the grid control itself, its tool strip through
			// ForceDisableToolStrip, and its inner DataGridView. That way no part of it stays
			// clickable while the subject is in use.
			gridPatterns.Enabled = !SubjectInUse;
			gridPatterns.ForceDisableToolStrip = SubjectInUse;
			gridPatterns.DataGridView.Enabled = !SubjectInUse;
			// Each of the ten editing buttons is enabled exactly when the subject is not in use.
			// Setting SubjectInUse back to false re-enables all of them together.
			btnAdd.Enabled = !SubjectInUse;
			btnRemove.Enabled = !SubjectInUse;
			btnMoveDown.Enabled = !SubjectInUse;
			btnMoveUp.Enabled = !SubjectInUse;
			btnAddAll.Enabled = !SubjectInUse;
			btnRemoveAll.Enabled = !SubjectInUse;
			btnTrain.Enabled = !SubjectInUse;
			btnSaveOperator.Enabled = !SubjectInUse;
			btnLoadOperator.Enabled = !SubjectInUse;
			btnFindFinest.Enabled = !SubjectInUse;
		}
		/// <summary>
		/// The confusion threshold is disabled only for the PatternWithoutConfusionScore runtime
		/// mode and enabled for every other mode. If Subject or Subject.Operator is null, the
		/// method returns without changing the control.
		/// </summary>
		void RuntimeModeEnablement()
		{
			if (Subject != null)
			{
				if (Subject.Operator != null)
				{
					// Although the null check is on Operator, the mode is read from
					// Subject.RunParams.
					if (Subject.RunParams.RuntimeMode == CogPMAlignMultiRuntimeModeConstants.PatternWithoutConfusionScore)
					{
						numConfusionThreshold.Enabled = false;
					}
					else
					{
						numConfusionThreshold.Enabled = true;
					}
				}
			}
		}
		/// <summary>
		/// Runs as the gate handler for RunParams.RuntimeMode, so it can be called from a thread
		/// other than the one that owns the control.
		/// </summary>
		void RuntimeMode_Changed(object sender, CogChangedEventArgs e)
		{
			// Controls may only be changed on their owning thread. Invoke calls this same handler
			// again, synchronously, on that thread. The return that follows stops the
			// worker-thread call from also changing the control.
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(RuntimeMode_Changed), new object[] {sender, e});
				return;
			}
			RuntimeModeEnablement();
		}
		/// <summary>
		/// Gives the subject's Results, or null when there is no Subject, so callers must handle
		/// null before reading from it.
		/// </summary>
		CogPMAlignMultiResults Results
		{
			get
			{
				AssertSafe();
				return Subject == null ? null : Subject.Results;
			}
		}

		#endregion Constructor and local implementation
	}
}
