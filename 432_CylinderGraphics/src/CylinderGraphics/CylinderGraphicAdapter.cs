/*
 * Converts a cylinder graphic into exactly one 3D graphic element, whose geometry is built from
 * the source cylinder's radius and height.
 */
namespace CylinderGraphics
{
    using System.Collections.Generic;

    using Cognex.InSight.Graphic;
    using Cognex.InSight.Remoting.Serialization;
    using Cognex.ThreeD;
    using Geometry = Cognex.ThreeD.Geometry;
    using Graphics = Cognex.ThreeD.Graphics;

    internal class CylinderGraphicAdapter : GraphicConverterBase<SolmetorGraphicCylinder3D>
    {
        internal override IEnumerable<IGraphic3DElement> CreateElements(SolmetorGraphicCylinder3D e)
        {
            SolmetorCogCylinder3D solmetorCogCylinder3D = e.Cylinder3D;
            // The factory gets the source cylinder and a callback that builds Cylinder3D geometry
            // from the value m it passes in, adding the radius and height.
            var graphic = GraphicFactory.CreateGraphic3D<Graphics.Cylinder3DGraphic, Geometry.Cylinder3D>(
                solmetorCogCylinder3D,
                (m) => new Geometry.Cylinder3D(m, solmetorCogCylinder3D.Radius, solmetorCogCylinder3D.Height));
            var list = new List<IGraphic3DElement>
            {
                graphic
            };
            // Returned as an array holding only the single graphic.
            return list.ToArray();
        }
    }
}
