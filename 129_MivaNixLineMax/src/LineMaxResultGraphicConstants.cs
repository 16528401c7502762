namespace MivaNix.LineMax
{

#pragma warning disable CA2217 // Do not mark enums with FlagsAttribute

    /// <summary>
    /// This describes the several different types of graphic components that can be
    /// generated for a LineMax result.
    /// </summary>
    [System.Flags]
    public enum LineMaxResultGraphicConstants : uint
    {
        None = 0,
        FoundLine = 1 << 0,
        FoundLineSegment = 1 << 1,
        Inliers = 1 << 2,
        TipText = 1 << 3,
        /// <summary>
        /// All sets all 32 bits, so graphic kinds without a name are included too.
        /// </summary>
        All = 0xFFFFFFFF
    }
}
