namespace Cognex.VisionPro.Trevista
{
    // The Trevista tool's enums (no part held them). Values follow their callers: the editor's radio buttons
    // (CPU = 0, "GPU if available" = 1), the order of the editor's enabled-images list, the record bits that
    // CogTrevistaTool tests and its default LastRunRecordEnable of 31 (the five outputs without the shading images).

    /// <summary>The pixel type of an output image.</summary>
    public enum CogTrevistaImageTypeConstants
    {
        UInt8 = 0,
        Signed16 = 1
    }

    /// <summary>Where the processor runs; CogTrevista accepts the range CpuOnly..GpuOnly.</summary>
    public enum CogTrevistaProcessorTypeConstants
    {
        CpuOnly = 0,
        /// <summary>On the GPU where one is present, else on the CPU.</summary>
        Gpu = 1,
        GpuOnly = 2
    }

    /// <summary>How motion between the lighting images is handled.</summary>
    public enum CogTrevistaMotionTypeConstants
    {
        None = 0,
        RemoveCompleteMotion = 1
    }

    /// <summary>The output images, in the order of the editor's enabled-images list.</summary>
    public enum CogTrevistaOutputImageConstants
    {
        Greyscale = 0,
        Depth = 1,
        Contour = 2,
        ShapeHorizontal = 3,
        ShapeVertical = 4
    }

    /// <summary>How the depth image is levelled.</summary>
    public enum CogTrevistaDepthModeConstants
    {
        Local = 0,
        Global = 1
    }

    public enum CogTrevistaCurrentRecordConstants
    {
        None = 0,
        InputImage = 1,
        All = -1
    }

    public enum CogTrevistaLastRunRecordConstants
    {
        None = 0,
        OutputGreyscaleImage = 1,
        OutputDepthImage = 2,
        OutputContourImage = 4,
        OutputShapeHorizontalImage = 8,
        OutputShapeVerticalImage = 16,
        OutputShadingImage1 = 32,
        OutputShadingImage2 = 64,
        OutputShadingImage3 = 128,
        OutputShadingImage4 = 256,
        All = -1
    }

    public enum CogTrevistaLastRunRecordDiagConstants
    {
        None = 0,
        InputImageByReference = 1,
        InputImageCopy = 2,
        All = -1
    }
}
