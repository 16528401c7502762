/*
 * Holds the run-time settings for SearchMax as validated properties, each of which reports a
 * change by calling OnChanged with its own bit from the Sf constants, or with two bits OR-ed
 * together when a setter also moves a partner value. Where a setter validates, it throws before
 * anything is stored, and every setter skips the call when the new value equals the current one.
 * The setters keep paired values in order: AcceptThreshold stays at or below ConfusionThreshold,
 * and each low end of the contrast and relative-brightness ranges stays at or below its high end,
 * by pulling the partner along. The default constructor loads CogSearchMaxDefaults and the copy
 * constructor duplicates another instance; both write fields directly and bypass the setters.
 * Derived classes continue the flag numbering at SfNextSf.
 */
namespace Cognex.VisionPro.SearchMax
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.SearchMax.Implementation.Resources;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Resources;

    /// <summary>
    /// Describes the set of parameters used to carry out search mode execution. This class contains unique options for 
    /// each algorithm. Different properties on this class apply
    /// at different times (training, runtime, or both). These properties are bit masked to
    /// indicate when they are valid. When a property is changed on the parameters class, the
    /// corresponding bit is set in <see cref="CogSearchMaxRunParams.ChangedFlags">ChangedFlags</see>.
    /// This bit will remain set as long as the property has been changed. This allows for
    /// the caching of search models trained with different options.
    /// </summary>
    [Serializable()]
    public class CogSearchMaxRunParams : CogSerializableChangedEventBase 
    {
        //! The very first ChangedFlag bit used by this class.
        private const long Sf0 = 1;

        // CogSearchMaxRunParams ChangedFlags.

        /// <summary>ChangedFlag: for <see cref="CogSearchMaxRunParams.AcceptThreshold">AcceptThreshold</see> property</summary>
        public const long SfAcceptThreshold                      = (Sf0 << (0));
        
        /// <summary>ChangedFlag: for <see cref="CogSearchMaxRunParams.ConfusionThreshold">ConfusionThreshold</see> property</summary>
        public const long SfConfusionThreshold                   = (Sf0 << (1));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.ContrastRangeHigh">ContrastRangeHigh</see> property</summary>
        public const long SfContrastRangeHigh                    = (Sf0 << (2));
        
        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.ContrastRangeLow">ContrastRangeLow</see> property</summary>
        public const long SfContrastRangeLow                     = (Sf0 << (3));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.RelativeBrightnessRangeHigh">RelativeBrightnessRangeHigh</see> property</summary>
        public const long SfRelativeBrightnessRangeHigh          = (Sf0 << (4));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.RelativeBrightnessRangeLow">RelativeBrightnessRangeLow</see> property</summary>
        public const long SfRelativeBrightnessRangeLow           = (Sf0 << (5));
        
        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.IgnorePolarity">IgnorePolarity</see> property</summary>
        public const long SfIgnorePolarity                       = (Sf0 << (6));
        
        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.MaximumNumberToFind">MaximumNumberToFind</see> property</summary>
        public const long SfMaximumNumberToFind                  = (Sf0 << (7));
        
        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.StartPose">StartPose</see> property</summary>
        public const long SfStartPose                            = (Sf0 << (8));
        
        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.StartPoseTranslationUncertaintyX">StartPoseTranslationUncertaintyX</see> property</summary>
        public const long SfStartPoseTranslationUncertaintyX     = (Sf0 << (9));
        
        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.StartPoseTranslationUncertaintyY">StartPoseTranslationUncertaintyY</see> property</summary>
        public const long SfStartPoseTranslationUncertaintyY     = (Sf0 << (10));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.Timeout">Timeout</see> property</summary>
        public const long SfTimeout                              = (Sf0 << (11));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.TimeoutEnabled">TimeoutEnabled</see> property</summary>
        public const long SfTimeoutEnabled                       = (Sf0 << (12));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.XYOverlap">XYOverlap</see> property</summary>
        public const long SfXYOverlap                            = (Sf0 << (13));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.ZoneScaleX">ZoneScaleX</see> property</summary>        
        public const long SfZoneScaleX                           = (Sf0 << (14));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.ZoneScaleY">ZoneScaleY</see> property</summary>
        public const long SfZoneScaleY                           = (Sf0 << (15));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.ZoneScale">ZoneScale</see> property</summary>
        public const long SfZoneScale                            = (Sf0 << (16));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.ZoneAngle">ZoneAngle</see> property</summary>
        public const long SfZoneAngle                            = (Sf0 << (17));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.ZoneUsePattern">ZoneUsePattern</see> property</summary>
        public const long SfZoneUsePattern                       = (Sf0 << (18));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.SearchRegionMode">SearchRegionMode</see> property</summary>
        public const long SfSearchRegionMode                     = (Sf0 << (19));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.SearchImageMask">SearchImageMask</see> property</summary>
        public const long SfSearchImageMask                      = (Sf0 << (20));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.SearchImageMaskOffsetX">SearchImageMaskOffsetX</see> property</summary>
        public const long SfSearchImageMaskOffsetX               = (Sf0 << (21));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.SearchImageMaskOffsetY">SearchImageMaskOffsetY</see> property</summary>
        public const long SfSearchImageMaskOffsetY               = (Sf0 << (22));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.ContrastEnabled">ContrastEnabled</see> property</summary>
        public const long SfContrastEnabled                      = (Sf0 << (23));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.RelativeBrightnessEnabled">RelativeBrightnessEnabled</see> property</summary>
        public const long SfRelativeBrightnessEnabled            = (Sf0 << (24));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.CompressionEnabledForScore">CompressionEnabledForScore</see> property</summary>
        public const long SfCompressionEnabledForScore           = (Sf0 << (25));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.ZoneSkew">ZoneSkew</see> property</summary>        
        public const long SfZoneSkew                             = (Sf0 << (26));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.RunMode">RunMode</see> property</summary>        
        public const long SfRunMode                              = (Sf0 << (27));

        /// <summary>ChangedFlag: <see cref="CogSearchMaxRunParams.OriginBoundary">OriginBoundary</see> property</summary>        
        public const long SfOriginBoundary  = (Sf0 << (28));
         
        /// <summary>ChangedFlag: for <see cref="CogSearchMaxRunParams.RunAlgorithm">RunAlgorithm</see> property</summary>
        public const long SfRunAlgorithm                         = (Sf0 << (29));

        // The 'nextSf' field of the ChangedFlag for classes derived from this one can be initialized to this value.
        // It will always be the bit after the highest const. (30 is used in the case of this class.)
        /// <summary>The very first ChangedFlag bit used by derived classes.</summary>
        protected const long SfNextSf = (Sf0 << (30));
        
        /// <summary>
        /// The threshold setters keep this at or below confusionThreshold: raising it drags
        /// confusionThreshold up, and lowering confusionThreshold drags this down.
        /// </summary>
        private double acceptThreshold;
        private double confusionThreshold;

        /// <summary>
        /// Both range pairs below, contrast and relative brightness, keep low &lt;= high through
        /// their setters; the matching Enabled flag is a separate field that no range setter reads.
        /// </summary>
        private bool contrastEnabled;
        private double contrastRangeLow;
        private double contrastRangeHigh;
        private double startPoseTranslationUncertaintyX;
        private double startPoseTranslationUncertaintyY;
       
        private bool relativeBrightnessEnabled;
        private double relativeBrightnessRangeLow;
        private double relativeBrightnessRangeHigh;

        private bool ignorePolarity;
        /// <summary>
        /// The setter keeps this at 1 or more, with no upper check below int.MaxValue.
        /// </summary>
        private int maximumNumberToFind;
        private bool timeoutEnabled;
        /// <summary>
        /// The setter accepts any value of 0 or more; timeoutEnabled is a separate field that the
        /// Timeout setter does not consult.
        /// </summary>
        private double timeout;
        /// <summary>
        /// Limited by its setter to the closed interval 0 to 1.
        /// </summary>
        private double xYOverlap;
        private bool zoneUsePattern;
        
        private CogSearchMaxRunModeConstants runMode;
        private CogSearchMaxRunAlgorithmConstants runAlgorithm;
        /// <summary>
        /// The setter only lets PixelAligned or None through.
        /// </summary>
        private CogRegionModeConstants searchRegionMode;
        /// <summary>
        /// Null means no mask. A non-null value passed the setter's histogram check, so when it was
        /// set, every sampled pixel held either CogSearchMax.MaskWhiteValue or
        /// CogSearchMax.MaskBlackValue.
        /// </summary>
        private CogImage8Grey searchImageMask;
        /// <summary>
        /// Both offsets take any int, negative included; their setters do no range check.
        /// </summary>
        private int searchImageMaskOffsetX;
        private int searchImageMaskOffsetY;
        /// <summary>
        /// Set through the property, this is non-null and not reported singular; the constructors
        /// assign it without those checks.
        /// </summary>
        private CogTransform2DLinear startPose;
        /// <summary>
        /// May be null, which both the default constructor and the setter allow.
        /// </summary>
        private CogRectangle originBoundary;
        /// <summary>
        /// The setters reject null for all five zone objects.
        /// </summary>
        private CogSearchMaxZoneScale zoneScaleX;
        private CogSearchMaxZoneScale zoneScaleY;
        private CogSearchMaxZoneScale zoneScale;
        private CogSearchMaxZoneAngle zoneAngle;
        private CogSearchMaxZoneAngle zoneSkew;
        
        private bool compressionEnabledForScore;

        /// <summary>
        /// For Serialization
        /// </summary>
        /// <param name="info">A SerializationInfo object to populate</param>
        /// <param name="ctxt">The context being used</param>
        protected CogSearchMaxRunParams(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CogSearchMaxRunParams"/> 
        /// class with the specified settings.
        /// </summary>
        /// <param name="other">The object to clone</param>
        /// <exception cref="ArgumentNullException"><paramref name="other"/> is null.</exception>
        public CogSearchMaxRunParams(CogSearchMaxRunParams other)
        {
            // Rejects a null source up front, because every line below dereferences other.
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Value fields are copied straight from the source's private fields and bypass the
            // setters, so no range check runs and OnChanged is not called while the copy is built;
            // the ordering of the paired thresholds and ranges carries over from the source as it
            // stands.
            this.acceptThreshold        = other.acceptThreshold;
            this.confusionThreshold     = other.confusionThreshold;
            // Reads through the ContrastEnabled getter instead of the field; the getter returns
            // the field, so the result is the same as for the other lines.
            this.contrastEnabled        = other.ContrastEnabled;
            this.contrastRangeLow       = other.contrastRangeLow;
            this.contrastRangeHigh      = other.contrastRangeHigh;
            this.relativeBrightnessEnabled   = other.relativeBrightnessEnabled;
            this.relativeBrightnessRangeLow  = other.relativeBrightnessRangeLow;
            this.relativeBrightnessRangeHigh = other.relativeBrightnessRangeHigh;
            this.ignorePolarity         = other.ignorePolarity;
            this.maximumNumberToFind    = other.maximumNumberToFind;
            this.timeoutEnabled         = other.timeoutEnabled;
            this.timeout                = other.timeout;
            this.xYOverlap              = other.xYOverlap;
            this.zoneUsePattern         = other.zoneUsePattern;
            this.searchRegionMode       = other.searchRegionMode;
            this.runMode                = other.runMode;      
            this.compressionEnabledForScore = other.compressionEnabledForScore;
            // Starting from null leaves this copy without a mask when the source has none.
            this.searchImageMask        = null;
            if (other.searchImageMask != null)
            {
                // Takes the value returned by Clone, cast with as, rather than the source's own
                // reference.
                this.searchImageMask    = other.searchImageMask.Clone() as CogImage8Grey;
            }
            this.searchImageMaskOffsetX = other.searchImageMaskOffsetX;
            this.searchImageMaskOffsetY = other.searchImageMaskOffsetY;
            this.runAlgorithm           = other.runAlgorithm;
            // A null boundary stays null; otherwise a new CogRectangle is built from the source's,
            // so the two parameter objects hold different rectangle instances.
            if (other.originBoundary != null)
            {
                this.originBoundary     = new CogRectangle(other.originBoundary);
            }
            else
            {
                this.originBoundary     = null;
            }
            
            // The pose and the five zone objects are each rebuilt with new, so each parameter
            // object holds its own instances of these members.
            this.startPose = new CogTransform2DLinear(other.startPose);
            this.startPoseTranslationUncertaintyX     = other.startPoseTranslationUncertaintyX;
            this.startPoseTranslationUncertaintyY     = other.startPoseTranslationUncertaintyY;
            this.zoneScaleX             = new CogSearchMaxZoneScale(other.zoneScaleX);
            this.zoneScaleY             = new CogSearchMaxZoneScale(other.zoneScaleY);
            this.zoneScale              = new CogSearchMaxZoneScale(other.zoneScale);
            this.zoneAngle              = new CogSearchMaxZoneAngle(other.zoneAngle);
            this.zoneSkew               = new CogSearchMaxZoneAngle(other.zoneSkew);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CogSearchMaxRunParams"/> 
        /// class with default settings.
        /// </summary>
        public CogSearchMaxRunParams()
        {
            // Every field comes straight from CogSearchMaxDefaults and bypasses the setters, so
            // neither validation nor OnChanged runs while a fresh instance is built.
            this.acceptThreshold        = CogSearchMaxDefaults.AcceptThreshold;
            this.confusionThreshold     = CogSearchMaxDefaults.ConfusionThreshold;
            this.contrastEnabled        = CogSearchMaxDefaults.ContrastEnabled;
            this.contrastRangeLow       = CogSearchMaxDefaults.ContrastRangeLow;
            this.contrastRangeHigh      = CogSearchMaxDefaults.ContrastRangeHigh;
            this.relativeBrightnessEnabled   = CogSearchMaxDefaults.RelativeBrightnessEnabled;
            this.relativeBrightnessRangeLow  = CogSearchMaxDefaults.RelativeBrightnessRangeLow;
            this.relativeBrightnessRangeHigh = CogSearchMaxDefaults.RelativeBrightnessRangeHigh;
            this.ignorePolarity         = CogSearchMaxDefaults.IgnorePolarity;
            this.maximumNumberToFind    = CogSearchMaxDefaults.MaximumNumberToFind;
            this.timeoutEnabled         = CogSearchMaxDefaults.TimeoutEnabled;
            this.timeout                = CogSearchMaxDefaults.Timeout;
            this.xYOverlap              = CogSearchMaxDefaults.XYOverlap;
            this.zoneUsePattern         = CogSearchMaxDefaults.ZoneUsePattern;
            this.runMode                = CogSearchMaxDefaults.RunMode;
            this.runAlgorithm           = CogSearchMaxDefaults.RunAlgorithm;
            this.searchRegionMode       = CogSearchMaxDefaults.SearchRegionMode;
            this.searchImageMask        = null;     // Defaults to null
            this.searchImageMaskOffsetX = CogSearchMaxDefaults.SearchImageMaskOffsetX;
            this.searchImageMaskOffsetY = CogSearchMaxDefaults.SearchImageMaskOffsetY;
            this.compressionEnabledForScore  = CogSearchMaxDefaults.CompressionEnabledForScore;
            // Unlike the copy constructor, this builds no new object: the pose and, below, the
            // five zone objects are whatever the CogSearchMaxDefaults properties return.
            this.startPose              = CogSearchMaxDefaults.StartPose;
            this.originBoundary         = null;     // Defaults to null.
            this.startPoseTranslationUncertaintyX     = CogSearchMaxDefaults.StartPoseTranslationUncertaintyX;
            this.startPoseTranslationUncertaintyY     = CogSearchMaxDefaults.StartPoseTranslationUncertaintyY;
            this.zoneScaleX             = CogSearchMaxDefaults.ZoneScaleX;
            this.zoneScaleY             = CogSearchMaxDefaults.ZoneScaleY;
            this.zoneScale              = CogSearchMaxDefaults.ZoneScale;
            this.zoneAngle              = CogSearchMaxDefaults.ZoneAngle;
            this.zoneSkew               = CogSearchMaxDefaults.ZoneSkew;
        }

        /// <summary>AcceptThreshold property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfAcceptThreshold">SfAcceptThreshold</seealso>
        [DefaultValue(0.5)]
        [CogRangeDoubleAttribute(0, 1)]
        [CogFilterThreshold(CogFilterThresholdConstants.RunTime)] // Only affects Run mode!
        public double AcceptThreshold
        {
            get
            {
                return this.acceptThreshold;
            }
            set
            {
                // Accepts 0 through 1 inclusive, matching the CogRangeDoubleAttribute(0, 1) on the
                // property; the message is formatted from a Core resource key with the bounds 0
                // and 1, and the parameter is named newVal.
                if (value < 0 || value > 1)
                {
                    // This error lives in Core
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "newVal", 0, 1));  
                }

                // Assigning the current value does nothing: no field changes and OnChanged is not
                // called.
                if (this.acceptThreshold != value)
                {
                    this.acceptThreshold = value;
                    // Builds the change mask, starting from SfAcceptThreshold (bit 0, value 1). If
                    // the new value lies above confusionThreshold, that threshold is raised to
                    // match and the mask becomes 1 | 2 = 3. Example: with confusion at 0.6,
                    // setting accept to 0.8 raises confusion to 0.8 and gives a mask of 3; setting
                    // accept to 0.4 leaves confusion at 0.6 and gives a mask of 1.
                    long ChangedFlags = SfAcceptThreshold;
                    if (value > this.confusionThreshold)
                    {
                        // Adjust Confusion Threshold too.
                        this.confusionThreshold = value;
                        ChangedFlags = SfAcceptThreshold | SfConfusionThreshold;
                    }
                    // The combined mask means OnChanged is called once, whether one threshold
                    // moved or both.
                    OnChanged(ChangedFlags);
                }
            }
        }

        /// <summary>ConfusionThreshold property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfConfusionThreshold">SfConfusionThreshold</seealso>
        [DefaultValue(1.0)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        [CogRangeDoubleAttribute(0, 1)]
        public double ConfusionThreshold
        {
            get
            {
                return this.confusionThreshold;
            }
            set
            {
                // Same inclusive 0 to 1 check and Core message as AcceptThreshold.
                if (value < 0 || value > 1)
                {
                    // This error lives in Core
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "newVal", 0, 1));  
                }

                if (this.confusionThreshold != value)
                {
                    this.confusionThreshold = value;
                    // Mirrors the AcceptThreshold rule: lowering confusion below acceptThreshold
                    // drags accept down. Example: with accept at 0.5, setting confusion to 0.3
                    // lowers accept to 0.3 and gives a mask of 2 | 1 = 3. Setting confusion to
                    // exactly 0.5 leaves accept alone because the test is strict.
                    long ChangedFlags = SfConfusionThreshold;
                    if (this.acceptThreshold > value)
                    {
                        // Adjust Accept Threshold too.
                        this.acceptThreshold = value;
                        ChangedFlags = SfConfusionThreshold | SfAcceptThreshold;
                    }

                    OnChanged(ChangedFlags);
                }
            }
        }

        /// <summary>ContrastRangeLow property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfContrastRangeLow">SfContrastRangeLow</seealso>
        [CogRangeDoubleAttribute(0, double.MaxValue)]
        [DefaultValue(0)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public double ContrastRangeLow
        {
            get
            {
                return this.contrastRangeLow;
            }
            set
            {
                // Only the lower bound of 0 is enforced; the upper end of the attribute is
                // double.MaxValue, and no upper limit is tested here.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "newVal", 0));  
                }

                if (this.contrastRangeLow != value)
                {
                    this.contrastRangeLow = value;
                    // If the new low end passes contrastRangeHigh, the high end is lifted to the
                    // same value so that low <= high holds. Example: with a range of 0..100,
                    // setting low to 150 gives 150..150 and a mask of 8 | 4 = 12. Setting low to
                    // 100 gives 100..100 and a mask of 8 alone, because the high end needs no
                    // change.
                    long ChangedFlags = SfContrastRangeLow;
                    if (this.contrastRangeHigh < value)
                    {
                        // Adjust Contrast Range High too.
                        this.contrastRangeHigh = value;
                        ChangedFlags = (SfContrastRangeLow | SfContrastRangeHigh);
                    }
                    OnChanged(ChangedFlags);
                }
            }
        }

        /// <summary>ContrastRangeHigh property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfContrastRangeHigh">SfContrastRangeHigh</seealso>
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        [CogRangeDoubleAttribute(0, double.MaxValue)]
        [DefaultValue(100)]
        public double ContrastRangeHigh
        {
            get
            {
                return this.contrastRangeHigh;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "newVal", 0));  
                }

                if (this.contrastRangeHigh != value)
                {
                    this.contrastRangeHigh = value;
                    // Lowering the high end under contrastRangeLow pulls the low end down with it.
                    // Example: with a range of 20..100, setting high to 10 gives 10..10 and a mask
                    // of 4 | 8 = 12; setting high to 20 gives 20..100 → 20..20 by high alone, with
                    // a mask of 4.
                    long ChangedFlags = SfContrastRangeHigh;
                    if (this.contrastRangeLow > value)
                    {
                        // Adjust Contrast Range Low too.
                        this.contrastRangeLow = value;
                        ChangedFlags = (SfContrastRangeHigh | SfContrastRangeLow);
                    }
                    OnChanged(ChangedFlags);
                }
            }
        }

        /// <summary>ContrastEnabled property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfContrastEnabled">SfContrastEnabled</seealso>
        [DefaultValue(false)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public bool ContrastEnabled
        {
            // MarshalAs U1 marshals this bool as a single byte for interop callers instead of the
            // default four-byte BOOL; every bool property in this class carries the same attribute
            // pair.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.contrastEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Toggling the flag reports only SfContrastEnabled and leaves both stored range
                // values as they are.
                if (this.contrastEnabled != value)
                {
                    this.contrastEnabled = value;
                    OnChanged(SfContrastEnabled);
                }
            }
        }

        /// <summary>RelativeBrightnessRangeLow property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfRelativeBrightnessRangeLow">SfRelativeBrightnessRangeLow</seealso>
        [CogRangeDoubleAttribute(0, double.MaxValue)]
        [DefaultValue(0)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public double RelativeBrightnessRangeLow
        {
            get
            {
                return this.relativeBrightnessRangeLow;
            }
            set
            {
                // Checks only for a negative value, as the contrast range does.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "newVal", 0));  
                }

                if (this.relativeBrightnessRangeLow != value)
                {
                    this.relativeBrightnessRangeLow = value;
                    // Same low <= high rule as the contrast range, on bits 5 and 4. Example: with
                    // a range of 0..100, setting low to 120 gives 120..120 and a mask of 32 | 16 =
                    // 48.
                    long ChangedFlags = SfRelativeBrightnessRangeLow;
                    if (this.relativeBrightnessRangeHigh < value)
                    {
                        // Adjust Relative Brightness Range High too.
                        this.relativeBrightnessRangeHigh = value;
                        ChangedFlags = (SfRelativeBrightnessRangeLow | SfRelativeBrightnessRangeHigh);
                    }
                    OnChanged(ChangedFlags);
                }
            }
        }
        
        /// <summary>RelativeBrightnessRangeHigh property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfRelativeBrightnessRangeHigh">SfRelativeBrightnessRangeHigh</seealso>
        [CogRangeDoubleAttribute(0, double.MaxValue)]
        [DefaultValue(100)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public double RelativeBrightnessRangeHigh
        {
            get
            {
                return this.relativeBrightnessRangeHigh;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "newVal", 0));  
                }

                if (this.relativeBrightnessRangeHigh != value)
                {
                    this.relativeBrightnessRangeHigh = value;
                    long ChangedFlags = SfRelativeBrightnessRangeHigh;
                    // Lowering the high end below relativeBrightnessRangeLow pulls the low end
                    // down. For example, with a range of 30..100, setting high to 25 gives 25..25
                    // and a mask of 16 | 32 = 48.
                    if (this.relativeBrightnessRangeLow > value)
                    {
                        // Adjust Relative Brightness Range Low too.
                        this.relativeBrightnessRangeLow = value;
                        ChangedFlags = (SfRelativeBrightnessRangeHigh | SfRelativeBrightnessRangeLow);
                    }
                    OnChanged(ChangedFlags);
                }
            }
        }

        /// <summary>RelativeBrightnessEnabled property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfRelativeBrightnessEnabled">SfRelativeBrightnessEnabled</seealso>
        [DefaultValue(false)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public bool RelativeBrightnessEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.relativeBrightnessEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.relativeBrightnessEnabled != value)
                {
                    this.relativeBrightnessEnabled = value;
                    OnChanged(SfRelativeBrightnessEnabled);
                }
            }
        }

        /// <summary>IgnorePolarity property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfIgnorePolarity">SfIgnorePolarity</seealso>
        [DefaultValue(false)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public bool IgnorePolarity
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.ignorePolarity;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Reports SfIgnorePolarity only when the value actually flips.
                if (this.ignorePolarity != value)
                {
                    this.ignorePolarity = value;
                    OnChanged(SfIgnorePolarity);
                }
            }
        }

        /// <summary>MaximumNumberToFind property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfMaximumNumberToFind">SfMaximumNumberToFind</seealso>
        [CogFilterThreshold(CogFilterThresholdConstants.RunTime)] // Only affects Run mode!
        [CogRangeIntAttribute(1, int.MaxValue)]
        [DefaultValue(1)]
        public int MaximumNumberToFind
        {
            get
            {
                return this.maximumNumberToFind;
            }
            set
            {
                // Zero or negative counts are refused, and the message carries the lower bound 1.
                // Example: 0 throws, 1 is accepted, and int.MaxValue is accepted because no upper
                // end is checked.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "newVal", 1));  
                }

                if (this.maximumNumberToFind != value)
                {
                    this.maximumNumberToFind = value;
                    // No other field depends on this count, so only its own bit is reported.
                    OnChanged(SfMaximumNumberToFind);
                }
            }
        }

        /// <summary>TimeoutEnabled property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfTimeoutEnabled">SfTimeoutEnabled</seealso>
        [DefaultValue(false)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public bool TimeoutEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.timeoutEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The flag and Timeout are independent fields; switching the flag does not check
                // or change Timeout.
                if (this.timeoutEnabled != value)
                {
                    this.timeoutEnabled = value;
                    OnChanged(SfTimeoutEnabled);
                }
            }
        }

        /// <summary>Timeout property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfTimeout">SfTimeout</seealso>
        [CogRangeDoubleAttribute(0, double.MaxValue)]
        [DefaultValue(5000)]
        [CogFilterThreshold(CogFilterThresholdConstants.RunTime)] // Only affects Run mode!
        public double Timeout
        {
            get
            {
                return this.timeout;
            }
            set
            {
                // 0 is accepted; only negative values are rejected.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "newVal", 0));  
                }

                if (this.timeout != value)
                {
                    this.timeout = value;
                    OnChanged(SfTimeout);
                }
            }
        }

        /// <summary>XYOverlap property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfXYOverlap">SfXYOverlap</seealso>
        [DefaultValue(0.8)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        [CogRangeDoubleAttribute(0, 1)]
        public double XYOverlap
        {
            get
            {
                return this.xYOverlap;
            }
            set
            {
                // Same inclusive 0 to 1 test as the thresholds, but with no partner property to
                // adjust.
                if (value < 0 || value > 1)
                {
                    // This error lives in Core
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "newVal", 0, 1));  
                }

                if (this.xYOverlap != value)
                {
                    this.xYOverlap = value;
                    OnChanged(SfXYOverlap);
                }
            }
        }

        /// <summary>ZoneUsePattern property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfZoneUsePattern">SfZoneUsePattern</seealso>
        [DefaultValue(false)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public bool ZoneUsePattern
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.zoneUsePattern;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Reports SfZoneUsePattern alone; the zone objects are left untouched.
                if (this.zoneUsePattern != value)
                {
                    this.zoneUsePattern = value;
                    OnChanged(SfZoneUsePattern);
                }
            }
        }

        /// <summary>RunMode property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfRunMode">SfRunMode</seealso>
        [DefaultValue(CogSearchMaxRunModeConstants.SearchImage)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public CogSearchMaxRunModeConstants RunMode
        {
            get
            {
                return this.runMode;
            }
            set
            {
                // Enum.IsDefined rejects any integer cast to CogSearchMaxRunModeConstants that has
                // no named member, so such a value never reaches the field; the message comes from
                // the SearchMax resources rather than Core.
                if (!Enum.IsDefined(typeof(CogSearchMaxRunModeConstants), value))
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkRunModeInvalid));
                }

                if (this.runMode != value)
                {
                    this.runMode = value;
                    OnChanged(SfRunMode);
                }
            }
        }

        /// <summary>Gets or sets the <see cref="CogSearchMaxRunParams"/> used to restrict the search to only part of an image</summary>
        /// <value>The <see cref="CogRegionModeConstants"/> to use.</value>
        [DefaultValue(CogRegionModeConstants.None)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public CogRegionModeConstants SearchRegionMode
        {
            get
            {
                return this.searchRegionMode;
            }
            set
            {
                // Only PixelAligned and None are allowed. The test runs before the stored value is
                // compared, so any other member throws from the else branch.
                if (value == CogRegionModeConstants.PixelAligned || value == CogRegionModeConstants.None)
                {
                    if (this.searchRegionMode != value)
                    {
                        this.searchRegionMode = value;
                        OnChanged(SfSearchRegionMode);
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkRegionModeInvalid));
                }
            }
        }

        /// <summary>Gets or sets the <see cref="CogSearchMaxRunParams"/> object that specifies the region in the input image to be used as a mask for the Search tool.</summary>
        /// <value>The <see cref="CogImage8Grey"/> to use.</value>
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public CogImage8Grey SearchImageMask
        {
            get
            {
                return this.searchImageMask;
            }
            set
            {
                // Reassigning the mask already held is a no-op, so the histogram check below runs
                // only for a different image or for null.
                if (this.searchImageMask != value)
                {
                    CogImage8Grey t = value;
                    
                    // Null skips validation, clears the mask and still reports SfSearchImageMask.
                    if (t != null)
                    {
                        // check if the mask image is a valid one
                        CogHistogramTool ht = new CogHistogramTool();
                        // A local CogHistogramTool is run on the candidate image to count how many
                        // pixels hold each grey value.
                        ht.InputImage = t;
                        ht.Run();
                        // A run that does not end in Accept refuses the mask before any counts are
                        // read.
                        if (ht.RunStatus.Result != CogToolResultConstants.Accept)
                        {
                            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrInvalidMaskImage, "newVal"));
                        }
                        int[] histogram = ht.Result.GetHistogram();

                        // Every sampled pixel must hold one of the two mask values: the counts at
                        // MaskWhiteValue and MaskBlackValue together must reach NumSamples.
                        // Example: 10000 samples split 6000 white and 4000 black sum to 10000 and
                        // pass. If one pixel held a third value, the sum would be 9999, which is
                        // below 10000, and the setter throws.
                        if (histogram[CogSearchMax.MaskWhiteValue] + histogram[CogSearchMax.MaskBlackValue] < ht.Result.NumSamples)
                        {
                            // the mask image has pixel values that are neither black nor white. 
                            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrInvalidMaskImage, "newVal"));
                        }
 
                    }

                    // Stores the caller's image reference, whereas the copy constructor takes the
                    // result of Clone.
                    this.searchImageMask = value;
                    OnChanged(SfSearchImageMask);
                }
            }
        }

        /// <summary>Gets or sets the <see cref="CogSearchMaxRunParams"/> object used to provide a pixel offset between the source image and the mask image specified in the SearchImageMask property.</summary>
        /// <value>The number of pixels to use.</value>
        [DefaultValue(0)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public int SearchImageMaskOffsetX
        {
            get
            {
                return this.searchImageMaskOffsetX;
            }
            set
            {
                // Takes any int, negative included; nothing ties the offset to the size of the
                // mask.
                if (value != this.searchImageMaskOffsetX)
                {
                    this.searchImageMaskOffsetX = value;
                    OnChanged(SfSearchImageMaskOffsetX);
                }
            }
        }

        /// <summary>Gets or sets the <see cref="CogSearchMaxRunParams"/> object used to provide a pixel offset between the source image and the mask image specified in the SearchImageMask property.</summary>
        /// <value>The number of pixels to use.</value>
        [DefaultValue(0)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public int SearchImageMaskOffsetY
        {
            get
            {
                return this.searchImageMaskOffsetY;
            }
            set
            {
                // Same unchecked rule as the X offset, with its own bit.
                if (value != this.searchImageMaskOffsetY)
                {
                    this.searchImageMaskOffsetY = value;
                    OnChanged(SfSearchImageMaskOffsetY);
                }
            }
        }


        /// <summary>StartPose property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfStartPose">SfStartPose</seealso>
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public CogTransform2DLinear StartPose
        {
            get
            {
                return this.startPose;
            }
            set
            {
                // Null is refused, so startPose stays non-null once it is set through here.
                if (value == null)
                {
                    throw new System.ArgumentNullException("newVal");
                }
                // A transform that Singular(0) reports as singular is refused with the Core
                // singular-transform message.
                if (value.Singular(0))
                {
                    throw new System.ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogTransformSingularException), "newVal");
                }

                // The caller's transform is stored by reference; a separate instance is built only
                // in the copy constructor.
                if (this.startPose != value)
                {
                    this.startPose = value;
                    OnChanged(SfStartPose);
                }
            }
        }

        /// <summary>StartPoseTranslationUncertaintyX property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfStartPoseTranslationUncertaintyX">SfStartPoseTranslationUncertaintyX</seealso>
        [CogRangeDoubleAttribute(0, double.MaxValue)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        [DefaultValue(0)]
        public double StartPoseTranslationUncertaintyX
        {
            get
            {
                return this.startPoseTranslationUncertaintyX;
            }
            set
            {
                // Checks only for a negative value; 0, the DefaultValue shown on the property, is
                // accepted.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "newVal", 0));  
                }

                if (value != this.startPoseTranslationUncertaintyX)
                {
                    this.startPoseTranslationUncertaintyX = value;
                    OnChanged(SfStartPoseTranslationUncertaintyX);
                }
            }
        }

        /// <summary>StartPoseTranslationUncertaintyY property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfStartPoseTranslationUncertaintyY">SfStartPoseTranslationUncertaintyY</seealso>
        [CogRangeDoubleAttribute(0, double.MaxValue)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        [DefaultValue(0)]
        public double StartPoseTranslationUncertaintyY
        {
            get
            {
                return this.startPoseTranslationUncertaintyY;
            }
            set
            {
                // Same non-negative rule as the X uncertainty.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "newVal", 0));  
                }

                if (value != this.startPoseTranslationUncertaintyY)
                {
                    this.startPoseTranslationUncertaintyY = value;
                    OnChanged(SfStartPoseTranslationUncertaintyY);
                }
            }
        }

		/// <summary>Gets or sets an optional <see cref="CogRectangle"/> bounding region 
        /// for pose-refined models. The region can be used to prevent the 
        /// MUT training algorithm from introducing features that do not possess origins contained 
        /// inside the boundary when it refines the geometric pose of the model.</summary>
		/// <value>The <see cref="CogRectangle"/> to use.</value>
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
		public CogRectangle OriginBoundary
		{
			get
			{
				return this.originBoundary;
			}
			set
			{
				// No validation: null clears the boundary and any rectangle is stored by
				// reference, each reporting SfOriginBoundary.
				if (value != this.originBoundary)
				{
					this.originBoundary = value;
					OnChanged(SfOriginBoundary);
				}
			}
		}

        /// <summary>ZoneScaleX property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfZoneScaleX">SfZoneScaleX</seealso>
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public CogSearchMaxZoneScale ZoneScaleX
        {
            get
            {
                return this.zoneScaleX;
            }
            set
            {
                // Null is refused; ZoneScaleY, ZoneScale, ZoneAngle and ZoneSkew repeat the same
                // guard.
                if (value == null)
                {
                    throw new System.ArgumentNullException("newVal");
                }
                // Assigning the object already held reports nothing; a different object is stored
                // by reference.
                if (this.zoneScaleX != value)
                {
                    this.zoneScaleX = value;
                    OnChanged(SfZoneScaleX);
                }
            }
        }

        /// <summary>ZoneScaleY property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfZoneScaleY">SfZoneScaleY</seealso>
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public CogSearchMaxZoneScale ZoneScaleY
        {
            get
            {
                return this.zoneScaleY;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("newVal");
                }
                if (this.zoneScaleY != value)
                {
                    this.zoneScaleY = value;
                    OnChanged(SfZoneScaleY);
                }
            }
        }

        /// <summary>ZoneScale property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfZoneScale">SfZoneScale</seealso>
        [CogFilterThreshold(CogFilterThresholdConstants.RunTime)]
        public CogSearchMaxZoneScale ZoneScale
        {
            get
            {
                return this.zoneScale;
            }
            set
            {
                // Null is refused as it is for ZoneScaleX. Unlike ZoneScaleX and ZoneScaleY, this
                // property, ZoneAngle and ZoneSkew carry the CogFilterThreshold RunTime setting
                // instead of TrainAndRunTime.
                if (value == null)
                {
                    throw new System.ArgumentNullException("newVal");
                }
                if (this.zoneScale != value)
                {
                    this.zoneScale = value;
                    OnChanged(SfZoneScale);
                }
            }
        }

        /// <summary>ZoneAngle property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfZoneAngle">SfZoneAngle</seealso>
        [CogFilterThreshold(CogFilterThresholdConstants.RunTime)]
        public CogSearchMaxZoneAngle ZoneAngle
        {
            get
            {
                return this.zoneAngle;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("newVal");
                }
                if (this.zoneAngle != value)
                {
                    this.zoneAngle = value;
                    OnChanged(SfZoneAngle);
                }
            }
        }

        /// <summary>ZoneSkew property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfZoneSkew">SfZoneSkew</seealso>
        [CogFilterThreshold(CogFilterThresholdConstants.RunTime)]
        public CogSearchMaxZoneAngle ZoneSkew
        {
            get
            {
                return this.zoneSkew;
            }
            set
            {
                // ZoneSkew uses the CogSearchMaxZoneAngle type but reports its own bit,
                // SfZoneSkew.
                if (value == null)
                {
                    throw new System.ArgumentNullException("newVal");
                }
                if (this.zoneSkew != value)
                {
                    this.zoneSkew = value;
                    OnChanged(SfZoneSkew);
                }
            }
        }

        /// <summary>CompressionEnabledForScore property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfCompressionEnabledForScore">SfCompressionEnabledForScore</seealso>
        [DefaultValue(false)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public bool CompressionEnabledForScore
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.compressionEnabledForScore;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Reports SfCompressionEnabledForScore only when the value flips.
                if (this.compressionEnabledForScore != value)
                {
                    this.compressionEnabledForScore = value;
                    OnChanged(SfCompressionEnabledForScore);
                }
            }
        }

        /// <summary>RunAlgorithm property.</summary>
        /// <seealso cref="CogSearchMaxRunParams.SfRunAlgorithm">SfRunAlgorithm</seealso>
        [DefaultValue(CogSearchMaxRunAlgorithmConstants.Standard)]
        [CogFilterThreshold(CogFilterThresholdConstants.TrainAndRunTime)]
        public CogSearchMaxRunAlgorithmConstants RunAlgorithm
        {
            get
            {
                return this.runAlgorithm;
            }
            set
            {
                // Same Enum.IsDefined guard as RunMode, with its own SearchMax resource message.
                if (!Enum.IsDefined(typeof(CogSearchMaxRunAlgorithmConstants), value))
                {
                    throw new ArgumentOutOfRangeException("newVal", CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkRunAlgorithmInvalid));
                }

                if (this.runAlgorithm != value)
                {
                    this.runAlgorithm = value;
                    // SfRunAlgorithm at bit 29 is the highest bit this class uses; derived classes
                    // start at SfNextSf, bit 30.
                    OnChanged(SfRunAlgorithm);
                }
            }
        }
    }
}
