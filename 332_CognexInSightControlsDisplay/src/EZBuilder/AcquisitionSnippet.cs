/*
 * Binds an easy-builder acquisition snippet to the spreadsheet cells that hold its settings, and
 * prepares those cells after the snippet is loaded. The constructor resolves each tagged setting
 * cell once through FindTaggedLocation and fills two lookup sets: cells editable in Live mode and
 * cells whose symbolic tags the lite UI may show. The location properties and the two query
 * methods only read those cached values. Init must be called after construction: it writes default
 * values for exposure, trigger delay, row count, focus and gain, assigns symbolic tags and places
 * default exposure, focus and white balance regions. A separate routine trims the trigger and
 * light-control list boxes, writes mapping formulas and marks the cells so that later calls skip
 * the trimming.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System.Globalization;
using Cognex.Common;
using System.Resources;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Internal.Focus;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// An <see cref="EasyBuilderSnippet"/> subclass.  This class represents the Acquisition Easy Builder snippet
    /// </summary>
    public class AcquisitionSnippet : EasyBuilderSnippet
    {
        /// <summary>
        /// Marker text appended to the easy tag of the trigger and light-control cells once their
        /// list boxes have been trimmed; CheckAndRemoveHiddenParametersForIS2000 skips a cell whose
        /// easy tag already contains it, so the trimming is never applied twice to the same cell.
        /// </summary>
        private const string Abbreviated523Tag = "Abbreviated_5.2.3";

        /// <summary>
        /// A tag that marks the location of the trigger type map table
        /// </summary>
        private const string TriggerTypeMapTag = "TriggerTypeMap";

        /// <summary>
        /// A tag that marks the location of the trigger delay enabled cell
        /// </summary>
        private const string TriggerDelayEnabledTag = "TriggerDelayEnabled";

        /// <summary>
        /// A tag that marks the location of the table that maps light control modes to positions
        /// </summary>
        private const string LightControlModeMapTag = "LightControlModeMap";

        /// <summary>
        /// The index of the Camera Trigger Type
        /// </summary>
        private const int CameraTriggerType = 0;

        /// <summary>
        /// The index of the Network Trigger Type
        /// </summary>
        private const int NetworkTriggerType = 99;


        /// <summary>
        /// These two have no initializer, so the constructor's tag lookup is their only value; a
        /// missing ClipMode or AcquisitionDuration tag leaves whatever FindTaggedLocation returns
        /// for a failed lookup.
        /// </summary>
        readonly SolmetorCellLocation mClipModeLocation;
        readonly SolmetorCellLocation mAcquisitionDurationLocation;

        /// <summary>
        /// Locations the user may change while in Live mode, queried through CanEditInLiveMode;
        /// filled once in the constructor and not changed anywhere else in this class.
        /// </summary>
        readonly HashSet<SolmetorCellLocation> mEditableInLiveMode = new HashSet<SolmetorCellLocation>();
        /// <summary>
        /// Locations whose symbolic tags the lite UI may show, queried through
        /// IsSymbolicTagAllowedOnLiteUI; filled once in the constructor, and because it is a set,
        /// repeated entries collapse into one.
        /// </summary>
        readonly HashSet<SolmetorCellLocation> mSymbolicTagsAllowedOnLiteUI = new HashSet<SolmetorCellLocation>();
        #region Cell Location Parameters
        /// <summary>
        /// Read by ExposureLinePeriodErrorString to fetch the conflict message text from the
        /// results.
        /// </summary>
        SolmetorCellLocation mExposureLinePeriodErrorStringLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Each location below starts as Invalid and is overwritten in the constructor with the
        /// result of a tag lookup, so a setting the snippet does not contain is left with an
        /// invalid location.
        /// </summary>
        readonly SolmetorCellLocation mAutoExposureModeLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mMaxExposureLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mTargetBrightnessLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mTargetImageBrightnessLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mExposureRegionLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mExposureTimeLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mFocusRegionLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mFocusControlsLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mFocusPositionLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mAutofocusLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mAutofocusOffsetLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mSaveFocusPositionWithJobLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mAutofocusOnJobLoadLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mLightIntensityLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mLatchedLightIntensityLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mGainLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mWhiteBalanceRegionLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mWhiteBalanceLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mStartRowLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mNumberOfRowsLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mTriggerDelayLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mTriggerIntervalLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mLineDelayLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mStepsPerLineLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mLinePeriodLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mLineTriggerTypeLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mBufferOverrunCountLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mEncoderCountLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mLineCountLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mLineOverrunCountLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mStepsPerSecondLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mFramesPerSecondLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mTriggerLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mLightControlModeLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mLightControlLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mRedLightIntensityLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mNowLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mTimeStampLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mDateLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mTimeLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mWindowModeLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mCalculatedExposureTimeLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Not readonly because CheckAndRemoveHiddenParametersForIS2000 writes and tags a default
        /// map cell and then looks this location up again; mTriggerDelayEnabledLocation and
        /// mLightControlModeMapLocation are re-read the same way.
        /// </summary>
        SolmetorCellLocation mTriggerTypeMapLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mTriggerDelayEnabledLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mLightControlModeMapLocation = SolmetorCellLocation.Invalid;

        readonly SolmetorCellLocation mHdrModeLocation = SolmetorCellLocation.Invalid;
        readonly SolmetorCellLocation mHdrKernelSizeLocation = SolmetorCellLocation.Invalid;

        #endregion
        /// <summary>
        /// The base constructor runs first; mEasyBuilderSystem must already expose InSight.Sensor
        /// here because the color check below reads its processor constants. All lookups run before
        /// the sets are filled, since the sets copy the already resolved field values.
        /// </summary>
        internal AcquisitionSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange) : base(ezSystem, cellRange)
        {
            #region Cached Cell Locations
            mTriggerLocation = FindTaggedLocation("Trigger");
            mTriggerDelayLocation = FindTaggedLocation("TriggerDelay");
            mTriggerIntervalLocation = FindTaggedLocation("TriggerInterval");

            mExposureTimeLocation = FindTaggedLocation("ExposureTime");
            mAutoExposureModeLocation = FindTaggedLocation("AutoExposureMode");
            mMaxExposureLocation = FindTaggedLocation("MaxExposure");
            mTargetBrightnessLocation = FindTaggedLocation("TargetBrightness");
            mTargetImageBrightnessLocation = FindTaggedLocation("TargetImageBrightness");

            mStartRowLocation = FindTaggedLocation("StartRow");
            mNumberOfRowsLocation = FindTaggedLocation("NumberOfRows");

            mLightControlModeLocation = FindTaggedLocation("LightControlMode");
            mLightControlLocation = FindTaggedLocation("LightControl");

            mExposureRegionLocation = FindTaggedLocation("ExposureRegion");
            mFocusRegionLocation = FindTaggedLocation("FocusRegion");
            mWhiteBalanceRegionLocation = FindTaggedLocation("WhiteBalanceRegion");

            mWhiteBalanceLocation = FindTaggedLocation("WhiteBalance");

            mLightIntensityLocation = FindTaggedLocation("LightIntensity");
            mLatchedLightIntensityLocation = FindTaggedLocation("LatchedLightIntensity");

            mFramesPerSecondLocation = FindTaggedLocation("FramesPerSecond");

            mFocusControlsLocation = FindTaggedLocation("FocusControls");
            mFocusPositionLocation = FindTaggedLocation("FocusPosition");
            mAutofocusLocation = FindTaggedLocation("Autofocus");
            mAutofocusOffsetLocation = FindTaggedLocation("AutofocusOffset");
            // The save-focus-with-job setting is found under the FocusPersist tag, not under a tag
            // that matches its field name.
            mSaveFocusPositionWithJobLocation = FindTaggedLocation("FocusPersist");
            mAutofocusOnJobLoadLocation = FindTaggedLocation("AutofocusOnJobLoad");

            mGainLocation = FindTaggedLocation("Gain");

            mLineDelayLocation = FindTaggedLocation("LineDelay");
            mLineTriggerTypeLocation = FindTaggedLocation("LineTriggerType");
            mStepsPerLineLocation = FindTaggedLocation("StepsPerLine");
            mLinePeriodLocation = FindTaggedLocation("LinePeriod");

            mBufferOverrunCountLocation = FindTaggedLocation("BufferOverrunCount");
            mEncoderCountLocation = FindTaggedLocation("EncoderCount");
            mLineCountLocation = FindTaggedLocation("LineCount");
            mLineOverrunCountLocation = FindTaggedLocation("LineOverrunCount");
            mStepsPerSecondLocation = FindTaggedLocation("StepsPerSecond");

            mClipModeLocation = FindTaggedLocation("ClipMode");
            mAcquisitionDurationLocation = FindTaggedLocation("AcquisitionDuration");

            // The conflict message cell is found under the ExposureLinePeriodConflict tag.
            mExposureLinePeriodErrorStringLocation = FindTaggedLocation("ExposureLinePeriodConflict");

            mRedLightIntensityLocation = FindTaggedLocation("RedLightIntensity");

            mNowLocation = FindTaggedLocation("Now");
            mTimeStampLocation = FindTaggedLocation("TimeStamp");
            mDateLocation = FindTaggedLocation("Date");
            mTimeLocation = FindTaggedLocation("Time");

            mWindowModeLocation = FindTaggedLocation("WindowMode");
            mCalculatedExposureTimeLocation = FindTaggedLocation("CalculatedExposureTime");

            // The map tags use the named constants so that the trimming routine, which writes and
            // tags these cells, looks them up under exactly the same text.
            mTriggerTypeMapLocation = FindTaggedLocation(TriggerTypeMapTag);
            mTriggerDelayEnabledLocation = FindTaggedLocation(TriggerDelayEnabledTag);

            mLightControlModeMapLocation = FindTaggedLocation(LightControlModeMapTag);

            mHdrModeLocation = FindTaggedLocation("HdrMode");
            mHdrKernelSizeLocation = FindTaggedLocation("HdrKernelSize");

            // Cells that can be edited in Live mode
            mEditableInLiveMode.Add(mAutoExposureModeLocation);
            mEditableInLiveMode.Add(mExposureTimeLocation);
            mEditableInLiveMode.Add(mLightControlModeLocation);
            mEditableInLiveMode.Add(mLightIntensityLocation);
            mEditableInLiveMode.Add(mMaxExposureLocation);
            mEditableInLiveMode.Add(mNumberOfRowsLocation);
            mEditableInLiveMode.Add(mStartRowLocation);
            // Only one brightness cell goes into the set: TargetBrightness when the snippet has
            // it, otherwise TargetImageBrightness, which may itself be invalid.
            mEditableInLiveMode.Add(mTargetBrightnessLocation.IsValid ? mTargetBrightnessLocation : mTargetImageBrightnessLocation);
            mEditableInLiveMode.Add(mWindowModeLocation);
            mEditableInLiveMode.Add(mAutofocusLocation);
            mEditableInLiveMode.Add(mSaveFocusPositionWithJobLocation);
            mEditableInLiveMode.Add(mFocusPositionLocation);
            mEditableInLiveMode.Add(mAutofocusOnJobLoadLocation);

            // The lite UI set covers the trigger, exposure, light, image window, time, frame rate
            // and focus cells, plus white balance on color sensors only.
            mSymbolicTagsAllowedOnLiteUI.Add(mTriggerLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mTriggerDelayLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mTriggerIntervalLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mAutoExposureModeLocation);
            // Same brightness choice as for the live set, so at most one of the two brightness
            // cells is ever allowed.
            mSymbolicTagsAllowedOnLiteUI.Add(mTargetBrightnessLocation.IsValid ? mTargetBrightnessLocation : mTargetImageBrightnessLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mExposureRegionLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mExposureTimeLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mLightIntensityLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mLightControlModeLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mStartRowLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mNumberOfRowsLocation);
            // White balance cell and region are added only for color sensors; on other sensors
            // IsSymbolicTagAllowedOnLiteUI returns false for them.
            if (mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.IsColor)
            {
                mSymbolicTagsAllowedOnLiteUI.Add(mWhiteBalanceLocation);
                mSymbolicTagsAllowedOnLiteUI.Add(mWhiteBalanceRegionLocation);
            }
            mSymbolicTagsAllowedOnLiteUI.Add(mTimeStampLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mDateLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mTimeLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mFramesPerSecondLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mAutofocusLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mSaveFocusPositionWithJobLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mFocusPositionLocation);
            mSymbolicTagsAllowedOnLiteUI.Add(mAutofocusOnJobLoadLocation);

            #endregion
        }

        /// <summary>
        /// Reads the conflict message from the current results each time the property is read,
        /// without caching it.
        /// </summary>
        public string ExposureLinePeriodErrorString
        {
            get
            {
                // Stays empty when the tag is missing, the system, sensor or results are null, the
                // cell is not a string cell, or reading it throws.
                var errorString = String.Empty;

                if (mExposureLinePeriodErrorStringLocation.IsValid)
                {
                    if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                    {
                        try
                        {
                            // The as cast yields null for any cell that is not a string cell,
                            // which leaves the empty default in place.
                            var cell = mEasyBuilderSystem.InSight.Results.Cells[mExposureLinePeriodErrorStringLocation] as SolmetorCellString;
                            if (cell != null)
                            {
                                errorString = cell.Text;
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                return errorString;
            }
        }

        #region Initialization
        /// <summary>
        /// Called after the snippet is loaded to setup the initial values.
        /// </summary>
        internal void Init()
        {
            // The steps run in order inside one try, so a SolmetorNetworkException in any step
            // skips every later step; other exception types are not caught here and reach the
            // caller, although several of the steps catch their own failures.
            try
            {
                // Localize symbolic tags
                SolmetorSnippetLocalization.Localize(mEasyBuilderSystem.InSight, CellRange, null);

                // Update exposure time to some sensible default value
                UpdateExposureTime();

                // UpdateTriggerDelay parses the trigger type map, so it relies on the trigger and
                // map locations cached by the constructor.
                UpdateTriggerDelay();
                UpdateNumberOfRows();

                // Passing true forces every symbolic tag to be rewritten, not only the missing
                // ones, as far as SetSymbolicTag honours its forceUpdate argument.
                UpdateSymbolicTags(true);
                // Regions are placed after the tags and before the focus and gain defaults; none
                // of these later steps read the regions.
                UpdateRegionPositions();
                UpdateFocusPosition();

                UpdateGain();
            }
            catch (SolmetorNetworkException)
            {
                // Ignore network exceptions during init
            }
        }

        /// <summary>
        /// Writes the system's default exposure into the exposure edit cell; does nothing when the
        /// cell is missing or DefaultExposure is null, and swallows any failure so Init continues.
        /// </summary>
        void UpdateExposureTime()
        {
            // set ExposureTime to the default value
            if (mExposureTimeLocation.IsValid)
            {
                try
                {
                    float? defaultExposure = mEasyBuilderSystem.DefaultExposure;
                    if (defaultExposure.HasValue)
                        mEasyBuilderSystem.SetCellEditFloat(mExposureTimeLocation, defaultExposure.Value);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Turns a cell into a formula that evaluates to 1 when the trigger list box sits on one of
        /// the allowed positions and to 0 otherwise. The target is not the trigger delay cell
        /// itself: its CellStateReference is parsed into a location and that cell receives the
        /// expression. Any failure, including an invalid trigger delay location, is swallowed.
        /// </summary>
        void UpdateTriggerDelay()
        {
            try
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mTriggerDelayLocation];
                SolmetorCellLocation cellLocation = SolmetorCellLocation.Parse(cell.CellStateReference);
                SolmetorIspClient client = mEasyBuilderSystem.InSight.GetInternalIsp();

                // The trigger location is rendered as text so it can be embedded in the generated
                // formula.
                string triggerLoc = mTriggerLocation.ToString(true, true);

                // We need to compute whether or not to update the value based on whether the trigger is
                // of a type that requires a delay to enforce
                List<int> triggerPositions = GetTriggerPositionsFromTypeMap(CameraTriggerType, NetworkTriggerType).ToList();

                // If the system couldn't parse the type map, we'll just use the legacy behavior so we hack it
                // to make it think the trigger is either camera or network
                string expression;
                // Example: positions [0] give T=0 and positions [0, 3] give T=0||T=3, where T is
                // the trigger location text.
                if (triggerPositions.Count >= 1)
                {
                    expression = string.Join("||", triggerPositions.Select(i => string.Format("{0}={1}", triggerLoc, i)));
                }
                else
                {
                    // Positions 0 and 4 are used literally here, independent of any map content.
                    expression = string.Format("{0}={1}||{0}={2}", triggerLoc, 0, 4);
                }

                // Example: for positions [0] the written formula is If(T=0,1,0), which yields 1
                // only while the trigger list box is on position 0.
                client.SetExpression(cellLocation, string.Format("If({0},1,0)", expression), true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lazily yields the list box positions whose mapped trigger type is one of triggerTypes,
        /// by parsing the Switch formula stored in the trigger type map cell. Nothing is yielded
        /// when the formula is missing or empty, does not start with switch in any letter case, or
        /// has an odd argument count; pairs whose type or position is not an integer are skipped.
        /// The body only runs when the result is enumerated.
        /// </summary>
        IEnumerable<int> GetTriggerPositionsFromTypeMap(params int[] triggerTypes)
        {
            SolmetorCellLocation triggerTypeMap = mTriggerTypeMapLocation;
            if (triggerTypeMap == SolmetorCellLocation.Invalid)
            {
                // B1 is the same cell the trimming routine writes its default map into.
                triggerTypeMap = new SolmetorCellLocation("B1");
            }

            string formula = mEasyBuilderSystem.GetCellExpression(triggerTypeMap);

            // A null expression becomes an empty string, which fails the switch test below and
            // yields nothing.
            formula = (formula ?? string.Empty).Trim();

            if (formula.StartsWith("switch", StringComparison.OrdinalIgnoreCase))
            {
                List<string> args = SolmetorParse.FindAllArgs(formula).ToList();

                // An even count guarantees that args[i + 1] exists for every even i below Count.
                if (args.Count % 2 == 0)
                {
                    // Don't want to include the type of the switch or default value, only is the pairs
                    for (int i = 2; i < args.Count; i += 2)
                    {
                        int triggerType;
                        // Example: for the argument list $A$3,0,0,0,1,1,2,32,3,6 the loop reads
                        // pairs (0,0), (1,1), (2,32), (3,6); with triggerTypes 0 and 99 only the
                        // pair whose second value is 0 matches, so position 0 is yielded. The same
                        // variable first holds the parsed type and is then overwritten with the
                        // parsed position, which is what gets yielded.
                        if (int.TryParse(args[i + 1], out triggerType)
                            && triggerTypes.Contains(triggerType)
                            && int.TryParse(args[i], out triggerType))
                        {
                            yield return triggerType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a default region for each region cell that exists and sends it to the sensor as
        /// an edit graphic: the whole image for white balance, and a centered fixed-size box for
        /// focus and exposure. The query is lazy and the ForEach call drives it, so a creator with
        /// an invalid location is never turned into a region.
        /// </summary>
        void UpdateRegionPositions()
        {
            IEnumerable<GraphicRegionCreator> creators = new GraphicRegionCreator[]
            {
                new WholeImageRegion(WhiteBalanceRegionLocation),
                new CenterImageRegion(FocusRegionLocation),
                new CenterImageRegion(ExposureRegionLocation)
            };

            // create and update the region in Live
            creators.Where(c => c.IsLocationValid)
                .Select(c => c.Create(mEasyBuilderSystem.InSight.Sensor.ProcessorConstants))
                .ForEach(mEasyBuilderSystem.InSight.SetEditGraphic);
        }

        /// <summary>
        /// Assigns each setting cell a fixed symbolic name and its localized display text through
        /// SetSymbolicTag, passing forceUpdate unchanged. Locations are passed whether or not they
        /// are valid, so any check for missing cells is left to SetSymbolicTag.
        /// </summary>
        internal void UpdateSymbolicTags(bool forceUpdate)
        {
            // Trigger
            mEasyBuilderSystem.SetSymbolicTag(TriggerLocation, "Acquisition.Trigger", Resources.InSightDisplay.AcquisitionTrigger, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(TriggerDelayLocation, "Acquisition.Trigger_Delay", Resources.InSightDisplay.AcquisitionTriggerDelay, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(TriggerIntervalLocation, "Acquisition.Trigger_Interval", Resources.InSightDisplay.AcquisitionTriggerInterval, forceUpdate);

            // Exposure
            mEasyBuilderSystem.SetSymbolicTag(ExposureTimeLocation, "Acquisition.Exposure_Time", Resources.InSightDisplay.AcquisitionExposureTime, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(AutoExposureModeLocation, "Acquisition.Auto_Exposure", Resources.InSightDisplay.AcquisitionAutoExposure, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(MaxExposureLocation, "Acquisition.Max_Exposure", Resources.InSightDisplay.AcquisitionMaxExposure, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(TargetBrightnessLocation, "Acquisition.Target_Brightness", Resources.InSightDisplay.AcquisitionTargetBrightness, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(TargetImageBrightnessLocation, "Acquisition.Target_Image_Brightness", Resources.InSightDisplay.AcquisitionTargetImageBrightness, forceUpdate);

            // Image
            mEasyBuilderSystem.SetSymbolicTag(StartRowLocation, "Acquisition.Start_Row", Resources.InSightDisplay.AcquisitionStartRow, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(NumberOfRowsLocation, "Acquisition.Number_Of_Rows", Resources.InSightDisplay.AcquisitionNumberOfRows, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(LightControlModeLocation, "Acquisition.Light_Control_Mode", Resources.InSightDisplay.AcquisitionLightControlMode, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(LightControlLocation, "Acquisition.Light_Control", Resources.InSightDisplay.AcquisitionLightControl, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(ExposureRegionLocation, "Acquisition.Exposure_Region", Resources.InSightDisplay.AcquisitionExposureRegion, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(FocusRegionLocation, "Acquisition.Focus_Region", Resources.InSightDisplay.AcquisitionFocusRegion, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(WhiteBalanceRegionLocation, "Acquisition.White_Balance_Region", Resources.InSightDisplay.AcquisitionWhiteBalanceRegion, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(WhiteBalanceLocation, "Acquisition.White_Balance", Resources.InSightDisplay.AcquisitionWhiteBalance, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(FramesPerSecondLocation, "Acquisition.Frames_Per_Second", Resources.InSightDisplay.AcquisitionFramesPerSecond, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(WindowModeLocation, "Acquisition.Window_Mode", Resources.InSightDisplay.AcquisitionWindowMode, forceUpdate);

            // Time
            string tag = mEasyBuilderSystem.GetSymbolicTag(NowLocation);
            // The Now cell is the only one whose tag is removed rather than set: its current tag
            // name is read first and cleared, with Acquisition.Now used when the cell has none.
            mEasyBuilderSystem.ClearSymbolicTag(NowLocation, tag ?? "Acquisition.Now");

            mEasyBuilderSystem.SetSymbolicTag(TimeStampLocation, "Acquisition.Time_Stamp", Resources.InSightDisplay.AcquisitionTimeStamp, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(DateLocation, "Acquisition.Date", Resources.InSightDisplay.AcquisitionDate, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(TimeLocation, "Acquisition.Time", Resources.InSightDisplay.AcquisitionTime, forceUpdate);

            // Light - Green parameters
            mEasyBuilderSystem.SetSymbolicTag(LightIntensityLocation, "Acquisition.Light_Intensity", Resources.InSightDisplay.AcquisitionLightIntensity, forceUpdate);

            // Gain
            mEasyBuilderSystem.SetSymbolicTag(GainLocation, "Acquisition.Gain", Resources.InSightDisplay.AcquisitionGain, forceUpdate);

            // Focus
            mEasyBuilderSystem.SetSymbolicTag(FocusControlsLocation, "Acquisition.FocusControls", Resources.InSightDisplay.AcquisitionFocusControls, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(FocusPositionLocation, "Acquisition.Focus_Position", Resources.InSightDisplay.AcquisitionFocusPosition, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(AutofocusLocation, "Acquisition.Autofocus", Resources.InSightDisplay.AcquisitionAutofocus, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(AutofocusOffsetLocation, "Acquisition.Autofocus_Offset", Resources.InSightDisplay.AcquisitionAutofocusOffset, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(SaveFocusPositionWithJobLocation, "Acquisition.Save_Focus_Position_with_Job", Resources.InSightDisplay.AcquisitionSaveFocusPositionWithJob, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(AutofocusOnJobLoadLocation, "Acquisition.Autofocus_On_Job_Load", Resources.InSightDisplay.AcquisitionAutofocusOnJobLoad, forceUpdate);

            // These apply only to linescan snippet
            mEasyBuilderSystem.SetSymbolicTag(LineDelayLocation, "Acquisition.Line_Delay", Resources.InSightDisplay.AcquisitionLineDelay, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(LineTriggerTypeLocation, "Acquisition.Line_Trigger_Type", Resources.InSightDisplay.AcquisitionLineTriggerType, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(StepsPerLineLocation, "Acquisition.Steps_Per_Line", Resources.InSightDisplay.AcquisitionStepsPerLine, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(LinePeriodLocation, "Acquisition.Line_Period", Resources.InSightDisplay.AcquisitionLinePeriod, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(BufferOverrunCountLocation, "Acquisition.Buffer_Overrun_Count", Resources.InSightDisplay.AcquisitionBufferOverrunCount, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(EncoderCountLocation, "Acquisition.Encoder_Count", Resources.InSightDisplay.AcquisitionEncoderCount, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(LineCountLocation, "Acquisition.Line_Count", Resources.InSightDisplay.AcquisitionLineCount, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(LineOverrunCountLocation, "Acquisition.Line_Overrun_Count", Resources.InSightDisplay.AcquisitionLineOverrunCount, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(StepsPerSecondLocation, "Acquisition.Steps_Per_Second", Resources.InSightDisplay.AcquisitionStepsPerSecond, forceUpdate);
            // The clip mode display text comes from the ClipMode resource, which lacks the
            // Acquisition prefix the other resource names carry.
            mEasyBuilderSystem.SetSymbolicTag(ClipModeLocation, "Acquisition.Clip_Mode", Resources.InSightDisplay.ClipMode, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(AcquisitionDurationLocation, "Acquisition.Acquisition_Duration", Resources.InSightDisplay.AcquisitionAcquisitionDuration, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(RedLightIntensityLocation, "Acquisition.Red_Light_Intensity", Resources.InSightDisplay.AcquisitionRedLightIntensity, forceUpdate);

            // HDR mode
            mEasyBuilderSystem.SetSymbolicTag(HdrModeLocation, "Acquisition.Hdr_Mode", Resources.InSightDisplay.AcquisitionHdrMode, forceUpdate);
            // HDR kernel size
            mEasyBuilderSystem.SetSymbolicTag(HdrKernelSizeLocation, "Acquisition.Hdr_Kernel_Size", Resources.InSightDisplay.AcquisitionHdrKernelSize, forceUpdate);
        }

        /// <summary>
        /// Sets the row count to the largest value its edit control allows, for example 480 when
        /// MaxValue is 480. Skipped when the cell is missing or is not an integer edit cell; there
        /// is no try here, so a failure propagates to Init.
        /// </summary>
        void UpdateNumberOfRows()
        {
            if (NumberOfRowsLocation.IsValid)
            {
                var ceip = mEasyBuilderSystem.InSight.Results.Cells[NumberOfRowsLocation] as SolmetorCellEditInt;
                if (ceip != null)
                {
                    mEasyBuilderSystem.InSight.SetInteger(NumberOfRowsLocation, ceip.MaxValue);
                }
            }
        }

        /// <summary>
        /// Chooses a starting focus position, writes it, then turns on saving the focus position
        /// with the job. The value -1 marks that no position is known. Without a focus controls
        /// cell the position stays -1, so the later branch writes 0 when autofocus is supported.
        /// </summary>
        void UpdateFocusPosition()
        {
            int position = -1;

            IFocusPositionModel model = FocusPositionModel.From(mEasyBuilderSystem.InSight);

            if (FocusControlsLocation.IsValid)
            {
                // default to the preferred position because it will set the focus to this position 
                // later if the autofocus is on
                position = model.GetDefaultPosition();

                // if we failed to read a preferred position then read the current position and
                // use it as the default
                if (position == -1)
                {
                    bool focusWoCalibrationSupported;
                    try
                    {
                        // If reading this sensor property throws, the code still tries to read the
                        // current position.
                        focusWoCalibrationSupported = mEasyBuilderSystem.InSight.Sensor.FocusWoCalibrationSupported;
                    }
                    catch
                    {
                        focusWoCalibrationSupported = true;
                    }

                    // Do not attempt to read the current focus position if focus w/o calibration is not supported.
                    if (focusWoCalibrationSupported)
                    {
                        position = model.GetCurrentPosition();
                    }
                }

                // Use position as back-door method to set autofocus mode
                mEasyBuilderSystem.InSight.SetListBoxIndex(FocusControlsLocation, 1);
            }

            // The position is written only when the cell exists and the model reports autofocus
            // support; exceptions in this block are traced and not rethrown.
            if (FocusPositionLocation.IsValid && model.IsAutoFocusSupported())
            {
                try
                {
                    if (position >= 0)
                    {
                        // The current position is read again and preferred over the chosen one.
                        // Example: chosen 120 and current -1 writes 120; chosen 120 and current 85
                        // writes 85.
                        int newPosition = model.GetCurrentPosition();
                        if (newPosition < 0)
                        {
                            newPosition = position;
                        }

                        if (newPosition >= 0)
                        {
                            mEasyBuilderSystem.InSight.SetInteger(FocusPositionLocation, newPosition);
                        }
                    }
                    else
                    {
                        // No usable position was found, so 0 is written.
                        mEasyBuilderSystem.InSight.SetInteger(FocusPositionLocation, 0);
                    }
                }
                catch (Exception e)
                {
                    SolmetorTrace.TraceException(e, "UpdateFocusPosition");
                }
            }

            if (SaveFocusPositionWithJobLocation.IsValid)
            {
                // The save-with-job check box is set to checked whenever the cell exists,
                // regardless of the focus outcome above.
                mEasyBuilderSystem.InSight.SetCheckBox(SaveFocusPositionWithJobLocation, true);
            }
        }

        /// <summary>
        /// Rewrites the gain cell so its limits and default match the AcquireImage argument it
        /// feeds. The gain cell is looked up again by tag, the formula in A0 is scanned argument by
        /// argument for a reference equal to the gain location, and that argument's descriptor from
        /// the function table supplies range and default. Each missing piece returns early and any
        /// exception is logged, so in those cases the cell is left as it is.
        /// </summary>
        void UpdateGain()
        {
            try
            {
                SolmetorCellLocation gainLocation = FindTaggedLocation("Gain");
                if (!gainLocation.IsValid)
                {
                    return;
                }

                // Without an AcquireImage entry in the function table there is no argument
                // descriptor to copy limits from.
                SolmetorFunction function = mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable.FindFunction("AcquireImage");
                if (function == null)
                {
                    return;
                }

                // Only the formula in A0 is searched for the AcquireImage call.
                SolmetorCellLocation formulaLocation = new SolmetorCellLocation("A0");
                string formula = mEasyBuilderSystem.GetCellExpression(formulaLocation);
                if (string.IsNullOrEmpty(formula))
                {
                    return;
                }

                int gainArgIndex = -1;
                // Only the first NumberOfArgs arguments are checked and the first match wins; an
                // index for which FindArg returns null is skipped. Example: a gain reference in
                // the fourth argument gives gainArgIndex 3.
                for (int i = 0; i < function.NumberOfArgs; i++)
                {
                    string arg = SolmetorParse.FindArg(formula, i);
                    if (arg != null)
                    {
                        if (SolmetorCellLocation.TryParse(arg) == gainLocation)
                        {
                            gainArgIndex = i;
                            break;
                        }
                    }
                }

                if (gainArgIndex < 0)
                {
                    return;
                }

                SolmetorFunctionArg gainArg = function.GetArg(gainArgIndex);
                if (gainArg == null)
                {
                    return;
                }

                // When IsInRange returns false the gain cell is left unchanged.
                if (!PropertySheetArgumentHelper.IsInRange(gainArg))
                {
                    return;
                }

                SolmetorCell gainCell = mEasyBuilderSystem.InSight.Results.Cells[gainLocation];
                // Edit cells get a new edit expression built from the argument descriptor, then
                // the descriptor's default value is written into them.
                if (gainCell is SolmetorCellEditInt)
                {
                    mEasyBuilderSystem.SetExpression(gainLocation, PropertySheetArgumentHelper.ToEditInt(gainArg), true);
                    mEasyBuilderSystem.SetCellEditInt(gainLocation, gainArg.DefaultValue, true);
                }
                else if (gainCell is SolmetorCellEditFloat)
                {
                    mEasyBuilderSystem.SetExpression(gainLocation, PropertySheetArgumentHelper.ToEditFloat(gainArg), true);
                    mEasyBuilderSystem.SetCellEditFloat(gainLocation, gainArg.DefaultValue);
                }
                else if (gainCell is SolmetorCellFloat || gainCell is SolmetorCellInt)
                {
                    // A plain int or float cell is changed only when its expression parses as a
                    // number under the invariant culture, that is a constant, which is replaced by
                    // the default written with the invariant culture; a plain cell holding a
                    // formula or reference is left alone.
                    string expression = gainCell.GetExpression() ?? string.Empty;
                    float value;
                    if (float.TryParse(expression, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        mEasyBuilderSystem.SetExpression(gainLocation, gainArg.DefaultValue.ToString(CultureInfo.InvariantCulture), true);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged rather than rethrown, so Init continues past a failed gain
                // update.
                ExceptionHelper.LogAndDebug(e);
            }
        }
        #endregion

        #region Legacy EZ-Builder logic from 5.2.3 or earlier
        /// <summary>
        /// AML-5755: Before 5.3.0, 2700 Series Cameras needed to have some parameters hidden in the EZ-Builder due to them either
        /// not being implemented, or using a non-optimal choice in the parameters. This puts it back to the way it
        /// should look if it was created in 5.2.3
        /// </summary>
        public void CheckAndRemoveHiddenParametersForIS2000()
        {
            // Does nothing unless the system supports the lite UI.
            if (!mEasyBuilderSystem.IsLiteUISupported)
            {
                return;
            }

            // Only worry about this possibility if it was already abbreviated in this way
            if (mTriggerLocation.IsValid)
            {
                SolmetorEasyTag easyTag = mEasyBuilderSystem.GetEasyTag(mTriggerLocation);
                if (!easyTag.Contains(Abbreviated523Tag))
                {
                    // The list box selection is read before the formula is rewritten, because the
                    // rewrite changes which index each option occupies.
                    int currentListBoxState = mEasyBuilderSystem.GetCellListBox(mTriggerLocation);
                    string formula = mEasyBuilderSystem.GetCellExpression(mTriggerLocation);

                    // The formula text is split at every comma, and each piece keeps its original
                    // index so the old selection can be found after the removals.
                    var options = formula.Split(',').Select((v, i) => new { Index = i, Value = v }).ToList();

                    // Has extra parameters -- remove them.
                    options.RemoveAt(4);
                    // Index 4 is removed before index 2 so the first removal does not shift the
                    // second target; the pieces originally at 2 and 4 are the ones dropped. A
                    // formula with fewer than five comma-separated pieces makes RemoveAt throw.
                    options.RemoveAt(2);

                    // The remaining pieces are joined back with commas, in their original order.
                    formula = string.Join(",", options.Select(a => a.Value));

                    // Forcing a change of the binary representation, so the toString method uses a different index
                    mEasyBuilderSystem.SetExpression(mTriggerLocation, formula, true);

                    bool changedSetting = false;
                    // Example: selection 3 before trimming; the remaining pieces carry original
                    // indexes 0, 1, 3 and onward, so 3 is found at new index 2 and the list box is
                    // moved to 2. If the selection was 2 or 4, no piece matches and the block
                    // below picks 0.
                    for (int i = 0; !changedSetting && i < options.Count; ++i)
                    {
                        if (options[i].Index == currentListBoxState)
                        {
                            if (currentListBoxState != i)
                            {
                                mEasyBuilderSystem.SetCellListBox(mTriggerLocation, i);
                            }
                            changedSetting = true;
                        }
                    }

                    // Just set it to the first trigger -- Camera
                    if (!changedSetting)
                    {
                        mEasyBuilderSystem.SetCellListBox(mTriggerLocation, 0);
                    }

                    #region Handle the trigger type map
                    // The marker is added first, then the default type map formula goes into B1,
                    // is tagged, and the map location is looked up again so that
                    // UpdateTriggerDelay parses this new map.
                    AddEasyTag(mTriggerLocation, Abbreviated523Tag);
                    SolmetorCellLocation loc1 = new SolmetorCellLocation("B1"); // Default location
                    mEasyBuilderSystem.SetExpression(loc1, "Switch($A$3,0,0,0,1,1,2,32,3,6)", true);
                    AddEasyTag(loc1, TriggerTypeMapTag);
                    mTriggerTypeMapLocation = FindTaggedLocation(TriggerTypeMapTag);

                    UpdateTriggerDelay();

                    // B4 only receives the tag, no formula, and its location is then re-read into
                    // the cached field.
                    SolmetorCellLocation loc2 = new SolmetorCellLocation("B4"); // Default location
                    AddEasyTag(loc2, TriggerDelayEnabledTag);
                    mTriggerDelayEnabledLocation = FindTaggedLocation(TriggerDelayEnabledTag);

                    #endregion
                }
            }

            // Only worry about this possibility if it was already abbreviated in this way
            if (mLightControlModeLocation.IsValid)
            {
                SolmetorEasyTag easyTag = mEasyBuilderSystem.GetEasyTag(mLightControlModeLocation);
                if (!easyTag.Contains(Abbreviated523Tag))
                {
                    string formula = mEasyBuilderSystem.GetCellExpression(mLightControlModeLocation);

                    List<string> options = formula.Split(',').ToList();
                    // Only the piece at index 1 is dropped; unlike the trigger list box, the
                    // current selection is not remapped here. A formula without a comma makes
                    // RemoveAt throw.
                    options.RemoveAt(1);

                    formula = string.Join(",", options);

                    // Forcing a change of the binary representation, so the toString method uses a different index
                    mEasyBuilderSystem.SetExpression(mLightControlModeLocation, formula, true);

                    // Same order as for the trigger: marker first, then the mapping formula in F7,
                    // its tag, and a fresh lookup of the map location.
                    AddEasyTag(mLightControlModeLocation, Abbreviated523Tag);
                    SolmetorCellLocation loc1 = new SolmetorCellLocation("F7"); // Default location
                    mEasyBuilderSystem.SetExpression(loc1, "Switch($C$6,0,0,0,1,2)", true);
                    AddEasyTag(loc1, LightControlModeMapTag);
                    mLightControlModeMapLocation = FindTaggedLocation(LightControlModeMapTag);

                    SolmetorCellLocation lightIntensityLocation = new SolmetorCellLocation("A0");

                    string oldIntensityFormula = mEasyBuilderSystem.GetCellExpression(lightIntensityLocation);
                    // Every occurrence of the text $C$6 in the A0 formula is replaced by $F$7, so
                    // those references now read the map cell instead; the rewritten formula is
                    // written back to A0.
                    string newIntensityFormula = oldIntensityFormula.Replace("$C$6", "$F$7");

                    mEasyBuilderSystem.SetExpression(lightIntensityLocation, newIntensityFormula, true);
                }
            }
        }

        /// <summary>
        /// Add an easy tag to the given cell
        /// </summary>
        /// <param name="cellLocation"></param>
        /// <param name="tag"></param>
        void AddEasyTag(SolmetorCellLocation cellLocation, string tag)
        {
            // Appends tag to the cell's easy tag text, creating the easy tag when the cell has
            // none, then sends the cell tag to the sensor and refreshes the results. A tag that is
            // already present returns early without sending anything.
            SolmetorCellTag cellTag = mEasyBuilderSystem.InSight.Results.CellTags.ExtractCellTag(cellLocation);
            SolmetorEasyTag easyTag = SolmetorEasyTag.FromTag(cellTag);
            if (easyTag == null)
            {
                easyTag = new SolmetorEasyTag();
                SolmetorEasyTag.ToTag(cellTag, easyTag);
                easyTag.Text = tag;
            }
            else if (easyTag.Contains(tag))
            {
                return;
            }
            else
            {
                // Existing text receives the new tag on a line of its own, separated by CR LF,
                // which is the form the Contains check above is run against.
                easyTag.Text = easyTag.Text + "\r\n" + tag;
            }

            // Results are refreshed because every caller looks the tag up again with
            // FindTaggedLocation right after this returns.
            mEasyBuilderSystem.InSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(cellTag);
            mEasyBuilderSystem.UpdateResults();
        }
        #endregion
        
        /// <summary>
        /// Get all the locations from A0 to the end of the supported snippet range that are displaying
        /// something to the user
        /// </summary>
        /// <returns>A collection of all valid cells from the start, A0, to the end of this snippet's range</returns>
        public List<SolmetorCellLocation> GetEditControls()
        {
            // Scans the snippet's range row by row, starting one row below the range's first row,
            // and collects every location that holds a cell. Cells whose easy tag text begins with
            // Linescan, Standard, Color or Hdr are dropped when they don't fit the sensor:
            // Linescan on non-line-scan sensors, Standard on line scan sensors, Color on
            // monochrome sensors and Hdr when HDR is unsupported. Cells without an easy tag are
            // always kept.
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            List<SolmetorCellLocation> editCellLocations = new List<SolmetorCellLocation>();
            bool isLineScanSensor = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.IsLineScan;
            bool isColorCamera = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.IsColor;

            bool isHdrModeSupported = mEasyBuilderSystem.InSight.Sensor.IsHdrSupported;

            // One location object is used for the whole scan; its row and column are updated in
            // place before each lookup.
            SolmetorCellLocation loc = new SolmetorCellLocation();
            for (int row = this.CellRange.Row + 1; row <= CellRange.LastRow; ++row)
            {
                loc.Row = row;
                for (int column = CellRange.Column; column <= CellRange.LastColumn; ++column)
                {
                    loc.Column = column;
                    SolmetorCell cell = cells[loc];
                    // Empty positions in the range have no cell and are skipped.
                    if (cell != null)
                    {
                        SolmetorEasyTag solmetorTag = mEasyBuilderSystem.GetEasyTag(loc);
                        if (solmetorTag != null)
                        {
                            // The prefix tests are case-sensitive, since StartsWith is called
                            // without a comparison argument.
                            if (!isLineScanSensor && solmetorTag.Text.StartsWith("Linescan"))
                                continue;
                            if (isLineScanSensor && solmetorTag.Text.StartsWith("Standard"))
                                continue;
                            if (!isColorCamera && solmetorTag.Text.StartsWith("Color"))
                                continue;

                            if (!isHdrModeSupported && solmetorTag.Text.StartsWith("Hdr"))
                                continue;
                        }

                        editCellLocations.Add(loc);
                    }
                }
            }

            return editCellLocations;
        }

        #region Cached Values

        #region Symbolic Tag Locations
        /// <summary>
        /// Get the location of the AutoExposureMode cell
        /// </summary>
        public SolmetorCellLocation AutoExposureModeLocation
        {
            get { return mAutoExposureModeLocation; }
        }

        /// <summary>
        /// Get the location of the MaxExposure cell
        /// </summary>
        public SolmetorCellLocation MaxExposureLocation
        {
            get { return mMaxExposureLocation; }
        }

        /// <summary>
        /// Get the location of the TargetBrightness cell
        /// </summary>
        public SolmetorCellLocation TargetBrightnessLocation
        {
            get { return mTargetBrightnessLocation; }
        }

        /// <summary>
        /// Get the location of the TargetImageBrightness cell
        /// </summary>
        public SolmetorCellLocation TargetImageBrightnessLocation
        {
            get { return mTargetImageBrightnessLocation; }
        }

        /// <summary>
        /// Returns the current ExposureMode used by the camera
        /// </summary>
        public AutoExposureMode AutoExposureMode
        {
            get
            {
                // Maps list box values 0, 1 and 2 to Disabled, Continuous and SingleShot; any
                // other value, a missing cell or a cell that is not a list box gives Disabled.
                AutoExposureMode autoExposureMode = AutoExposureMode.Disabled;

                if (AutoExposureModeLocation.IsValid)
                {
                    SolmetorCellListBox aeModeListBox = mEasyBuilderSystem.InSight.Results.Cells[AutoExposureModeLocation] as SolmetorCellListBox;

                    if (aeModeListBox != null)
                    {
                        switch (aeModeListBox.Value)
                        {
                            case 0: 
                                autoExposureMode = AutoExposureMode.Disabled; 
                                break;
                            case 1: 
                                autoExposureMode = AutoExposureMode.Continuous; 
                                break;
                            case 2: 
                                autoExposureMode = AutoExposureMode.SingleShot; 
                                break;
                        }
                    }
                }

                return autoExposureMode;
            }
        }

        /// <summary>
        /// Get the location of the ExposureRegion cell
        /// </summary>
        public SolmetorCellLocation ExposureRegionLocation
        {
            get { return mExposureRegionLocation; }
        }

        /// <summary>
        /// Get the location of the ExposureTime cell
        /// </summary>
        public SolmetorCellLocation ExposureTimeLocation
        {
            get { return mExposureTimeLocation; }
        }

        /// <summary>
        /// Get the location of the FocusRegion cell
        /// </summary>
        public SolmetorCellLocation FocusRegionLocation
        {
            get { return mFocusRegionLocation; }
        }

        /// <summary>
        /// Get the location of the FocusControls cell
        /// </summary>
        public SolmetorCellLocation FocusControlsLocation
        {
            get { return mFocusControlsLocation; }
        }

        /// <summary>
        /// Get the location of the FocusPosition cell
        /// </summary>
        public SolmetorCellLocation FocusPositionLocation
        {
            get { return mFocusPositionLocation; }
        }

        /// <summary>
        /// Get the location of the Autofocus cell
        /// </summary>
        public SolmetorCellLocation AutofocusLocation
        {
            get { return mAutofocusLocation; }
        }

        /// <summary>
        /// Get the location of the AutofocusOffset cell
        /// </summary>
        public SolmetorCellLocation AutofocusOffsetLocation
        {
            get { return mAutofocusOffsetLocation; }
        }
        
        /// <summary>
        /// Get the location of the SaveFocusPositionWithJob cell
        /// </summary>
        public SolmetorCellLocation SaveFocusPositionWithJobLocation
        {
            get { return mSaveFocusPositionWithJobLocation; }
        }

        /// <summary>
        /// Get the location of the AutofocusOnJobLoad cell
        /// </summary>
        public SolmetorCellLocation AutofocusOnJobLoadLocation
        {
            get { return mAutofocusOnJobLoadLocation; }
        }

        /// <summary>
        /// Get the location of the LightIntensity cell
        /// </summary>
        public SolmetorCellLocation LightIntensityLocation
        {
            get { return mLightIntensityLocation; }
        }

        /// <summary>
        /// Get the location of the LatchedLightIntensity cell
        /// </summary>
        public SolmetorCellLocation LatchedLightIntensityLocation
        {
            get { return mLatchedLightIntensityLocation; }
        }

        /// <summary>
        /// Get the location of the Gain cell
        /// </summary>
        public SolmetorCellLocation GainLocation
        {
            get { return mGainLocation; }
        }

        /// <summary>
        /// Get the location of the WhiteBalanceRegion cell
        /// </summary>
        public SolmetorCellLocation WhiteBalanceRegionLocation
        {
            get { return mWhiteBalanceRegionLocation; }
        }

        /// <summary>
        /// Get the location of the WhiteBalance cell
        /// </summary>
        public SolmetorCellLocation WhiteBalanceLocation
        {
            get { return mWhiteBalanceLocation; }
        }

        /// <summary>
        /// Get the location of the start row cell
        /// </summary>
        public SolmetorCellLocation StartRowLocation
        {
            get { return mStartRowLocation; }
        }

        /// <summary>
        /// Get the location of the number of rows cell
        /// </summary>
        public SolmetorCellLocation NumberOfRowsLocation
        {
            get { return mNumberOfRowsLocation; }
        }

        /// <summary>
        /// Get the location of the trigger delay cell
        /// </summary>
        public SolmetorCellLocation TriggerDelayLocation
        {
            get { return mTriggerDelayLocation; }
        }

        /// <summary>
        /// Get the location of the trigger interval cell
        /// </summary>
        public SolmetorCellLocation TriggerIntervalLocation
        {
            get { return mTriggerIntervalLocation; }
        }

        /// <summary>
        /// Get the location of the line delay cell
        /// </summary>
        public SolmetorCellLocation LineDelayLocation
        {
            get { return mLineDelayLocation; }
        }

        /// <summary>
        /// Get the location of the steps per line cell
        /// </summary>
        public SolmetorCellLocation StepsPerLineLocation
        {
            get { return mStepsPerLineLocation; }
        }

        /// <summary>
        /// Get the location of the line period cell
        /// </summary>
        public SolmetorCellLocation LinePeriodLocation
        {
            get { return mLinePeriodLocation; }
        }

        /// <summary>
        /// Get the location of the line trigger type cell
        /// </summary>
        public SolmetorCellLocation LineTriggerTypeLocation
        {
            get { return mLineTriggerTypeLocation; }
        }

        /// <summary>
        /// Get the current line trigger type
        /// </summary>
        public LineTriggerType LineTriggerType
        {
            get
            {
                // Value 0 gives Software and any other value gives Hardware; a missing cell or a
                // cell that is not a list box gives Software.
                LineTriggerType lineTriggerType = LineTriggerType.Software;

                if (LineTriggerTypeLocation.IsValid)
                {
                    SolmetorCellListBox listBoxCell = mEasyBuilderSystem.InSight.Results.Cells[LineTriggerTypeLocation] as SolmetorCellListBox;

                    if (listBoxCell != null)
                    {
                        lineTriggerType = listBoxCell.Value == 0 ? LineTriggerType.Software : LineTriggerType.Hardware;
                    }
                }

                return lineTriggerType;
            }
        }

        /// <summary>
        /// Get the location of the buffer overrun count cell
        /// </summary>
        public SolmetorCellLocation BufferOverrunCountLocation
        {
            get { return mBufferOverrunCountLocation; }
        }

        /// <summary>
        /// Get the location of the encoder count cell
        /// </summary>
        public SolmetorCellLocation EncoderCountLocation
        {
            get { return mEncoderCountLocation; }
        }

        /// <summary>
        /// Get the location of the line count cell
        /// </summary>
        public SolmetorCellLocation LineCountLocation
        {
            get { return mLineCountLocation; }
        }

        /// <summary>
        /// Get the location of the line overrun count cell
        /// </summary>
        public SolmetorCellLocation LineOverrunCountLocation
        {
            get { return mLineOverrunCountLocation; }
        }

        /// <summary>
        /// Get the location of the steps per second cell
        /// </summary>
        public SolmetorCellLocation StepsPerSecondLocation
        {
            get { return mStepsPerSecondLocation; }
        }

        /// <summary>
        /// Get the location of the clip mode cell
        /// </summary>
        public SolmetorCellLocation ClipModeLocation
        {
            get { return mClipModeLocation; }
        }

        /// <summary>
        /// Get the location of the acquisition duration cell
        /// </summary>
        public SolmetorCellLocation AcquisitionDurationLocation
        {
            get { return mAcquisitionDurationLocation; }
        }

        /// <summary>
        /// Get the location of the frames per second cell
        /// </summary>
        public SolmetorCellLocation FramesPerSecondLocation
        {
            get { return mFramesPerSecondLocation; }
        }

        /// <summary>
        /// Get the location of the trigger cell
        /// </summary>
        public SolmetorCellLocation TriggerLocation
        {
            get { return mTriggerLocation; }
        }

        /// <summary>
        /// Get the location of the LightControlMode cell
        /// </summary>
        public SolmetorCellLocation LightControlModeLocation
        {
            get { return mLightControlModeLocation; }
        }

        /// <summary>
        /// Get the location of the LightControl cell
        /// </summary>
        public SolmetorCellLocation LightControlLocation
        {
            get { return mLightControlLocation; }
        }

        /// <summary>
        /// Get the location of the RedLightIntensity cell
        /// </summary>
        public SolmetorCellLocation RedLightIntensityLocation
        {
            get { return mRedLightIntensityLocation; }
        }

        /// <summary>
        /// Get the location of the Now cell
        /// </summary>
        public SolmetorCellLocation NowLocation
        {
            get { return mNowLocation; }
        }

        /// <summary>
        /// Get the location of the TimeStamp cell
        /// </summary>
        public SolmetorCellLocation TimeStampLocation
        {
            get { return mTimeStampLocation; }
        }

        /// <summary>
        /// Get the location of the Date cell
        /// </summary>
        public SolmetorCellLocation DateLocation
        {
            get { return mDateLocation; }
        }

        /// <summary>
        /// Get the location of the Time cell
        /// </summary>
        public SolmetorCellLocation TimeLocation
        {
            get { return mTimeLocation; }
        }

        /// <summary>
        /// Get the location of the Window Mode cell
        /// </summary>
        public SolmetorCellLocation WindowModeLocation
        {
            get { return mWindowModeLocation; }
        }

        /// <summary>
        /// Get the location of the Calculated Exposure Time cell
        /// </summary>
        public SolmetorCellLocation CalculatedExposureTimeLocation
        {
            get { return mCalculatedExposureTimeLocation; }
        }
        
        /// <summary>
        /// Get the location of the TriggerTypeMap cell
        /// </summary>
        public SolmetorCellLocation TriggerTypeMapLocation
        {
            // Changes after CheckAndRemoveHiddenParametersForIS2000 tags the default map cell,
            // since that routine re-reads the location.
            get { return mTriggerTypeMapLocation; }
        }

        /// <summary>
        /// Get the location of the TriggerDelayEnabled cell
        /// </summary>
        public SolmetorCellLocation TriggerDelayEnabledLocation
        {
            // Also re-read by CheckAndRemoveHiddenParametersForIS2000 after it tags its default
            // cell.
            get { return mTriggerDelayEnabledLocation; }
        }

        /// <summary>
        /// Get the location of the LightControlModeMap cell
        /// </summary>
        public SolmetorCellLocation LightControlModeMapLocation
        {
            // Re-read by CheckAndRemoveHiddenParametersForIS2000 after it writes and tags its
            // default map cell.
            get { return mLightControlModeMapLocation; }
        }

        /// <summary>
        /// Get the location of the HdrMode cell
        /// </summary>
        public SolmetorCellLocation HdrModeLocation
        {
            get { return mHdrModeLocation; }
        }

        /// <summary>
        /// Get the location of the HdrKernelSize cell
        /// </summary>
        public SolmetorCellLocation HdrKernelSizeLocation
        {
            get { return mHdrKernelSizeLocation; }
        }
        #endregion

        /// <summary>
        /// Can the given cell location, in the acquisition snippet, be edited in live?
        /// </summary>
        /// <param name="location">The cell location</param>
        /// <returns>True if the cell can be edited in Live mode; otherwise false.</returns>
        public bool CanEditInLiveMode(SolmetorCellLocation location)
        {
            // Invalid locations are rejected first. Several not-found tags add
            // SolmetorCellLocation.Invalid to the set, and it must never match.
            return location.IsValid && this.mEditableInLiveMode.Contains(location);
        }

        /// <summary>
        /// Checks if the cell should be shown on the lite UI as a symbolic tag.
        /// </summary>
        /// <param name="location">The cell location</param>
        /// <returns>True if the cell can be symbolic and shown on the lite UI; otherwise false.</returns>
        public bool IsSymbolicTagAllowedOnLiteUI(SolmetorCellLocation location)
        {
            // The white balance cells are in the set only on color sensors, so this returns false
            // for them elsewhere.
            return location.IsValid && mSymbolicTagsAllowedOnLiteUI.Contains(location);
        }
        #endregion

        /// <summary>
        /// Pairs a region cell location with a rule that computes a default region from the
        /// sensor's image size; UpdateRegionPositions calls Create only when IsLocationValid is
        /// true.
        /// </summary>
        private abstract class GraphicRegionCreator
        {
            public abstract SolmetorGraphicRegion Create(SolmetorProcessorConstants consts);
            public SolmetorCellLocation Location
            {
                get;
                private set;
            }
            public bool IsLocationValid
            {
                get { return Location.IsValid; }
            }

            public GraphicRegionCreator(SolmetorCellLocation location)
            {
                Location = location;
            }
        }

        private class CenterImageRegion : GraphicRegionCreator
        {
            /// <summary>
            /// Fixed box size used for the focus and exposure regions, in the same units as the
            /// image width and height.
            /// </summary>
            private const int DefaultRegionWidth = 440;
            private const int DefaultRegionHeight = 320;

            public int RegionWidth
            {
                get;
                private set;
            }

            public int RegionHeight
            {
                get;
                private set;
            }

            public CenterImageRegion(SolmetorCellLocation location)
                : this(location, DefaultRegionWidth, DefaultRegionHeight)
            {
            }

            public CenterImageRegion(SolmetorCellLocation location, int width, int height)
                : base(location)
            {
                RegionWidth = width;
                RegionHeight = height;
            }

            public override SolmetorGraphicRegion Create(SolmetorProcessorConstants consts)
            {
                // The corner is chosen so the box is centered, and integer division rounds down.
                // Example: a 640 by 480 image gives (480 - 320) / 2 = 80 for the first coordinate,
                // taken from the height, and (640 - 440) / 2 = 100 for the second, taken from the
                // width.
                SolmetorImageLocation loc = new SolmetorImageLocation(
                    ((consts.ImageHeight - RegionHeight) / 2),
                    ((consts.ImageWidth - RegionWidth) / 2));

                // Height is passed before width, matching the order of the coordinates above.
                return new SolmetorGraphicRegion(Location, loc, RegionHeight, RegionWidth, 0, 0, string.Empty);
            }
        }

        private class WholeImageRegion : GraphicRegionCreator
        {
            public WholeImageRegion(SolmetorCellLocation location)
                : base(location)
            {
            }

            public override SolmetorGraphicRegion Create(SolmetorProcessorConstants consts)
            {
                // The region starts at the image origin and spans the full image height and width.
                SolmetorImageLocation loc = new SolmetorImageLocation(0, 0);

                return new SolmetorGraphicRegion(Location, loc, consts.ImageHeight, consts.ImageWidth, 0, 0, string.Empty);
            }
        }
    }
    
}
