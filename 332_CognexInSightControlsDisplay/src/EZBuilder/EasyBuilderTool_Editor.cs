/*
 * Declares the tag strings that ParseFields matches cell tags against, the allowed CellFormat
 * property names, the pass and fail colours for result graphics, the event constants and the
 * backing fields for all recorded locations and lists. Every location field starts as Invalid, so
 * a role the tool's cells never tag reports IsValid false, and the members that use it skip their
 * reads and writes. The lists and the dictionary are created once and filled by ParseFields and
 * the Add helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    partial class EasyBuilderTool
    {
        /// <summary>
        /// Input and Output are prefixes: ParseFields writes its case labels as Input + ":Fixture"
        /// and similar, and these concatenate to the same text as InputFixture and the other full
        /// constants.
        /// </summary>
        internal const String Input = "Input";
        internal const String InputFixture = "Input:Fixture";
        internal const String InputPoint = "Input:Point";
        internal const String InputCircle = "Input:Circle";
        internal const String InputLine = "Input:Line";
        internal const String InputCross = "Input:Cross";
        internal const String InputImage = "Input:Image";
        internal const String OutputImage = "Output:Image";
        internal const String InputMaskImage = "Input:MaskImage";
        internal const String OutputMaskImage = "Output:MaskImage";
        internal const String ShowImageTag = "ShowImage";
        internal const String ShowMaskImageTag = "ShowMaskImage";
        internal const String Output = "Output";
        internal const String OutputFixture = "Output:Fixture";
        internal const String OutputFixtureColor = "Output:FixtureColor";
        internal const String OutputFixtureWithLabel = "Output:FixtureWithLabel";
        internal const String OutputPoint = "Output:Point";
        internal const String OutputPointColor = "Output:PointColor";
        internal const String OutputPointStatus = "Output:PointStatus";
        internal const String OutputCircle = "Output:Circle";
        internal const String OutputCircleColor = "Output:CircleColor";
        internal const String OutputCircleStatus = "Output:CircleStatus";
        internal const String OutputCross = "Output:Cross";
        internal const String OutputCrossColor = "Output:CrossColor";
        internal const String OutputLine = "Output:Line";
        internal const String OutputLineColor = "Output:LineColor";
        internal const String OutputLineStatus = "Output:LineStatus";
        internal const String OutputDistance = "Output:Distance";
        internal const String OutputArc = "Output:Arc";
        internal const String OutputArcColor = "Output:ArcColor";
        internal const String OutputRegion = "Output:Region";
        internal const String OutputRegionColor = "Output:RegionColor";
        internal const String OutputRegionStatus = "Output:RegionStatus";
        internal const String OutputString = "Output:String";
        internal const String OutputStringColor = "Output:StringColor";
        internal const String DisplayFixture = "Display:Fixture";
        internal const String DisplayFixtureWithScore = "Display:FixtureWithScore";
        internal const String DisplayFixtureWithFound = "Display:FixtureWithFound";
        internal const String DisplayFixtureWithScoreScale = "Display:FixtureWithScoreScale";
        internal const String DisplayFixtureWithScoreScaleFound = "Display:FixtureWithScoreScaleFound";
        internal const String DisplayPoint = "Display:Point";
        internal const String DisplayCircle = "Display:Circle";
        internal const String DisplayLine = "Display:Line";
        internal const String DisplayArc = "Display:Arc";
        internal const String DisplayRegion = "Display:Region";
        internal const String DisplayString = "Display:String";
        /// <summary>
        /// The tags are matched exactly and case-sensitively in the ParseFields switch, including
        /// the spaces in values such as "Tool Pass".
        /// </summary>
        internal const String FocusTag = "Focus";
        internal const String OnlineFocusTag = "OnlineFocus";
        internal const String InputCalibrationTag = "Input:Calibration";
        internal const String ErrorStringTag = "ErrorString";
        internal const String EnableTag = "Enable";
        internal const String EnabledStatusTag = "EnabledStatus";
        /// <summary>
        /// GetSignals and IsTagExposed also compare map items against this Result tag, not only
        /// ParseFields.
        /// </summary>
        internal const String ResultTag = "Result";
        internal const String ResultStringTag = "ResultString";
        internal const String ToolPassTag = "Tool Pass";
        internal const String ToolFailTag = "Tool Fail";
        internal const String ToolScoreTag = "Score";
        internal const String ToolStatusTag = "Tool Status";
        internal const String PassFailTag = "Pass/Fail";
        internal const String ExecutionTimeTag = "ExecutionTime";
        internal const String MinLimitTag = "MinLimit";
        internal const String MaxLimitTag = "MaxLimit";
        internal const String InvertLimitTag = "InvertLimit";
        internal const String ListStartTag = "ListStart";
        internal const String ListEndTag = "ListEnd";
        internal const String ListIndexTag = "ListIndex";
        internal const String PassesTag = "Passes";
        internal const String FailuresTag = "Failures";
        internal const String ErrorsTag = "Errors";
        internal const String ResetCountersTag = "ResetCounters";
        internal const String ShowResultsTag = "ShowResults";
        internal const String ShowGraphicsTag = "ShowGraphics";
        internal const String ShowTag = "Show";
        internal const String ExportTag = "Export";
        internal const String ForceShowResultGraphicsTag = "ForceShowResultGraphics";
        internal const String NumPixelsTag = "NumPixels";
        internal const String ShowDetailsTag = "ShowDetails";
        internal const String EventInputTag = "EventInput";
        internal const String EventInputEventTag = "EventInputEvent";
        internal const String ResultImageTag = "ResultImage";
        /// <summary>
        /// Public, unlike most tags here. In ParseFields, MathOnly, EZViewOnly and Export all add
        /// the cell to the export list.
        /// </summary>
        public const String MathOnlyTag = "MathOnly";
        public const String EZViewOnlyTag = "EZViewOnly";
        /// <summary>
        /// In GetSignals this tag keeps an edit cell out of the signal list.
        /// </summary>
        public const String NotDisplayedTag = "NotDisplayed";
        internal const String ChartTag = "Chart";
        internal const String UnitsTag = "Units";
        internal const String RegionTypeSelectTag = "RegionTypeSelect";
        internal const String SelectedTabTag = "SelectedTab";
        internal const String ModelRegionTag = "Model";
        internal const String TrainModelTag = "TrainModel";
        internal const String RetrainModelTag = "RetrainModel";
        internal const String DeleteModelTag = "DeleteModel";
        internal const String ShowModelRegionTag = "ShowModelRegion";
        internal const String ShowModelImageTag = "ShowModelImage";
        internal const String TrainFontTag = "Font";
        internal const String FontSelectTag = "FontSelect";
        internal const String FontReferenceTag = "FontReference";
        internal const String OcrMaxTag = "OCRMax";
        internal const String OcrMaxAutoTuneTag = "OCRMaxAutoTune";
        internal const String TabTag = "Tab";
        internal const String ExtractColorSelectTag = "ExtractColorSelect";
        internal const String ExtractColorReferenceTag = "ExtractColorLibReference";
        internal const String ExtractColorLibraryTag = "ExtractColorLib";
        internal const String ExtractColorTag = "ExtractColor";
        internal const String MatchColorSelectTag = "MatchColorSelect";
        internal const String MatchColorLibraryTag = "MatchColorLib";
        internal const String MatchColorReferenceTag = "MatchColorLibReference";
        internal const String TableUnitsTag = "TableUnits";
        internal const String ResultCellRefTag = "ResultCellRef";
        internal const String EditExpressionTag = "EditExpression";
        internal const String IncludeInJobPassTag = "IncludeInJobPass";
        internal const String DescriptionTag = "Description";
        /// <summary>
        /// Point edit cells with this tag are left out of the signal list entirely.
        /// </summary>
        internal const String PlotNameLocationTag = "PlotNameLocation";
        /// <summary>
        /// Region edit cells with this tag get the arc name instead of the region name in signals.
        /// </summary>
        internal const String AnnulusArcRegionTag = "AnnulusArc";
        internal const String EditingTag = "Editing";
        internal const String TrainedFeaturesTag = "TrainedFeatures";
        /// <summary>
        /// The trailing colon is part of the prefix; ParseCellFormatTag tests for it and reads the
        /// text after the first colon.
        /// </summary>
        internal const String CellFormatTag = "CellFormat:";

        // Do not localize the following property name array, the cell format is exported in ForteFP and LivePlatform and must be in English
        readonly string[] CellFormatProperties = {"FNM", "FST", "FSZ", "LW", "TSM"};

        /// <summary>
        /// GetResultGraphics uses the first colour pair for passing tools and the second pair for
        /// failing ones; fixture connection lines always take the pass colours.
        /// </summary>
        readonly Color PassColor = SolmetorColorHelper.InSightToARGB(InSightColors.HIGREEN);
        readonly Color SelectedPassColor = SolmetorColorHelper.InSightToARGB(InSightColors.TEXT_OK);
        readonly Color FailColor = SolmetorColorHelper.InSightToARGB(InSightColors.RED);
        readonly Color SelectedFailColor = SolmetorColorHelper.InSightToARGB(InSightColors.TEXT_ERR);

        /// <summary>
        /// Mark a tool to be deleted.
        /// </summary>
        internal Boolean ToBeDeleted
        {
            get { return mToBeDeleted; }
            set { mToBeDeleted = value; }
        }
        /// <summary>
        /// Only stored and returned through ToBeDeleted; this class never reads it.
        /// </summary>
        private Boolean mToBeDeleted = false;

        /// <summary>
        /// The event formula adds EventValueForDiscreteInput0 minus the number of leading list box
        /// entries to the list box reference; GetEventInputEventExpression and
        /// AdjustEventInputEventExpressionForSkippedInputs both use it.
        /// </summary>
        internal const Int32 EventValueForDiscreteInput0 = 49;

        /// <summary>
        /// The event value emitted when the list box is at index 1 and a tune button is present.
        /// </summary>
        internal const Int32 EventValueForTuneButton = 135;

        /// <summary>
        /// Null unless SetToolConfig loaded settings; AllowResultOutput reads it with a null check.
        /// </summary>
        Cognex.InSight.Internal.SolmetorEzToolSettings mSettings = null;

        /// <summary>
        /// Untyped list filled by AddInput; GetInputs, AssignInput and GetSourceTools treat its
        /// entries as EasyEditRange.
        /// </summary>
        readonly ArrayList mInputList = new ArrayList();

        /// <summary>
        /// Only shape cells not tagged Hidden whose expression starts with Edit; its order is the
        /// row-major scan order that SetEditGraphic's instance counting also follows.
        /// </summary>
        readonly List<SolmetorCell> mEditShapeCells = new List<SolmetorCell>();
        /// <summary>
        /// Ordered edit-control entries, filled by ParseFields and changed later by
        /// RestoreEditControl, UpdateEditCells and AddInputControls.
        /// </summary>
        readonly List<EditCellLocation> mEditCells = new List<EditCellLocation>();
        readonly List<SolmetorCellLocation> mExportCells = new List<SolmetorCellLocation>();
        readonly List<SolmetorCellLocation> mChartCells = new List<SolmetorCellLocation>();
        readonly List<SolmetorCellLocation> mEditExpressionCells = new List<SolmetorCellLocation>();
        readonly List<SolmetorCellLocation> mResultCellRefCells = new List<SolmetorCellLocation>();
        readonly List<SolmetorCellLocation> mTabCells = new List<SolmetorCellLocation>();

        /// <summary>
        /// Maps each cell to the validated format names from its single CellFormat tag.
        /// </summary>
        readonly Dictionary<SolmetorCellLocation, ArrayList> mCellFormatCells = new Dictionary<SolmetorCellLocation, ArrayList>();

        /// <summary>
        /// When valid, this location is the only model image location FindModelImageLocations
        /// returns.
        /// </summary>
        public SolmetorCellLocation TrainedFeaturesLocation { get; set; } = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mEnableLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mEnabledStatusLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mEventInputEventLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mEventInputLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Set by ParseFields from the ResultsOrder tag, or by AddResultsOrderToSnippet after it
        /// creates the cell.
        /// </summary>
        public SolmetorCellLocation ResultsOrderLocation { get; set; } = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mResultLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mResultStringLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mListStartLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mListEndLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mListIndexLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mPassesLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mFailuresLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mErrorsLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mResetCountersLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mShowResultsLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mShowGraphicsLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mFocusLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mOnlineFocusLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mForceShowResultGraphicsLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mSelectedTabLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mTableUnitsLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mEditingLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mCalibrationUnitsLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mCalibrationLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mErrorStringLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mExecutionTimeLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mImageInputLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Kept in tag order; the ShowImage cell stores a 1-based position in this list.
        /// </summary>
        readonly List<SolmetorCellLocation> mImageOutputs = new List<SolmetorCellLocation>();

        SolmetorCellLocation mShowImageLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mMaskImageInputLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Kept in tag order; the ShowMaskImage cell stores a 1-based position in this list.
        /// </summary>
        readonly List<SolmetorCellLocation> mMaskImageOutputs = new List<SolmetorCellLocation>();

        SolmetorCellLocation mShowMaskImageLocation = SolmetorCellLocation.Invalid;

        readonly List<EasyEditCross> mFixtureOutputs = new List<EasyEditCross>();
        readonly List<EasyEditCross> mDisplayFixtures = new List<EasyEditCross>();
        /// <summary>
        /// The first entry supplies the geometry text in ResultString when result output is
        /// allowed.
        /// </summary>
        readonly List<EasyEditRange> mOutputList = new List<EasyEditRange>();
        readonly List<EasyEditRange> mDisplayOutputList = new List<EasyEditRange>();

        SolmetorCellLocation mIncludeInJobPass = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mToolPassLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mToolFailLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mToolScoreLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mToolStatusLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mPassFailLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mMinLimitLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mMaxLimitLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mInvertLimitLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mShowDetailsLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mRegionTypeLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mNumPixelsLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mModelRegionLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mTrainModelLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mRetrainModelLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mDeleteModelLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mShowModelRegionLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mShowModelImageLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mFontLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mFontSelectLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mFontReferenceLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mOcrMaxLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mOcrMaxAutoTuneLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mExtractColorSelectLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mExtractColorReferenceLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mExtractColorLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mMatchColorSelectLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mMatchColorReferenceLocation = SolmetorCellLocation.Invalid;
    }
}
