/*
 * Builds or refreshes the HOOPS segment for a box graphic and returns its key. With INVALID_KEY a
 * new segment is opened and filled by HSegmentBuilder.CreateBox. An existing key keeps its
 * geometry, so an update changes only the transform and attributes. The transform handed to the
 * shared geometry renderer is the caller's shape transform composed with a scale by the box size.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D.Implementation;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    static class Cog3DBoxGraphicRenderer
    {
        internal static long Render(long segmentKey, Cog3DBoxGraphic graphic, ICog3DTransform shapeTransform)
        {
            long hBoxGraphicKey = CogHRendererHelper.INVALID_KEY;

            // A null graphic returns INVALID_KEY and touches no segment.
            if (graphic == null) return hBoxGraphicKey;

            if (segmentKey != CogHRendererHelper.INVALID_KEY)
            {
                hBoxGraphicKey = segmentKey;
            }
            else
            {
                hBoxGraphicKey = HCS.Open_Segment(null);
                HSegmentBuilder.CreateBox();
                HCS.Close_Segment();
            }

            // Size (2, 3, 4) gives the diagonal matrix 2, 3, 4 with zero translation, so each axis
            // is stretched by its size.
            Cog3DTransformLinear scale = new Cog3DTransformLinear(new Cog3DMatrix3x3(graphic.Shape.Size.X, 0, 0, 0, graphic.Shape.Size.Y, 0, 0, 0, graphic.Shape.Size.Z), new Cog3DVect3());
            Cog3DTransformLinear scaleTransform = graphic.Shape.GetShapeFromScaledUnitBox() * scale;
            Cog3DGeometryGraphicRendererBase.RenderGeometryGraphic(hBoxGraphicKey, graphic, shapeTransform.ComposeBase(scaleTransform));

            return hBoxGraphicKey;
        }
    }
}
