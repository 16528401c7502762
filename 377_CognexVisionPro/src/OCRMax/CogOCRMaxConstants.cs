namespace Cognex.VisionPro.OCRMax
{
    /// <summary>The outcome of reading one position (set by CogOCRMaxPositionResult).</summary>
    public enum CogOCRMaxPositionResultStatusConstants
    {
        Read,
        Confused,
        Mismatch,
        Failed,
        NotRead
    }

    /// <summary>How the segmenter inserts spaces between characters.</summary>
    public enum CogOCRMaxSegmenterSpaceInsertModeConstants
    {
        None,
        Single,
        Multiple
    }

    /// <summary>What the segmenter did with an element.</summary>
    public enum CogOCRMaxSegmenterElementActionConstants
    {
        None
    }

    /// <summary>Where a tune record came from.</summary>
    public enum CogOCRMaxTuneRecordOrigin
    {
        User,
        Tool,
        TuneData,
        AutoCorrect
    }

    /// <summary>The outcome of reading a line (from its positions' outcomes, NoText where it has none).</summary>
    public enum CogOCRMaxLineResultStatusConstants
    {
        Read,
        Confused,
        Failed,
        NotRead,
        NoText
    }

    /// <summary>The polarity of the characters: dark on light, light on dark, or not known (found automatically).</summary>
    public enum CogOCRMaxPolarityConstants
    {
        Unknown,
        DarkOnLight,
        LightOnDark
    }
}
