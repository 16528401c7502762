/*
 * Fills a HOOPS segment with one line from the segment graphic's P1 to its P2. It then passes the
 * segment, the graphic and the transform to the shared geometry path. Returns the segment key, or
 * INVALID_KEY for a null graphic.
 */
using System;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
  internal static class Cog3DLineGraphicRenderer
  {
    internal static Int64 Render(Int64 segmentKey, Cog3DLineSegGraphic graphic, ICog3DTransform shapeTransform)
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

      HCS.Open_Segment_By_Key(key);
      // Clearing first keeps a reused segment to a single line on each update.
      HSegmentBuilder.ClearContent();
      
      Cog3DVect3 p1 = graphic.Shape.P1;
      HCS.Insert_Line(p1.X, graphic.Shape.P1.Y, graphic.Shape.P1.Z, graphic.Shape.P2.X, graphic.Shape.P2.Y, graphic.Shape.P2.Z);
      HCS.Close_Segment();

      Cog3DGeometryGraphicRendererBase.RenderGeometryGraphic(key, graphic, shapeTransform);

      return key;
    }
  }
}
