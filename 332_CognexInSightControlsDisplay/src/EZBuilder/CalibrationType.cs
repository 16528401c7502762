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
        Grid = 2
    }
}
