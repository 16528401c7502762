namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Nothing is -1 and marks that no shape is chosen. Real shapes start at 0.
    /// </summary>
    public enum CalibrationShape
    {
        Nothing = -1,
        Circular = 0,
        Edge = 1,
        XYEdge = 2,
        // Names of the EZ-Builder view (140) for the same shapes.
        CalibrationNoShape = Nothing, Line = Edge,
        // Horizontal..CalibrationUncalibratedShape (140): values not in the sources: the next free ones
        Horizontal = 3, Grid = 4, Stage = 5, Fixed = 6, Moving = 7, CalibrationStandardShape = 8, CalibrationUncalibratedShape = 9
    }
}
