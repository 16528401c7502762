// The constants of the MivaNix namespace that the callers of this part name and no part holds;
// only the members that they use.
using System;

namespace MivaNix
{
    public enum AddSpaceConstants
    {
        Default = 0,
    }

    [Flags]
    public enum CircleDOFConstants
    {
        None = 0,
        CenterTranslation = 0x1,
        Position = 0x2,
        Radius = 0x4,
        RadiusScaling = 0x8,
        All = 0xF,
    }

    public enum CircularArcAdornmentConstants
    {
    }

    [Flags]
    public enum CircularArcDOFConstants
    {
    }

    public enum CircularArcDirectionAdornmentConstants
    {
    }

    public enum CircularArcDisplayModeConstants
    {
    }

    public enum CoordinateSpaceAngleNormalizationModeConstants
    {
    }

    public enum CopyShapeConstants
    {
        CopyShapeAll = 0,
        Default = 1,
        GraphicDeep = 2,
        GraphicDeepExtended = 3,
        All = 4,
    }

    public enum EllipticalAnnulusSectionCenterArcAdornmentConstants
    {
    }

    [Flags]
    public enum EllipticalAnnulusSectionDOFConstants
    {
        Position = 0x1,
        Radii = 0x2,
        Rotation = 0x4,
        StartSpan = 0x8,
        All = 0xF,
    }

    public enum EllipticalAnnulusSectionDirectionAdornmentConstants
    {
    }

    [Flags]
    public enum GraphicDOFConstants
    {
        GraphicSpaceSkew = 0x1,
        All = 0x1,
    }

    public enum GraphicLineStyleConstants
    {
    }

    public enum GraphicMultiPenPenTypeConstants
    {
    }

    public enum Image16EncodingConstants
    {
        Signed = 0,
        Unsigned10Bit = 1,
        Unsigned12Bit = 2,
        Unsigned14Bit = 3,
        Unsigned8Bit = 4,
        UnsignedLsbAligned = 5,
        UnsignedMsbAligned = 6,
        UnsignedNormalized = 7,
        UnsignedPartiallyNormalized = 8,
    }

    [Flags]
    public enum ImageColorSpaceConstants
    {
        BGR = 0x1,
        Hsi = 0x2,
        RGB = 0x4,
        Rgb = 0x8,
    }

    public enum ImageCopyModeConstants
    {
        Copy = 0,
        CopyNone = 1,
        Image = 2,
    }

    public enum ImageDataModeConstants
    {
        ReadOnly = 0,
        ReadWrite = 1,
    }

    public enum ImagePlaneConstants
    {
    }

    public enum LineAdornmentConstants
    {
    }

    [Flags]
    public enum LineDOFConstants
    {
        None = 0,
        Horizontal = 0x1,
        Position = 0x2,
        Rotation = 0x4,
        Vertical = 0x8,
        All = 0xF,
    }

    public enum LinkStateConstants
    {
    }

    public enum PinModeConstants
    {
        Input = 0,
        Output = 1,
    }

    [Flags]
    public enum PointMarkerDOFConstants
    {
    }

    public enum PointMarkerGraphicTypeConstants
    {
    }

    [Flags]
    public enum RecordUsageConstants : uint
    {
        AllInputs = 0x1,
        AllOutputs = 0x2,
        Control = 0x4,
        CustomDisplay = 0x8,
        Debug = 0x10,
        Display = 0x20,
        File = 0x40,
        Result = 0x80,
        RunParams = 0x100,
        SessionRecordMinusImage = 0x200,
    }

    public enum RegionModeConstants
    {
        AffineTransform = 0,
        BoundingBox = 1,
        CenterOfReference = 2,
        EntireImage = 3,
        ExcludeRegion = 4,
        IncludeRegion = 5,
        Outside = 6,
        PRCS = 7,
        PixelAlignedBoundingBox = 8,
        PixelAlignedBoundingBoxAdjustMask = 9,
        UNFL = 10,
        UseCalibrationRectAffine = 11,
        UseExplicitRectAffine = 12,
        UsePixelAlignedBoundingBox = 13,
    }

