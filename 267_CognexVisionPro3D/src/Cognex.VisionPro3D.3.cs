/*
 * Declares the option types for a set of 3D vision tools: calibration plate pose, checkerboard
 * feature extraction, circle and cylinder fitting, height filtering, the Cog3DPatMax settings and
 * the range-image cross-section, height, plane and volume tools. Plain enums pick one mode, while
 * the [System.Flags] enums are bit sets that callers combine with | to choose what a tool records
 * or outputs. Several members are aliases that share a value with another member, so code reading
 * these enums should compare values, not names. The three delegates give progress and
 * feature-extracted events the usual sender-plus-arguments shape.
 */
namespace Cognex.VisionPro3D
{
    /// <summary>
    /// DefaultPoseType shares value 0 with PoseDefineWorldCoord, so the two are equal when
    /// compared, and Enum.ToString on 0 may return either name.
    /// </summary>
    public enum Cog3DCalibrationPlatePoseTypeConstants : int
    {
        PoseDefineWorldCoord = 0,
        PoseElevated = 1,
        PoseTilted = 2,
        PoseSpecified = 3,
        DefaultPoseType = 0,
    }

    /// <summary>
    /// Subscribers receive the raising object as sender and the progress data in e, matching the
    /// standard .NET event handler signature.
    /// </summary>
    public delegate void Cog3DCameraCalibrationProgressEventHandler(object sender, Cog3DCameraCalibrationProgressEventArgs e);

    public enum Cog3DCheckerboardFeatureExtractorAlgorithmConstants : int
    {
        Standard = 0,
        Exhaustive = 1,
        ExhaustiveMultiRegion = 2,
        Efficient = 3,
        EfficientMultiRegion = 4,
        // Named by the checkerboard extractor (another version of this list), whose setter accepts
        // FineEstimateML..Dynamic: no source gives their values; FineEstimateML is put below the others.
        FineEstimateML = -1,
        Dynamic = 5,
    }

    public enum Cog3DCheckerboardFeatureExtractorLabelModeConstants : int
    {
        None = 0,
        UseFiducial = 1,
        UseDataMatrix = 2,
        UseDataMatrixWithGridPitch = 3,
        // Named by the checkerboard extractor (another version of this list); no source gives its value.
        DataMatrix = 4,
    }

    public enum Cog3DCircleFitterUsing2DPointsFitModeConstants : int
    {
        LeastSquaresComputeRadius = 0,
        LeastSquaresUseSpecifiedRadius = 1,
        /// <summary>
        /// DefaultFitMode equals LeastSquaresUseSpecifiedRadius (1), so the default mode uses a
        /// given radius rather than computing one.
        /// </summary>
        DefaultFitMode = 1,
    }

    public enum Cog3DCylinderFitterUsing2DPointsFitModeConstants : int
    {
        LeastSquaresComputeRadiusAndHeight = 0,
        LeastSquaresUseSpecifiedRadiusAndHeight = 1,
        /// <summary>
        /// As with the circle fitter, the default (1) is the mode that uses a specified radius and
        /// height.
        /// </summary>
        DefaultFitMode = 1,
    }

    public delegate void Cog3DFeaturesExtractedEventHandler(object sender, Cog3DFeaturesExtractedEventArgs e);

    public delegate void Cog3DHandEyeCalibrationProgressEventHandler(object sender, Cog3DHandEyeCalibrationProgressEventArgs e);

    public enum Cog3DHeightRangeFilterModeConstants : int
    {
        IncludeValuesInRange = 0,
        ExcludeValuesInRange = 1,
    }

    /// <summary>
    /// All is -1, which in two's complement sets all 32 bits, so it covers InputVisionData and
    /// TrainVisionData and any bit added later; InputVisionData | TrainVisionData is 3, and 3 &amp;
    /// All is still 3.
    /// </summary>
    [System.Flags]
    public enum Cog3DPatMaxCurrentRecordConstants : int
    {
        None = 0,
        InputVisionData = 1,
        TrainVisionData = 2,
        All = -1,
    }

    /// <summary>
    /// Only None and All are named, so in practice the value is either no bits or all bits.
    /// </summary>
    [System.Flags]
    public enum Cog3DPatMaxLastRunRecordConstants : int
    {
        None = 0,
        All = -1,
    }

    [System.Flags]
    public enum Cog3DPatMaxLastRunRecordDiagConstants : int
    {
        /// <summary>
        /// By-reference and deep-copy recording are separate bits (1 and 2), so nothing in the type
        /// stops both being set together as 3.
        /// </summary>
        None = 0,
        InputVisionDataByReference = 1,
        InputVisionDataDeepCopy = 2,
        All = -1,
    }

    public enum Cog3DPatMaxLocationConstraintModeConstants : int
    {
        Origin = 0,
        BoundingBoxCorners = 1,
        None = 2,
    }

    public enum Cog3DPatMaxRunModeConstants : int
    {
        SearchImage = 0,
        RefineStartPose = 1,
    }

