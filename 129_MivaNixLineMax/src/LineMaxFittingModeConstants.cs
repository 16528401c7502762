namespace MivaNix.LineMax
{
    /// <summary>
    /// This enumeration describes the line fitting method used to calculate
    /// a LineMax line locator model.
    /// </summary>
    public enum LineMaxFittingModeConstants
    {

        /// <summary>
        /// This value signifies the exhaustive line fitting method.
        /// </summary>
        Exhaustive,

        /// <summary>
        /// This value signifies the RANSAC line fitting method.
        /// </summary>
        RANSAC
    }
}
