/*
 * Fills a HOOPS segment with a sphere at the shape's center and with its radius. It then passes
 * the segment, the graphic and the transform to the shared geometry path. Returns the segment key,
 * or INVALID_KEY for a null graphic.
 */
using System;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
  internal static class Cog3DSphereGraphicRenderer
  {
    internal static Int64 Render(Int64 segmentKey, Cog3DSphereGraphic graphic, ICog3DTransform shapeTransform)
    {
      Int64 key = CogHRendererHelper.INVALID_KEY;
      if (graphic == null)
        return key;

      if (segmentKey != CogHRendererHelper.INVALID_KEY)
        key = segmentKey;
      else
      {
        // The user geometry placed in the segment below the model's graphic segment
        // to actually represent the shape
        key = HCS.Open_Segment();
        HCS.Close_Segment();
      }
      var center = new float[3] { (float)graphic.Shape.Center.X, (float)graphic.Shape.Center.Y, (float)graphic.Shape.Center.Z };

      HCS.Open_Segment_By_Key(key);
      HSegmentBuilder.ClearContent();
      // The two null arguments leave the sphere's axis and orientation vectors at HOOPS defaults,
      // which do not change how a sphere looks.
      HCS.Insert_Sphere(center, graphic.Shape.Radius, null, null);
      HCS.Close_Segment();

      Cog3DGeometryGraphicRendererBase.RenderGeometryGraphic(key, graphic, shapeTransform);

      return key;
    }
  }
}
