/*
 * Converts annular cylinder graphics into Tako annular cylinder nodes and keeps the two in step in
 * both directions. ConvertSimple builds the node from inner radius, outer radius and height.
 * Syncing to the model copies those dimensions plus the model matrix. Syncing back reads the
 * matrix and dimensions from the node and replaces the graphic's geometry only when something
 * differs.
 */
using Cognex.ThreeD.Geometry;
using Cognex.ThreeD.Graphics;

namespace Cognex.ThreeD.Controls.Implementation.Tako.GraphicConverters
{
    /// <summary>
    /// Class is used to convert <see cref="AnnularCylinder3DGraphic"/>
    /// from the <see cref="Graphic3dCollection"/> into the
    /// <see cref="Cognex.Tako.AnnularCylinder"/> in the visual 3D containers
    /// and vise versa.
    /// </summary>
    [System.Composition.Export(typeof(IGraphic3DElementConverter<AnnularCylinder3DGraphic, Cognex.Tako.Node>))]
    [System.Composition.Shared]
    public class TakoAnnularCylinderGraphicConverter :
        TakoGraphicSimpleConverter<AnnularCylinder3DGraphic,
            Cognex.Tako.AnnularCylinder>
    {
        /// <inheritdoc />
        public override Cognex.Tako.AnnularCylinder ConvertSimple(
            AnnularCylinder3DGraphic graphic)
        {
            var geometry = graphic.Geometry;

            // Only the dimensions go to the constructor; the placement matrix is applied solely in
            // SyncSpecificPropertiesSimple.
            return new Cognex.Tako.AnnularCylinder((float)geometry.InnerRadius,
                (float)geometry.OuterRadius, (float)geometry.Height);
        }

        /// <inheritdoc />
        protected override void SyncSpecificPropertiesSimple(
            AnnularCylinder3DGraphic graphic,
            Cognex.Tako.AnnularCylinder model)
        {
            model.InnerRadius = (float)graphic.Geometry.InnerRadius;
            model.OuterRadius = (float)graphic.Geometry.OuterRadius;
            model.Height = (float)graphic.Geometry.Height;
            model.SetModelMatrix(graphic.Geometry.MatrixModel.ToTakoTransform());
        }
        
        /// <inheritdoc />
        protected override void SyncSpecificPropertiesFromSimple(
            AnnularCylinder3DGraphic graphic,
            Cognex.Tako.AnnularCylinder model)
        {
            // The node's matrix is turned back into a Matrix3D so it can be compared with the
            // graphic's own matrix.
            var matrix = model.GetModelMatrix().ToMatrix3D();

            var innerRadius = (float)model.InnerRadius;
            var outerRadius = (float)model.OuterRadius;
            var height = (float)model.Height;

            // Dimensions are compared after narrowing the graphic's doubles to float, so a radius
            // of 1.0000000001 matches a node value of 1f and causes no replacement.
            if (graphic.Geometry is not
                AnnularCylinder3D graphic3D ||

                // Compare matrix between graphic and model
                !graphic.Geometry.MatrixModel.Equals(matrix) ||

                !((float)graphic3D.InnerRadius).Equals(innerRadius) ||
                !((float)graphic3D.OuterRadius).Equals(outerRadius) ||
                !((float)graphic3D.Height).Equals(height))
            {

                // The geometry is replaced rather than edited, and the float values widened back
                // to double carry only float precision.
                graphic.Geometry = new AnnularCylinder3D(matrix,
                    (double)innerRadius,
                    (double)outerRadius,
                    (double)height);

            }
        }
    }
}
