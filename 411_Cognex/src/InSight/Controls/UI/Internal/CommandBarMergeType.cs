namespace Cognex.InSight.Controls.UI.Internal
{
    /// <summary>
    /// How command bar items are merged.
    /// </summary>
    public enum CommandBarMergeType
    {
        /// <summary>
        /// Add appends items when bars are merged; Replace overrides them.
        /// </summary>
        Add,
        Replace,
    }
}
