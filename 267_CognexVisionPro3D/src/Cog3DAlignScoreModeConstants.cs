namespace Cognex.VisionPro3D {
    /// <summary>
    /// Specifies how to calculate the score of the reference shape.
    /// The score will give the match quality between reference shape 
    /// and the corresponding points in the point cloud image.
    /// </summary>
    /// <remarks>There are two aspects of measuring how well the shape model matches with the points cloud 
    /// - coverage and clutter. The mode of coverage is described as follow:
    /// The higher the coverage, the closer the model is to all the points belonging to the reference shape,
    /// though the 100% coverage may not be necessary. When it's set to "CoverageAndClutter", the clutter
    /// score would be consider to distinguish if the extra points is in the search range. When it's set
    /// to "Coverage", the clutter would not be consider. When searching for a very special shape, "Coverage" 
    /// mode won't give the good result, since the points is not on the exact shape.
    /// </remarks>
    public enum Cog3DAlignScoreModeConstants {
        /// <summary>
        /// Measuring how well the shape model and the points cloud matches on both aspects of coverage and clutter.
        /// </summary>
        CoverageAndClutter = 0,

        /// <summary>
        /// Measuring how well the shape model and the points cloud matches on approximate
        /// coverage.
        /// </summary>
        Coverage = 1,

        /// <summary>
        /// Measuring how well the shape model and the points cloud matches on approximate 
        /// coverage.This one is more censitive than the coverage one. But may be more convenient 
        /// when searching for a more general shape.
        /// </summary>
        ApproximateCoverage = 2,
    }
}
