namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Nothing is -1 and marks that no unit is chosen. Real units start at 0.
    /// </summary>
    public enum CalibrationUnits
    {
        Nothing = -1,
        Microns = 0,
        Millimeters = 1,
        Centimeters = 2,
        Inches = 3,
        // Names of the EZ-Builder view (140) for the same units.
        mm = Millimeters, Pixels = Nothing, PIXELS = Nothing
    }
}
