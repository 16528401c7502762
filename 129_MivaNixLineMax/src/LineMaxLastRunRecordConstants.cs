namespace MivaNix.LineMax
{

#pragma warning disable CA2217 // Do not mark enums with FlagsAttribute

    /// <summary>
    /// This enumeration contains the last run record states for LineMax
    /// </summary>
    [System.Flags]
    public enum LineMaxLastRunRecordConstants : uint
    {
        None = 0,
        FoundLines = 1 << 0,
        FoundLineSegments = 1 << 1,
        Inliers = 1 << 2,
        /// <summary>
        /// All sets all 32 bits, beyond the three named items; compare by mask.
        /// </summary>
        All = 0xFFFFFFFF,
    }
}
