/*
 * Draws a rectangle as a shared unit rectangle shape and gets its size and placement entirely from
 * the transform handed to the shared geometry path. Returns the segment key, or INVALID_KEY for a
 * null graphic.
 */
using System;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
  internal static class Cog3DRectangleGraphicRenderer
  {
    internal static Int64 Render(Int64 segmentKey, Cog3DRectangleGraphic graphic, ICog3DTransform shapeTransform)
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
      HSegmentBuilder.ClearContent();
      HSegmentBuilder.CreateRectangle();
      HCS.Close_Segment();

      // Scales X by Size.X and Y by Size.Y and leaves Z and translation unchanged. For example,
      // size (4, 2) maps the point (1, 1) to (4, 2), and the composed transform below joins this
      // scale with the shape's placement and shapeTransform.
      var transformScaleFittedRectangle = new Cog3DTransformLinear(new Cog3DMatrix3x3(graphic.Shape.Size.X, 0f, 0f,
                                                                                      0f, graphic.Shape.Size.Y, 0f,
                                                                                      0f, 0f, 1f), new Cog3DVect3());

      Cog3DGeometryGraphicRendererBase.RenderGeometryGraphic(key, graphic, shapeTransform.ComposeBase(graphic.Shape.GetShapeFromScaledUnitRectangle() * transformScaleFittedRectangle));

      return key;
    }
  }
}
