namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// How far a protocol commit goes: to the cache only, or to the cache and also writing settings
    /// snippet pages.
    /// </summary>
    public enum  EasyBuilderProtocolCommitType
    {
        /// <summary>
        /// Commits all pending changes to the cache
        /// </summary>
        Cache,
        /// <summary>
        /// Same as Cache except it also writes out potentially invalidated pages of settings snippets
        /// </summary>
        WriteProcSet
    }
}
