namespace Cognex.Designer.InSight.Internal
{
    /// <summary>
    /// Names that the spreadsheet block's tags share: the block property a tag follows, and the
    /// zone that the view tags belong to.
    /// </summary>
    internal static class TagConstants
    {
        /// <summary>The tool block's property that names its camera.</summary>
        public const string InSight = "InSight";

        /// <summary>The zone of the view tags (the runtime's).</summary>
        public const string View = "Runtime";
    }
}