    public enum Cog3DPatMaxScoreModeConstants : int
    {
        CoverageAndClutter = 0,
        Coverage = 1,
        ApproximateCoverage = 2,
    }

    public enum Cog3DPatMaxZoneAngleDecompositionConstants : int
    {
        EulerPELVILIA = 0,
        EulerZYZMovingAxes = 1,
    }

    public enum Cog3DPlaneSideConstants : int
    {
        /// <summary>
        /// Values start at 1, so default(Cog3DPlaneSideConstants), an unset field, holds 0, which
        /// matches no named member.
        /// </summary>
        IncreasingPlaneNormal = 1,
        DecreasingPlaneNormal = 2,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionAreaConstants : int
    {
        AreaAboveReferenceProfile = 1,
        AreaBelowReferenceProfile = 2,
        /// <summary>
        /// This value, 3, equals AreaAboveReferenceProfile | AreaBelowReferenceProfile (1 | 2), so
        /// combining those two flags yields this member and formats as its name.
        /// </summary>
        AreaAbovePlusAreaBelow = 3,
        /// <summary>
        /// Value 4 is a bit of its own, not a combination of the two area flags.
        /// </summary>
        AreaAboveMinusAreaBelow = 4,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionAreaInputOperatorTypeConstants : int
    {
        LineSegment = 1,
        Circle = 2,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionAreaMeasurementInputPointTypeConstants : int
    {
        MissingPoint = 1,
        FilledPoint = 2,
        InRegionPoint = 4,
        AboveThresholdPoint = 8,
    }

    public enum Cog3DRangeImageCrossSectionAreaPointTypeConstants : int
    {
        LeftPoint = 0,
        RightPoint = 1,
        FarthestPointAboveReferenceProfile = 2,
        ClosestPointAboveReferenceProfile = 3,
        FarthestPointBelowReferenceProfile = 4,
        ClosestPointBelowReferenceProfile = 5,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionAreaReferenceProfileCreationConstants : int
    {
        CreateFromHighest = 1,
        CreateFromLowest = 2,
    }

    [System.Obsolete]
    public enum Cog3DRangeImageCrossSectionCornerPolarityConstants : int
    {
        Peak = 0,
        Valley = 1,
        Both = 2,
    }

    public enum Cog3DRangeImageCrossSectionCornerSelectionConstants : int
    {
        IntersectPoint = 0,
        ProtrudedPoint = 1,
        ClosestPointOnProfile = 2,
    }

    [System.Obsolete]
    public enum Cog3DRangeImageCrossSectionCornerSortConstants : int
    {
        LeftToRight = 0,
        RightToLeft = 1,
        Sharpness = 2,
    }

    public enum Cog3DRangeImageCrossSectionCornerSortTypeConstants : int
    {
        LeftToRight = 0,
        RightToLeft = 1,
        Sharpness = 2,
        AlongAngleDirection = 3,
        /// <summary>
        /// DirectionAngle is another name for 3, so the two compare equal.
        /// </summary>
        DirectionAngle = AlongAngleDirection,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionCornerTypeConstants : int
    {
        Peak = 1,
        Valley = 2,
        Upper = 4,
        Left = 8,
        Right = 16,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionCurrentRecordConstants : int
    {
        None = 0,
        InputImage = 1,
        Region = 2,
        FixturedCoordinateAxes = 4,
        All = -1,
    }

    public enum Cog3DRangeImageCrossSectionDistanceTypeConstants : int
    {
        Euclidean = 0,
        X = 1,
        Y = 2,
    }

    public enum Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants : int
    {
        DirectionFromPredefinedList = 0,
        DirectionFromAngle = 1,
        DirectionFromLineSegment = 2,
        /// <summary>
        /// The three short names alias 0, 1 and 2, so old and new spellings can be mixed freely.
        /// </summary>
        PredefinedList = DirectionFromPredefinedList,
        FixAngle = DirectionFromAngle,
        BasedOnLineSegment = DirectionFromLineSegment,
    }

    public enum Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants : int
    {
        AlongLineSegment = 0,
        OppositeOfLineSegment = 1,
        LeftPerpendicular = 2,
        RightPerpendicular = 3,
        MinusLeftPerpendicular = 4,
        MinusRightPerpendicular = 5,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionLastRunRecordConstants : int
    {
        None = 0,
        Features = 1,
        Measurements = 2,
        All = -1,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionLastRunRecordDiagConstants : int
    {
        None = 0,
        InputImageByReference = 1,
        InputImageDeepCopy = 2,
        Region = 4,
        All = -1,
    }

    public enum Cog3DRangeImageCrossSectionLineSegmentPointConstants : int
    {
        Middle = 0,
        Start = 1,
        End = 2,
    }

    public enum Cog3DRangeImageCrossSectionNearestTypeConstants : int
    {
        NearestToLine = 0,
        NearestToLineSegment = 1,
    }

    /// <summary>
    /// Not a flags type: the values are distinct result codes, not bits, and no member has the
    /// value 3.
    /// </summary>
    public enum Cog3DRangeImageCrossSectionOperatorResultConstants : int
    {
        NotRun = 0,
        Passed = 1,
        FailedTolerance = 2,
        FeatureNotComputed = 4,
        FeatureNotExtracted = 5,
        FailedToMeasure = 6,
        InputFeatureMissing = 7,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionOutputTypeConstants : int
    {
        Point = 1,
        LineSegment = 2,
        Angle = 8,
        Value = 16,
        AreaResult = 32,
        Circle = 64,
        Line = LineSegment,
        CircleGauge = Circle,
        SingleArea = AreaResult,
        Position = Point,
        Position3D = Point,
    }

    /// <summary>
    /// Value 5 has no member, so Average (4) is followed directly by TopLeft (6).
    /// </summary>
    public enum Cog3DRangeImageCrossSectionPointTypeConstants : int
    {
        Top = 0,
        Bottom = 1,
        Left = 2,
        Right = 3,
        Average = 4,
        TopLeft = 6,
        TopRight = 7,
        BottomLeft = 8,
        BottomRight = 9,
    }

    [System.Flags]
    public enum Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants : int
    {
        Default = 0,
        Existing = 1,
        New = 2,
    }

    public enum Cog3DRangeImageCrossSectionSpaceSelectionConstants : int
    {
        ProfileDefaultSpace = 0,
        ProfileSelectedSpace = 1,
        PixelSpace = 2,
    }

    [System.Flags]
    public enum Cog3DRangeImageHeightCalculatorCurrentRecordConstants : int
    {
        None = 0,
        InputImage = 1,
        Region = 2,
        InputImageMask = 4,
        All = -1,
    }

    [System.Flags]
    public enum Cog3DRangeImageHeightCalculatorLastRunRecordConstants : int
    {
        None = 0,
        All = -1,
    }

    [System.Flags]
    public enum Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants : int
    {
        None = 0,
        InputImageByReference = 1,
        InputImageDeepCopy = 2,
        // The height calculator tool's name for bit 0 (it caches the input image by reference).
        InputImage = InputImageByReference,
        Region = 4,
        InputImageMask = 8,
        UsedPixels = 16,
        Histogram = 32,
        All = -1,
    }

    [System.Flags]
    public enum Cog3DRangeImagePixelCountsTypeConstants : int
    {
        RegionBoundingBox = 1,
        Care = 2,
        VisibleCare = 4,
        Used = 8,
    }

    [System.Flags]
    public enum Cog3DRangeImagePlaneEstimatorCurrentRecordConstants : int
    {
        None = 0,
        InputImage = 1,
        Region = 2,
        InputImageMask = 4,
        Points = 8,
        // The mask overlay the plane estimator tool records (no source gives its value: the next free bit).
        Results = 16,
        All = -1,
    }

    public enum Cog3DRangeImagePlaneEstimatorFitMethodConstants : int
    {
        /// <summary>
        /// Points here is 0, while in Cog3DRangeImagePlaneEstimatorCurrentRecordConstants the same
        /// name is bit 8; the two types cannot be cast into each other.
        /// </summary>
        Points = 0,
        Area = 1,
    }

    [System.Flags]
    public enum Cog3DRangeImagePlaneEstimatorLastRunRecordConstants : int
    {
        None = 0,
        All = -1,
    }

    [System.Flags]
    public enum Cog3DRangeImagePlaneEstimatorLastRunRecordDiagConstants : int
    {
        None = 0,
        InputImageByReference = 1,
        InputImageDeepCopy = 2,
        Region = 4,
        InputImageMask = 8,
        Points = 16,
        // The input image the plane estimator tool records by default (no source gives its value: the next free bit).
        InputImage = 32,
        All = -1,
    }

    public enum Cog3DRangeImagePlaneEstimatorPlaneDirectionConstants : int
    {
        PositivePixelSpaceZ = 0,
        NegativePixelSpaceZ = 1,
    }

    public enum Cog3DRangeImagePlaneEstimatorZLookupMethodConstants : int
    {
        SinglePixel = 0,
        /// <summary>
        /// Closest aliases SinglePixel (0), so both names select the same lookup, and Neighborhood
        /// (2) is a separate mode from NeighborhoodMedian (1).
        /// </summary>
        Closest = SinglePixel,
        NeighborhoodMedian = 1,
        Neighborhood = 2,
    }

    [System.Flags]
    public enum Cog3DRangeImageVolumeCalculatorCurrentRecordConstants : int
    {
        None = 0,
        InputImage = 1,
        Region = 2,
        InputImageMask = 4,
        All = -1,
    }

    [System.Flags]
    public enum Cog3DRangeImageVolumeCalculatorLastRunRecordConstants : int
    {
        None = 0,
        All = -1,
    }
}
