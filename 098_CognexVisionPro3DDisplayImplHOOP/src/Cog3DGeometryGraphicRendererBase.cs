using System;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
  internal static class Cog3DGeometryGraphicRendererBase
  {
    /// <summary>
    /// Shared last step of every shape renderer; the shape geometry must already be in the segment
    /// at key.
    /// </summary>
    internal static void RenderGeometryGraphic(Int64 key, Cog3DGeometryGraphicBase graphic, ICog3DTransform geometryTransform)
    {
      // Open the geometry segment
      HCS.Open_Segment_By_Key(key);
      HCS.Close_Segment();
      
      // Have the base take care of rendering the graphic generically
      Cog3DGraphicRendererBase.RenderGraphic(key, graphic, geometryTransform);
    }
  }
}
