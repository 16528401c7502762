namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Nothing is -1 and marks that no type is chosen. Real types start at 0.
    /// </summary>
    public enum CalibrationType
    {
        Nothing = -1,
        Pixel = 0,
        Scale = 1,
        Grid = 2,
        // Names of the EZ-Builder view (140) for the same types.
        None = Nothing, CalibrationTypeKnownXYScale = Scale,
        // XandY..Classic (140): values not in the sources: the next free ones
        XandY = 3, NinePoint = 4, Measurement = 5, CalibrationRobot = 6, CalibrationStage = 7, FieldOfView = 8, Manual = 9, Classic = 10
    }
}
