/*
 * Fills a HOOPS segment with a circle built from the circle graphic's center, radius and normal.
 * It then passes the segment, the graphic and the transform to the shared geometry path. Returns
 * the segment key, or INVALID_KEY for a null graphic.
 */
using System;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
  internal static class Cog3DCircleGraphicRenderer
  {
    internal static Int64 Render(Int64 segmentKey, Cog3DCircleGraphic graphic, ICog3DTransform shapeTransform)
    {
      Int64 key = CogHRendererHelper.INVALID_KEY;
      if (graphic == null)
        return key;

      // A valid key is reused and its content replaced, so an update redraws in place instead of
      // adding a second circle.
      if (segmentKey != CogHRendererHelper.INVALID_KEY)
        key = segmentKey;
      else
      {
        // The user geometry placed in the segment below the model's graphic segment
        // to actually represent the shape
        key = HCS.Open_Segment();
        HCS.Close_Segment();
      }

      HCS.Open_Segment_By_Key(key);
      HSegmentBuilder.ClearContent();
      var center = new float[3] { (float)graphic.Shape.Center.X, (float)graphic.Shape.Center.Y, (float)graphic.Shape.Center.Z };
      var normal = new float[3] { (float)graphic.Shape.Normal.X, (float)graphic.Shape.Normal.Y, (float)graphic.Shape.Normal.Z };
      HCS.Insert_Circle_By_Radius(center, graphic.Shape.Radius, normal);
      HCS.Close_Segment();

      Cog3DGeometryGraphicRendererBase.RenderGeometryGraphic(key, graphic, shapeTransform);

      return key;
    }
  }
}
