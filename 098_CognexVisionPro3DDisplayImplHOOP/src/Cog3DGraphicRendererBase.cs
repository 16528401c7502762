/*
 * Applies a graphic's common attributes to an existing HOOPS segment. It opens the segment by key,
 * sets the model transform, color, opacity, visibility, line width and marker size, then closes
 * it. The segment must already exist; nothing new is created.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D.Implementation;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    static class Cog3DGraphicRendererBase
    {
        internal static void RenderGraphic(long key, Cog3DGraphicBase graphic, ICog3DTransform transform)
        {
            HCS.Open_Segment_By_Key(key);
            CogHRendererHelper.SetModelTransform(transform);
            CogHRendererHelper.SetColor(graphic.Color);
            CogHRendererHelper.SetOpacity((float)graphic.Opacity);
            CogHRendererHelper.SetVisibility(graphic.Visible, graphic.DisplayState);
            CogHRendererHelper.SetLineWidth(graphic.LineWidth);
            CogHRendererHelper.SetMarkerSize(graphic.MarkerSize);
            HCS.Close_Segment();
        }
    }
}
