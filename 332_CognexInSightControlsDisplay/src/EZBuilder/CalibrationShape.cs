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
        XYEdge = 2
    }
}
