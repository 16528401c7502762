namespace Cognex.Designer.IDE.Internal.Services.Browser
{
    /// <summary>
    /// Defines a filter result in a tag tree
    /// </summary>
    public enum FilterResult
    {
        /// <summary>
        /// Item is hidden from the user.
        /// </summary>
        Hidden = 0,

        /// <summary>
        /// Item matches filter.
        /// </summary>
        Match = 1,

        /// <summary>
        /// Need to recursively search for other matches.
        /// </summary>
        Recurse = 2,

        /// <summary>
        /// Item matches filter and need to recursively search for other matches.
        /// </summary>
        MatchAndRecurse = Match | Recurse,
    }
}
