namespace Cognex.VisionPro
{
    /// <summary>
    /// A two-dimensional transform between coordinate spaces: the base interface of the transform
    /// classes and what images, shapes and graphics hand out for their spaces.
    /// </summary>
    public interface ICogTransform2D
    {
        /// <summary>Whether the transform is linear (the same linear transform everywhere).</summary>
        bool Linear { get; }

        /// <summary>Maps the point (x, y) to (mappedX, mappedY).</summary>
        void MapPoint(double x, double y, out double mappedX, out double mappedY);

        /// <summary>Maps interleaved x,y pairs; returns a new array of the mapped pairs.</summary>
        double[] MapPoints(double[] inputXY);

        /// <summary>The linear transform that best matches this one near (x, y).</summary>
        CogTransform2DLinear LinearTransform(double x, double y);

        /// <summary>A new transform that is the inverse of this one.</summary>
        ICogTransform2D InvertBase();

        /// <summary>A new transform: this one composed with rightSide (rightSide is applied first).</summary>
        ICogTransform2D ComposeBase(ICogTransform2D rightSide);

        /// <summary>A new copy of this transform.</summary>
        ICogTransform2D CopyBase();
    }
}
