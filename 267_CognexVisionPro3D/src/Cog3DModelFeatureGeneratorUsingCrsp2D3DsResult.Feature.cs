namespace Cognex.VisionPro3D
{
    /// <summary>
    /// The rest of Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult (no part held it): copy, text and
    /// tolerance comparison of the 3D model feature, which is a point value (Cog3DVect3) or a 3D shape.
    /// </summary>
    public partial class Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult
    {
        private static object CloneShapeFeature(object feature)
        {
            if (feature == null || feature is Cog3DVect3)
                return feature;
            ICog3DShape shape = feature as ICog3DShape;
            if (shape != null)
                return shape.Clone();
            throw new Cog3DException("Unsupported 3D model feature type: " + feature.GetType().Name);
        }

        private static string FeatureToString(object feature)
        {
            return "FeatureModel3D: " + (feature == null ? "null" : feature.ToString());
        }

        /// <summary>Both null, or points within epsilon, or (other shapes) equal objects.</summary>
        private static bool Feature3DRealEqual(object a, object b, double epsilon)
        {
            if (a == null || b == null)
                return a == b;
            if (a is Cog3DVect3 && b is Cog3DVect3)
                return Cog3DVect3.RealEqual((Cog3DVect3)a, (Cog3DVect3)b, epsilon);
            if (a is Cog3DPoint && b is Cog3DPoint)
                return Cog3DPoint.RealEqual((Cog3DPoint)a, (Cog3DPoint)b, epsilon);
            return a.GetType() == b.GetType() && a.Equals(b);
        }
    }
}
