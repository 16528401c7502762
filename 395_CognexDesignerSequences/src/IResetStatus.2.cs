namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// Implementations support resetting execution status.
    /// </summary>
    internal interface IResetStatus
    {
        /// <summary>
        /// Resets execution status.
        /// </summary>
        void ResetStatus();
    }
}
