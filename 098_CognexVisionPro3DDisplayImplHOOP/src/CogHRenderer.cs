/*
 * Entry point for drawing graphics into HOOPS segments. Vision data graphics go to the shared
 * vision data renderer, and geometry graphics are matched by exact type to a per-shape renderer.
 * The Render methods pass INVALID_KEY and the Update methods pass an existing key. The circle,
 * line, rectangle and sphere renderers create a new segment for INVALID_KEY and clear and refill a
 * valid key's segment. Each method returns the resulting segment key, and INVALID_KEY means
 * nothing was drawn.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.DisplayImpl.HOOPS.Renderer.GraphicRenderer.VisionDataGraphicRenderer.RangeImageGraphicRenderer.RangeImageSegmentBuilder;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
  internal static class CogHRenderer
  {
    internal static Int64 RenderVisionDataGraphic(Cog3DVisionDataGraphicBase visionDataGraphic, String displaySpaceName3D, double resolution)
    {
      // A new graphic has no geometry yet, so updateGeometry is forced to true here.
      return renderVisionDataGraphic(CogHRendererHelper.INVALID_KEY, visionDataGraphic, displaySpaceName3D, resolution, true);
    }

    internal static Int64 UpdateVisionDataGraphic(Int64 graphicKey, Cog3DVisionDataGraphicBase visionDataGraphic, String displaySpaceName3D, double resolution, bool updateGeometry)
    {
      return renderVisionDataGraphic(graphicKey, visionDataGraphic, displaySpaceName3D, resolution, updateGeometry);
    }

    internal static Int64 RenderGeometryGraphic(Cog3DGeometryGraphicBase item, ICog3DTransform shapeTransform, Int64 modelKey)
    {
      return renderGeometryGraphic(CogHRendererHelper.INVALID_KEY, item, shapeTransform, modelKey);
    }

    /// <summary>
    /// Differs from RenderGeometryGraphic only in the key passed, so the per-shape renderer
    /// rebuilds graphicKey's segment when it is valid.
    /// </summary>
    internal static Int64 UpdateGeometryGraphic(Int64 graphicKey, Cog3DGeometryGraphicBase item, ICog3DTransform shapeTransform, Int64 modelKey)
    {
      return renderGeometryGraphic(graphicKey, item, shapeTransform, modelKey);
    }

    private static Int64 renderVisionDataGraphic(Int64 graphicKey, Cog3DVisionDataGraphicBase item, String displaySpaceName3D, double resolution, bool updateGeometry)
    {
      Int64 key = CogHRendererHelper.INVALID_KEY;

      if (item == null)
        return key;

      // Null items return before this call, so the vision data renderer only receives a non-null
      // graphic.
      key = Cog3DVisionDataGraphicRendererBase.Render(graphicKey, item, displaySpaceName3D, resolution, updateGeometry);

      return key;
    }

    private static Int64 renderGeometryGraphic(Int64 graphicKey, Cog3DGeometryGraphicBase item, ICog3DTransform shapeTransform, Int64 modelKey)
    {
      Int64 key = CogHRendererHelper.INVALID_KEY;
      
      if (item == null)
        return key;

      // Matching uses GetType() equality rather than an is test, so a subclass of a listed shape
      // type matches no branch and the method returns INVALID_KEY. Items outside
      // Cog3DShapeGraphicBase also return INVALID_KEY.
      if (item is Cog3DShapeGraphicBase)
      {
        if (item.GetType() == typeof(Cog3DBoxGraphic))
        {
          Cog3DBoxGraphic boxGraphic = (Cog3DBoxGraphic)item;
          key = Cog3DBoxGraphicRenderer.Render(graphicKey, boxGraphic, shapeTransform);
        }
        else if (item.GetType() == typeof(Cog3DLineSegGraphic))
        {
          Cog3DLineSegGraphic lineSegGraphic = (Cog3DLineSegGraphic)item;
          key = Cog3DLineGraphicRenderer.Render(graphicKey, lineSegGraphic, shapeTransform);
        }
        else if (item.GetType() == typeof(Cog3DRectangleGraphic))
        {
          Cog3DRectangleGraphic rectGraphic = (Cog3DRectangleGraphic)item;
          key = Cog3DRectangleGraphicRenderer.Render(graphicKey, rectGraphic, shapeTransform);
        }
        else if (item.GetType() == typeof(Cog3DCircleGraphic))
        {
          Cog3DCircleGraphic circleGraphic = (Cog3DCircleGraphic)item;
          key = Cog3DCircleGraphicRenderer.Render(graphicKey, circleGraphic, shapeTransform);
        }
        else if (item.GetType() == typeof(Cog3DSphereGraphic))
        {
          Cog3DSphereGraphic sphereGraphic = (Cog3DSphereGraphic)item;
          key = Cog3DSphereGraphicRenderer.Render(graphicKey, sphereGraphic, shapeTransform);
        }
        else if (item.GetType() == typeof(Cog3DPointGraphic))
        {
          Cog3DPointGraphic pointGraphic = (Cog3DPointGraphic)item;
          key = Cog3DPointGraphicRenderer.Render(graphicKey, pointGraphic, shapeTransform);
        }
      }

      return key;
    }
  }
}
