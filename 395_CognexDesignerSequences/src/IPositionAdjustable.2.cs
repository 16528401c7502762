namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// Implementations provide auto position adjustment.
    /// </summary>
    public interface IPositionAdjustable
    {
        /// <summary>
        /// Performs position adjustment by given offsets.
        /// </summary>
        /// <param name="adjustmentX">Adjustment in global X value.</param>
        /// <param name="adjustmentY">Adjustment in global Y value.</param>
        void AdjustPosition(double adjustmentX, double adjustmentY);
    }
}
