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
        Strobe,
        // The names the quick build's I/O pages (240) read: enabled and paired lines of motion control boards,
        // the configured direction and read-only state of frame grabber lines, independent and bidirectional lines.
        LineNotEnabled,
        BiDirectionalLine,
        PairedLine,
        EnabledInput,
        EnabledOutput,
        Input,
        InputOnly,
        NotConfigured,
        Output,
        OutputConfiguredAsReadOnly,
        OutputNotConfigured,
        OutputOnly,
        ConfiguredAsReadOnly,
        kBiDirectional_InputOnly,
        kBiDirectional_OutputOnly,
        kBiDirectional_Unused,
        kIndependantInput,
        kIndependantInputUnused,
        kIndependantOutput,
        kIndependantOutputUnused
    }
}
