/*
 * Builds a node for one GigE camera, using the camera's IP address text as its label and passing
 * the camera and both image indexes to the base node.
 */
namespace Cognex.GigE
{
    public class CogCameraNode : CogIPNode
    {
        /// <summary>
        /// The camera's Address must not be null, because its ToString supplies the node text
        /// before the base constructor runs.
        /// </summary>
        public CogCameraNode(CogGigECamera camera,
                             int imageIndex,
                             int selectedImageIndex)
            : base(camera.Address.ToString(),
                   camera,
                   imageIndex,
                   selectedImageIndex)
        {
        }
    }
}
