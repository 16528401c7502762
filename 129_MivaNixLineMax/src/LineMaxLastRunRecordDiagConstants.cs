namespace MivaNix.LineMax
{

#pragma warning disable CA2217 // Do not mark enums with FlagsAttribute

    /// <summary>
    /// This enumeration contains the diagnostic last run record states for LineMax
    /// </summary>
    [System.Flags]
    public enum LineMaxLastRunRecordDiagConstants : uint
    {
        None = 0,
        /// <summary>
        /// By-reference and deep-copy input images are separate bits; All sets both, along with
        /// every unnamed bit.
        /// </summary>
        InputImageByReference = 1 << 0,
        InputImageDeepCopy = 1 << 1,
        Region = 1 << 2,
        InputImageMask = 1 << 3,
        ConsideredOutliers = 1 << 4,
        UnconsideredOutliers = 1 << 5,
        All = 0xFFFFFFFF,
    }
}
