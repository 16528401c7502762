namespace Cognex.Designer.Sequences {

    /// <summary>
    /// Used on a collection containing potentially movable elements
    /// to perform position adjustments relative to its parent.
    /// </summary>
    public interface IPositionAdjustable {

        /// <summary>
        /// Adjusts the element's current position.
        /// </summary>
        /// <param name="adjustmentX">X coordinate.</param>
        /// <param name="adjustmentY">Y coordinate.</param>
        void AdjustPosition(double adjustmentX, double adjustmentY);

    }
}
