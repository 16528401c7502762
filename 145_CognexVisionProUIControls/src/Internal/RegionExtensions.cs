using MivaNix;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// The one-call forms of the shape members that 145's region converter and colour-from-region edit call on a
    /// region (a region that is no shape, such as a polygon, throws InvalidCastException): mapping through a transform
    /// and the enclosing rectangle copy the whole shape (CopyShapeAll); fitting centres the region in the image.
    /// </summary>
    public static class RegionExtensions
    {
        public static IShape Map(this IRegion region, ITransform2D transform)
        {
            return ((IShape)region).Map(transform, CopyShapeConstants.CopyShapeAll);
        }

        public static MivaNix.Rectangle EnclosingRectangle(this IShape shape)
        {
            return shape.EnclosingRectangle(CopyShapeConstants.CopyShapeAll);
        }

        public static void FitToImage(this IRegion region, IImage image, double xScale, double yScale)
        {
            ((IShape)region).FitToImage(image, xScale, yScale);
        }
    }
}
