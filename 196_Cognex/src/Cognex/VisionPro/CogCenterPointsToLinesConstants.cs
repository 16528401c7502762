// The two settings of CogCenterPointsToLines (and its result) that no part held: written with the values its
// setters accept.
namespace Cognex.VisionPro
{
    /// <summary>Whether each correspondence pairs its points with one line segment or with two.</summary>
    public enum CogCenterPointsToLinesModeConstants
    {
        Single = 0,
        Double = 1,
    }

    /// <summary>How the side a line's normal points to is found: from the convexity of the points, or as given.</summary>
    public enum CogCenterPointsToLinesNormalDirectionInferenceMethodConstants
    {
        InferFromConvexity = 0,
        UseProvided = 1,
    }
}
