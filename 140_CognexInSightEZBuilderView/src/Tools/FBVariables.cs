namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// Names the image filter, sharpness and transform tools use: the spreadsheet functions a sensor
    /// must hold for the tool to be offered, and the English tag bases of the tools they add.
    /// </summary>
    internal static class FBVariables
    {
        internal static class Names
        {
            internal const string NeighborFilter = "NeighborFilter";
            internal const string PointFilter = "PointFilter";
            internal const string SceneCorrection = "SceneCorrection";
            internal const string Filter = "Filter";
            internal const string Sharpness = "Sharpness";
            internal const string Transform = "Transform";
        }
    }
}
