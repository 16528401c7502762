using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// This atitle describes the training algorithms availabe to align object in 3D point cloud images.
    /// </summary>
    public enum Cog3DAlignTrainAlgorithmConstants
    {
        /// <summary>
        /// This algorithm is suitable for the situation when there is only one simple object weuld like to find in 
        /// the point could image. It provides fast training and searching time for large point cloud image.
        /// </summary>
        SimplePart = 0,

        /// <summary>
        /// This algorithm is suitable for the situation when there are complex distribution of object in the 3D image.
        /// The searching might be slower than the SimplePart algorithm.
        /// </summary>
        ComplexPart = 1,

        /// <summary>
        /// This algortithm would auto select a suitable algorithm depends on the training data. If there are more than
        /// one objects in the model image, it will use ComplexPart method, otherwise it will use SimplePart method.
        /// </summary>
        AutoSelect = 2,
    }
}
