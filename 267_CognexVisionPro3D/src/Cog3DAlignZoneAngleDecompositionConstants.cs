using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Specifies the axis ordering convetion used in decomposing an angle.
    /// </summary>
    public enum Cog3DAlignZoneAngleDecompositionConstants
    {
        /// <summary>
        /// The angle is decomposed into Cartesian coordinates. 
        /// </summary>
        EulerPELVILIA = 0,

        /// <summary>
        /// The angle is decomposed into angles around the Z-axis, Y-axis, and then Z-axis again.
        /// </summary>
        EulerZYZMovingAxes = 1,
    }
}
