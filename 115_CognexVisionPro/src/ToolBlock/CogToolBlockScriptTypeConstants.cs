namespace Cognex.VisionPro.ToolBlock
{
    /// <summary>
    /// Specifies the ToolBlock script generation techniques.
    /// </summary>
    public enum CogToolBlockScriptTypeConstants
    {
        /// <summary>
        /// Advanced
        /// </summary>
        Advanced = 0,

        /// <summary>
        /// Simple
        /// </summary>
        Simple = 1
    }
}
