namespace MivaNix.LineMax
{

#pragma warning disable CA2217 // Do not mark enums with FlagsAttribute

    /// <summary>
    /// This enumeration contains the current record states for LineMax
    /// </summary>
    [System.Flags]
    public enum LineMaxCurrentRecordConstants : uint
    {
        None = 0,
        InputImage = 1 << 0,
        Region = 1 << 1,
        InputImageMask = 1 << 2,
        ExpectedLineNormal = 1 << 3,
        /// <summary>
        /// All sets all 32 bits, not just the four named ones; test items by mask.
        /// </summary>
        All = 0xFFFFFFFF,
    }
}
