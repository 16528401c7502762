/*
 * Turns one line-segment array graphic into a single 3D line-segment graphic that keeps the source
 * vertices and color, then passes source and result together to a helper call before returning.
 */
using SolmetorGraphicLineArray3D = Cognex.InSight.Graphic.SolmetorGraphicLineArray3D;
using SolmetorCogLineArray3D = Cognex.InSight.Remoting.Serialization.SolmetorCogLineArray3D;
using Color = Cognex.ThreeD.Common.Color;
using LineSegmentArray3DGraphic = Cognex.ThreeD.Graphics.LineSegmentArray3DGraphic;
using LineSegmentArray3D = Cognex.ThreeD.Geometry.LineSegmentArray3D;
using System.Collections.Generic;
using IGraphic3DElement = Cognex.ThreeD.IGraphic3DElement;
using System.Runtime.CompilerServices;
using System.Linq;
namespace Graphics3DConversion
{
  class LineArray3DConverter : eSrMSEhx8qTbmFJWRB.GraphicConverter<SolmetorGraphicLineArray3D>
  {
    /// <summary>
    /// NoInlining keeps this override as its own call frame and not merged into callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override IEnumerable<IGraphic3DElement> ToGraphicElements(SolmetorGraphicLineArray3D e)
    {
      SolmetorCogLineArray3D cogLineArray3D = e.LineArray3D;
      // The stored color is cast to a 32-bit unsigned value before Color.FromUInt32 decodes it.
      Color color = Color.FromUInt32((uint)cogLineArray3D.Color);
      // The color is set at construction, so it is already in place when the helper receives the
      // graphic.
      var lineArray = new LineSegmentArray3DGraphic(new LineSegmentArray3D(cogLineArray3D.Vertices)) { Color = color };
      x7Cl1g1UXRP2vddKTL.GraphicHelpers.CBoFsY27J(cogLineArray3D, lineArray);
      // The result always holds exactly one element.
      return new List<IGraphic3DElement> { lineArray }.ToArray();
    }
  }
}
