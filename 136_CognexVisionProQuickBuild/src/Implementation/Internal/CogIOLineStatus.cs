namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Whether a line is an input, an output or bidirectional, and whether it is enabled.
    /// </summary>
    public enum CogIOLineStatus
    {
        InputDisabled,
        InputEnabled,
        OutputDisabled,
        OutputEnabled,
        BiDirectionUsedAsInput,
        BiDirectionUsedAsOutput,
        BiDirectionDisabled,
        Uninitialized,
        SimpleDigitalInput,
        ComplexDigitalInput,
        GeneralOutput,
        SpecialOutput,
        Strobe
    }
}
