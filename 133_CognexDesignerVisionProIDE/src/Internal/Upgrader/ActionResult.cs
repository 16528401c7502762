namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// Represents the result of an upgrade action.
    /// </summary>
    public enum ActionResult
    {
        /// <summary>
        /// Result is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Actions succeeded.
        /// </summary>
        Success,

        /// <summary>
        /// Actions succeeded with a warning.
        /// </summary>
        Warning,

        /// <summary>
        /// Actions failed.
        /// </summary>
        Failed
    }
}
