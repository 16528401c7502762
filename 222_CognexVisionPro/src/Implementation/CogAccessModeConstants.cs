namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// How a bound control may be used: written, only read, disabled, or both.
    /// </summary>
    public enum CogAccessModeConstants
    {
        ReadWrite = 0,
        ReadOnly = 1,
        Disabled = 2,
        DisabledAndReadOnly = 3,
        Available = 4,
        NotApplicable = 5,
        None = 6,
    }
}
