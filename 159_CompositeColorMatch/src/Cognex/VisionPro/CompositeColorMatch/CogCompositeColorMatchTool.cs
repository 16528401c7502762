/*
 * Wraps a composite color match pattern as a runnable tool. It holds the pattern, the run
 * parameters, an input color image and an optional region, and a run calls the pattern's Execute
 * to produce a result set. InternalRun clears the previous result and last-run snapshots, checks
 * that an image, run parameters and a trained pattern are present, executes, and then keeps the
 * image and region for last-run records according to the diagnostic enable bits. The
 * record-building overrides read these fields and the enable bitmasks to assemble the current and
 * last-run record trees. Each property setter raises Changed with its own state flag, and only
 * when the stored value differs.
 */
namespace Cognex.VisionPro.CompositeColorMatch
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Exceptions;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Implementation.Resources;
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Declares the tool's default terminals. The input is the input image; the outputs are the
    /// best match's score, the overall confidence score and the best match's color name, each given
    /// as a property path into Result.
    /// </summary>
    [Serializable, CogDefaultToolInputTerminal(0, "InputImage", "InputImage"), CogDefaultToolOutputTerminal(0, "Result.ResultOfBestMatch.MatchScore", "Result.ResultOfBestMatch.MatchScore"), CogDefaultToolOutputTerminal(1, "Result.ConfidenceScore", "Result.ConfidenceScore"), CogDefaultToolOutputTerminal(2, "Result.ResultOfBestMatch.Color.Name", "Result.ResultOfBestMatch.Color.Name"), Editor("Cognex.VisionPro.CompositeColorMatch.CogCompositeColorMatchEditV2, Cognex.VisionPro.CompositeColorMatch.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"), CogDocSummary("This class provides tool level access to the CogCompositeColorMatchPattern operator. This class encapsulates all of the classes required to perform a color match for composite colors.")]
    public class CogCompositeColorMatchTool : CogToolBase
    {
        /// <summary>
        /// The trained pattern that performs the match; InternalRun refuses to run unless it is
        /// non-null and Trained.
        /// </summary>
        private CogCompositeColorMatchPattern pPattern;
        private CogCompositeColorMatchRunParams pRunParams;
        /// <summary>
        /// Optional search region, passed to Execute exactly as stored, including null.
        /// </summary>
        private ICogRegion pRegion;
        /// <summary>
        /// Result of the most recent successful run. It is null before any run and after a run that
        /// throws, because InternalRun clears it before validating anything.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private CogCompositeColorMatchResultSet pResult;
        [CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
        private CogImage24PlanarColor pInputImage;
        /// <summary>
        /// Input image snapshot taken after a run: a pixel copy or the same reference, depending on
        /// LastRunRecordDiagEnable, and null when neither image bit is set.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private CogImage24PlanarColor pInputImage_LastRun;
        /// <summary>
        /// Region snapshot taken after a run; kept only when an image snapshot was kept as well.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private ICogRegion pRegion_LastRun;
        /// <summary>
        /// Sf0 equals SfLastRunRecordEnable, the lowest of the state flags declared here; each
        /// following flag doubles the one before it.
        /// </summary>
        private const long Sf0 = 0x20L;
        public const long SfLastRunRecordEnable = 0x20L;
        public const long SfLastRunRecordDiagEnable = 0x40L;
        public const long SfCurrentRecordEnable = 0x80L;
        public const long SfPattern = 0x100L;
        public const long SfRunParams = 0x200L;
        public const long SfInputImage = 0x400L;
        public const long SfRegion = 0x800L;
        public const long SfResult = 0x1000L;
        /// <summary>
        /// The next free bit after SfResult, protected so that derived tools can number their own
        /// flags from it.
        /// </summary>
        protected const long SfNextSf = 0x2000L;
        /// <summary>
        /// Keys under which records are added; the InputImage and Region keys are shared by the
        /// current and last-run record trees.
        /// </summary>
        private static string strInputImageKey = "InputImage";
        private static string strColorRegionKey = "ColorRegion";
        private static string strRegionKey = "Region";
        private static string strTrainImageKey = "TrainImage";
        private static string strTrainRegionKey = "TrainRegion";

        /// <summary>
        /// Deserialization constructor. It clears bit value 4, the color-region record bit, from
        /// the restored current-record mask, so 7 becomes 3; if this throws, the partly built
        /// object is disposed.
        /// </summary>
        protected CogCompositeColorMatchTool(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            bool flag = false;
            try
            {
                this.CurrentRecordEnable_ &= -5;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Deep copy. The pattern, run parameters and result set are copied through their copy
        /// constructors, images are copied with pixels, and regions are cloned through ICloneable;
        /// members that are null stay null. A region that is not ICloneable throws
        /// InvalidOperationException, and any exception disposes the partly built instance in the
        /// finally block.
        /// </summary>
        [CogDocExceptionAttribute("T:System.ArgumentNullException", "If <paramref name=\"other\"/> is NULL."), CogDocSummary("Construct a deep copy of the supplied CogCompositeColorMatchTool object."), CogDocParamAttribute("other", "The CogCompositeColorMatchTool object to be copied. May not be NULL.")]
        public CogCompositeColorMatchTool(CogCompositeColorMatchTool other) : base(other)
        {
            this.pInputImage = null;
            this.pRegion = null;
            this.pResult = null;
            this.pInputImage_LastRun = null;
            this.pRegion_LastRun = null;
            bool flag = false;
            try
            {
                // The base constructor has already received other by this point, so this check
                // guards only the member copies below.
                if (other == null)
                {
                    throw new ArgumentNullException("other");
                }
                this.pPattern = new CogCompositeColorMatchPattern(other.pPattern);
                this.pRunParams = new CogCompositeColorMatchRunParams(other.pRunParams);
                CogImage24PlanarColor pInputImage = other.pInputImage;
                if (pInputImage != null)
                {
                    this.pInputImage = pInputImage.Copy(CogImageCopyModeConstants.CopyPixels);
                }
                ICogRegion pRegion = other.pRegion;
                if (pRegion != null)
                {
                    // Only regions implementing ICloneable can be copied; both the current region
                    // and the last-run region follow this rule.
                    ICloneable regionClone = pRegion as ICloneable;
                    if (regionClone == null)
                    {
                        throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogOperatorInvalidRegionException));
                    }
                    this.pRegion = regionClone.Clone() as ICogRegion;
                }
                CogCompositeColorMatchResultSet pResult = other.pResult;
                if (pResult != null)
                {
                    this.pResult = new CogCompositeColorMatchResultSet(pResult);
                }
                CogImage24PlanarColor pInputImage_LastRun = other.pInputImage_LastRun;
                if (pInputImage_LastRun != null)
                {
                    this.pInputImage_LastRun = pInputImage_LastRun.Copy(CogImageCopyModeConstants.CopyPixels);
                }
                ICogRegion pRegion_LastRun = other.pRegion_LastRun;
                if (pRegion_LastRun != null)
                {
                    ICloneable regionLastRunClone = pRegion_LastRun as ICloneable;
                    if (regionLastRunClone == null)
                    {
                        throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogOperatorInvalidRegionException));
                    }
                    this.pRegion_LastRun = regionLastRunClone.Clone() as ICogRegion;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Creates an untrained default pattern and default run parameters, with no image, region
        /// or result. Current records default to 3 (input image plus region, without the color
        /// region), -1 sets every last-run record bit, and last-run diagnostics default to 1, which
        /// keeps the input image by reference.
        /// </summary>
        [CogDocSummary("Construct a default CogCompositeColorMatchTool object.")]
        public CogCompositeColorMatchTool()
        {
            this.pPattern = null;
            this.pRunParams = null;
            this.pInputImage = null;
            this.pRegion = null;
            this.pResult = null;
            this.pInputImage_LastRun = null;
            this.pRegion_LastRun = null;
            bool flag = false;
            try
            {
                this.pPattern = new CogCompositeColorMatchPattern();
                this.pRunParams = new CogCompositeColorMatchRunParams();
                this.CurrentRecordEnable_ = 3;
                this.LastRunRecordEnable_ = -1;
                this.LastRunRecordDiagEnable_ = 1;
                this.LastRunLastRunRecordDiagEnable_ = 1;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone is deep and includes the result and the
        /// last-run snapshots.
        /// </summary>
        protected override object Clone() => 
            new CogCompositeColorMatchTool(this);

        [CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogCompositeColorMatchCurrentRecordConstants."), CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."), CogDocValue("This read/write property is a bitwise combination of CogCompositeColorMatchCurrentRecordConstants. Options include None, InputImage, Region, All.")]
        public CogCompositeColorMatchCurrentRecordConstants CurrentRecordEnable
        {
            get => 
                ((CogCompositeColorMatchCurrentRecordConstants) this.CurrentRecordEnable_);
            set
            {
                if ((int) value != this.CurrentRecordEnable_)
                {
                    this.CurrentRecordEnable_ = (int) value;
                    // 0x81 is SfCurrentRecordEnable combined with bit 0x1, raised only when the
                    // mask actually changes.
                    base.OnChanged(0x81L);
                }
            }
        }

        [CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogCompositeColorMatchLastRunRecordConstants."), CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."), CogDocValue("This read/write property is a bitwise combination of CogCompositeColorMatchLastRunRecordConstants. Options include None, Region, All.")]
        public CogCompositeColorMatchLastRunRecordConstants LastRunRecordEnable
        {
            get => 
                ((CogCompositeColorMatchLastRunRecordConstants) this.LastRunRecordEnable_);
            set
            {
                if ((int) value != this.LastRunRecordEnable_)
                {
                    this.LastRunRecordEnable_ = (int) value;
                    // 0x22 is SfLastRunRecordEnable combined with bit 0x2.
                    base.OnChanged(0x22L);
                }
            }
        }

        [CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogCompositeColorMatchLastRunRecordDiagConstants."), CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."), CogDocValue("This read/write property is a bitwise combination of CogCompositeColorMatchLastRunRecordDiagConstants. Options include None, InputImageByReference, InputImageDeepCopy, All.")]
        public CogCompositeColorMatchLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get => 
                ((CogCompositeColorMatchLastRunRecordDiagConstants) this.LastRunRecordDiagEnable_);
            set
            {
                if ((int) value != this.LastRunRecordDiagEnable_)
                {
                    this.LastRunRecordDiagEnable_ = (int) value;
                    // Changing this mask does not recapture snapshots already taken; it only
                    // affects the next run and how the last-run records are built.
                    base.OnChanged(0x40L);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.High), CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."), CogDocSummary("Gets or sets the input image used to perform composite color match."), CogDocValue("The input image")]
        public CogImage24PlanarColor InputImage
        {
            get => 
                this.pInputImage;
            set
            {
                // Compared by reference. Reassigning the same image object raises no Changed, and
                // changes made inside the image object are not reported here.
                if (value != this.pInputImage)
                {
                    this.pInputImage = value;
                    // 0x401 is SfInputImage together with bit 0x1, the same low bit used by Region
                    // and CurrentRecordEnable.
                    base.OnChanged(0x401L);
                }
            }
        }

        [CogDocSummary("Gets or sets the region which specifies a portion on the InputImage that will be used to perform CompositeColorMatch."), CogDocValue("The region. If it is empty, composite color match is performed on the entire InputImage."), CogFilterThreshold(CogFilterThresholdConstants.High), CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        public ICogRegion Region
        {
            get => 
                this.pRegion;
            set
            {
                // Compared by reference, like InputImage; null is allowed and means no region is
                // passed to Execute.
                if (value != this.pRegion)
                {
                    this.pRegion = value;
                    base.OnChanged(0x801L);
                }
            }
        }

        [CogDocSummary("Gets or sets the run parameters for this CompositeColorMatch tool."), CogFilterThreshold(CogFilterThresholdConstants.Medium), CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."), CogDocValue("The run parameters.")]
        public CogCompositeColorMatchRunParams RunParams
        {
            get => 
                this.pRunParams;
            set
            {
                // Null is accepted here; InternalRun then throws CogOperatorNoRunParamsException.
                if (value != this.pRunParams)
                {
                    this.pRunParams = value;
                    base.OnChanged(0x200L);
                }
            }
        }

        [CogDocSummary("Gets or sets the CompositeColorMatchPattern object which embodies all train-time composite colors."), CogFilterThreshold(CogFilterThresholdConstants.Medium), CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."), CogDocValue("The operator")]
        public CogCompositeColorMatchPattern Pattern
        {
            get => 
                this.pPattern;
            set
            {
                // Null is accepted here; InternalRun then throws CogToolNoOperatorException, and a
                // pattern whose Trained is false raises CogOperatorNotTrainedException.
                if (value != this.pPattern)
                {
                    this.pPattern = value;
                    base.OnChanged(0x100L);
                }
            }
        }

        /// <summary>
        /// Read-only. Only InternalRun and the copy constructor assign it, so it changes only
        /// through running or copying.
        /// </summary>
        [CogDocSummary("Gets the result from the last invocation of the Run method. A new instance of CogCompositeColorMatchResultSet is created for each running."), CogDocValue("The result"), CogFilterThreshold(CogFilterThresholdConstants.High)]
        public CogCompositeColorMatchResultSet Result =>
            this.pResult;

        /// <summary>
        /// Builds the current record tree from the mask. Bit 1 adds the input image record, and
        /// only beneath it bit 4 adds a color region taken from UserData and bit 2 adds the tool's
        /// Region. For example, mask 3 with a Region set gives an InputImage record holding a
        /// Region child, while mask 6 without bit 1 adds nothing at all.
        /// </summary>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            if ((currentRecordEnable & 1) != 0)
            {
                ICogRecord inputImageRecord = new CogRecord(strInputImageKey, typeof(CogImage8Grey), CogRecordUsageConstants.Configuration, false, this.pInputImage, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
                newRecord.SubRecords.Add(inputImageRecord);
                if ((currentRecordEnable & 4) != 0)
                {
                    ICogRegion colorRegion = null;
                    // The color region is read from UserData under RegionForCreatingColor; a
                    // missing key, or a value that is not an ICogRegion, just skips this record.
                    if (base.UserData.Contains("RegionForCreatingColor"))
                    {
                        colorRegion = base.UserData["RegionForCreatingColor"] as ICogRegion;
                    }
                    if (colorRegion != null)
                    {
                        ICogRecord colorRegionRecord = new CogRecord(strColorRegionKey, typeof(ICogGraphicInteractive), CogRecordUsageConstants.Result, true, colorRegion, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrColorRegion));
                        inputImageRecord.SubRecords.Add(colorRegionRecord);
                    }
                }
                if ((this.pRegion != null) && ((currentRecordEnable & 2) != 0))
                {
                    ICogRegion region = this.pRegion;
                    // The record type is the region's runtime type, and the record is marked true
                    // here, unlike the last-run region record, which passes false.
                    inputImageRecord.SubRecords.Add(new CogRecord(strRegionKey, region.GetType(), CogRecordUsageConstants.Result, true, region, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
                }
            }
        }

        /// <summary>
        /// Builds last-run records from the diagnostic mask only. An InputImage record is added
        /// when diag bit 1 or 2 is set, even if no image was kept, in which case it holds null. The
        /// Region child is added only when that image snapshot exists, diag bit 4 is set and a
        /// region was kept. For example, mask 5 after a run with a Region gives both records, and
        /// mask 4 gives none.
        /// </summary>
        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            bool flag = (lastRunRecordDiagEnable & 1) != 0;
            bool flag2 = ((lastRunRecordDiagEnable >> 1) & 1) != 0;
            bool flag3 = ((lastRunRecordDiagEnable >> 2) & 1) != 0;
            int num = (!flag && !flag2) ? 0 : 1;
            bool enablePreviousImage = num != 0;
            num = (this.pInputImage_LastRun != null) ? 1 : 0;
            bool flag6 = num != 0;
            num = (enablePreviousImage & flag6) ? 1 : 0;
            bool flag7 = num != 0;
            num = (this.pRegion_LastRun != null) ? 1 : 0;
            bool flag8 = num != 0;
            ICogRecord inputImageRecord = null;
            if (enablePreviousImage)
            {
                inputImageRecord = new CogRecord(strInputImageKey, typeof(CogImage8Grey), CogRecordUsageConstants.Input | CogRecordUsageConstants.Configuration, false, this.pInputImage_LastRun, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
                newRecord.SubRecords.Add(inputImageRecord);
            }
            // flag7 implies enablePreviousImage, so inputImageRecord is non-null inside this
            // block.
            if ((flag7 && flag3) && flag8)
            {
                ICogRegion region = this.pRegion_LastRun;
                inputImageRecord.SubRecords.Add(new CogRecord(strRegionKey, region.GetType(), CogRecordUsageConstants.Result, false, region, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
            }
        }

        /// <summary>
        /// Runs one match. The old result and snapshots are cleared before any validation, so a
        /// failed run leaves Result null and no last-run data. The checks then throw, in order, for
        /// a missing image, missing run parameters, a missing pattern and an untrained pattern.
        /// Whenever it returns, it returns Accept.
        /// </summary>
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            if (this.pResult != null)
            {
                this.pResult = null;
                base.OnChanged(0x1000L);
            }
            this.ClearLastRunCache();
            // Raised after the snapshots are dropped; bit 0x2 is the same low bit sent with the
            // LastRunRecordEnable notification (0x22).
            base.OnChanged(2L);
            if (this.pInputImage == null)
            {
                throw new CogOperatorNoInputImageException();
            }
            if (this.pRunParams == null)
            {
                throw new CogOperatorNoRunParamsException();
            }
            CogCompositeColorMatchPattern pPattern = this.pPattern;
            if (pPattern == null)
            {
                throw new CogToolNoOperatorException();
            }
            if (!pPattern.Trained)
            {
                throw new CogOperatorNotTrainedException();
            }
            this.pResult = this.pPattern.Execute(this.pInputImage, this.pRegion, this.pRunParams);
            this.OnChanged(0x1000L);
            // Snapshots are taken after the result is stored, using the diagnostic mask as it
            // stands at this moment.
            this.CacheLastRunData();
            return CogToolResultConstants.Accept;
        }

        /// <summary>
        /// Only releases the two references; the snapshot objects themselves are not touched.
        /// </summary>
        private void ClearLastRunCache()
        {
            this.pInputImage_LastRun = null;
            this.pRegion_LastRun = null;
        }

        /// <summary>
        /// Decides what the last-run records can show. Diag bit 2 stores a pixel copy of the input
        /// image; otherwise bit 1 stores the same image reference, so later edits to that image
        /// show in the record; with neither bit no image is kept. Bit 4 keeps a region only if an
        /// image was kept and Region is non-null, so mask 6 keeps a copied image and a region,
        /// while mask 4 keeps neither.
        /// </summary>
        private void CacheLastRunData()
        {
            int lastRunRecordDiagEnable_ = this.LastRunRecordDiagEnable_;
            bool flag = ((lastRunRecordDiagEnable_ >> 1) & 1) != 0;
            bool flag2 = (lastRunRecordDiagEnable_ & 1) != 0;
            bool flag3 = ((lastRunRecordDiagEnable_ >> 2) & 1) != 0;
            bool flag4 = true;
            CogImage24PlanarColor pInputImage = this.pInputImage;
            if (pInputImage == null)
            {
                flag4 = false;
            }
            else if (flag)
            {
                this.pInputImage_LastRun = pInputImage.Copy(CogImageCopyModeConstants.CopyPixels);
            }
            else if (flag2)
            {
                this.pInputImage_LastRun = pInputImage;
            }
            else
            {
                flag4 = false;
            }
            if (flag3)
            {
                ICogRegion region = this.pRegion;
                if ((region != null) && flag4)
                {
                    // The region is cloned against the input image and given DarkGreen for
                    // display, so later assignments to Region leave this snapshot unchanged.
                    this.pRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(region, pInputImage, CogColorConstants.DarkGreen);
                }
            }
        }
    }
}
