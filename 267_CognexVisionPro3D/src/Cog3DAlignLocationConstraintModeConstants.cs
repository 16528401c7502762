using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Specifies constraint mode of <see cref="Cog3DAlignPattern.LocationConstraintMode"/> .
    /// If the constrain mode is set to Origin, the cloud center of training image would be constrained 
    /// in <see cref="Cog3DAlignPattern.LocationConstraintRange"/>. And the tool only search the location 
    /// of shape center. When it's calculating the center of training image, the range of Z value of point set
    /// is not constrained.  
    /// <para></para>
    /// If the constrain mode is set to BoundingBoxCorner, the rotation of training image should be 
    /// no more than +/- 90 degree. Then the cloud corners of training image would be constrained in 
    /// <see cref="Cog3DAlignPattern.LocationConstraintRange"/>. The tool would search the location of
    /// the center of four corners. When it's calculating the center of training image, the range of Z 
    /// value of point set is constrained.                                                                   
    /// </summary>
    public enum Cog3DAlignLocationConstraintModeConstants
    {
        /// <summary>
        /// All of the point in point cloud would be considered to calculate the translation
        /// of training image.
        /// </summary>
        Origin = 0,

        /// <summary>
        /// The shape center of train image would be constrained in <see cref="CogTransform3DFullParams.Translation"/> 
        /// property.
        /// </summary>
        BoundingBoxCorners = 1,

        /// <summary>
        /// No constraint on translation of training image. If the shape in the training image has symmetric features, 
        /// this mode is recommended.
        /// </summary>
        None = 2,
    }
}
