/*
 * Builds or refreshes the HOOPS segment for a point graphic; a null graphic yields INVALID_KEY. A
 * new empty segment is made for INVALID_KEY. The segment is then cleared and refilled with one
 * marker at the point, so updates never stack markers. Attributes go through the shared geometry
 * renderer.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D.Implementation;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    static class Cog3DPointGraphicRenderer
    {
        internal static long Render(long segmentKey, Cog3DPointGraphic graphic, ICog3DTransform shapeTransform)
        {
            long hPointGraphicKey = CogHRendererHelper.INVALID_KEY;

            if (graphic == null) return hPointGraphicKey;

            if (segmentKey != CogHRendererHelper.INVALID_KEY)
            {
                hPointGraphicKey = segmentKey;
            }
            else
            {
                hPointGraphicKey = HCS.Open_Segment(null);
                HCS.Close_Segment();
            }

            HCS.Open_Segment_By_Key(hPointGraphicKey);
            HSegmentBuilder.ClearContent();

            HCS.Insert_Marker(graphic.Shape.X, graphic.Shape.Y, graphic.Shape.Z);

            HCS.Close_Segment();

            Cog3DGeometryGraphicRendererBase.RenderGeometryGraphic(hPointGraphicKey, graphic, shapeTransform);

            return hPointGraphicKey;
        }
    }
}