    [Flags]
    public enum SerializerOptionsConstants
    {
        ExternalImageFiles = 0x1,
        IncludeAll = 0x2,
        MaskingAlwaysOff = 0x4,
        MinimumSerializedObject = 0x8,
        MultipleRootSerialization = 0x10,
        NoDesign = 0x20,
        NonSerializedImageFiles = 0x40,
        OnDemandLoad = 0x80,
        ToolMinimumParameters = 0x100,
        XmlTypeInfo = 0x200,
        All = 0x3FF,
    }

    [Flags]
    public enum SpaceTreePathnameConstants
    {
        FullAscPath = 0x1,
        Plain = 0x2,
        QuotePlainNames = 0x4,
        Relative = 0x8,
    }

    public enum StandardCursorConstants
    {
        Cross = 0,
        Default = 1,
        ScaleNWSE = 2,
    }

    public enum ToolCopyModeConstants
    {
        Run = 0,
        UseDesign = 1,
    }

    public enum ToolResultConstants
    {
        Accept = 0,
        Error = 1,
        Reject = 2,
        Unknown = 3,
        Warning = 4,
    }

    public enum VisionExceptionCodes
    {
    }

    public enum CircularAnnulusSectionCenterArcAdornmentConstants
    {
    }

    [Flags]
    public enum CircularAnnulusSectionDOFConstants
    {
        AngleStartAndSpanDOF = 0x1,
        CenterXYDOF = 0x2,
        CommonDOF = 0x4,
        RadialScaleDOF = 0x8,
        All = 0xF,
    }

    public enum CircularAnnulusSectionDirectionAdornmentConstants
    {
    }

    public enum CompositeShapeCompositionModeConstants
    {
    }

    [Flags]
    public enum CompositeShapeDOFConstants
    {
        GraphicSpaceRotation = 0x1,
        GraphicSpaceScaling = 0x2,
        GraphicSpaceSkew = 0x4,
        GraphicSpaceTranslation = 0x8,
        All = 0xF,
    }

    public enum CompositeShapeDirectionAdornmentConstants
    {
    }

    public enum CoordinateAxesDOFConstants
    {
    }

    public enum CoordinateAxesEndPointAdornmentConstants
    {
    }

    public enum CoordinateAxesModeConstants
    {
    }

    [Flags]
    public enum EllipseDOFConstants
    {
        CenterTranslation = 0x1,
        RadiusRotation = 0x2,
        RadiusScaling = 0x4,
        All = 0x7,
    }

    public enum EllipseDirectionAdornmentConstants
    {
    }

    public enum EllipticalArcAdornmentConstants
    {
    }

    public enum EllipticalArcDOFConstants
    {
    }

    public enum EllipticalArcDirectionAdornmentConstants
    {
    }

    public enum FontStyleConstants
    {
    }

    public enum GraphicLabelAlignmentConstants
    {
    }

    public enum GraphicLabelDOFConstants
    {
    }

    public enum LineSegmentAdornmentConstants
    {
    }

    [Flags]
    public enum LineSegmentDOFConstants
    {
        None = 0,
        BothAxes = 0x1,
        EndX = 0x2,
        Length = 0x4,
        Position = 0x8,
        StartX = 0x10,
        All = 0x1F,
    }

    [Flags]
    public enum PolygonDOFConstants
    {
        Position = 0x1,
        VertexAddition = 0x2,
        VertexTranslation = 0x4,
        All = 0x7,
    }

    public enum PolygonFillConstants
    {
    }

    public enum PolygonVertexAdornmentConstants
    {
    }

    public enum PolygonVertexColorConstants
    {
    }

    [Flags]
    public enum RectangleAffineDOFConstants
    {
        CenterX = 0x1,
        CenterY = 0x2,
        Orientation = 0x4,
        Position = 0x8,
        Rotation = 0x10,
        RotationSkew = 0x20,
        Size = 0x40,
        SizeX = 0x80,
        SizeY = 0x100,
        Skew = 0x200,
        All = 0x3FF,
    }

    public enum RectangleAffineDirectionAdornmentConstants
    {
    }

    [Flags]
    public enum RectangleDOFConstants
    {
        AspectRatioAdjust = 0x1,
        CenterX = 0x2,
        CenterY = 0x4,
        MinAdjust = 0x8,
        Orientation = 0x10,
        Position = 0x20,
        Scaling = 0x40,
        Size = 0x80,
        SymmetricAdjust = 0x100,
        All = 0x1FF,
    }

    public enum ImageConvertBayerTypeConstants
    {
    }
}
