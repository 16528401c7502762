using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    /// <summary>
    /// Camera Tag Detail class is used to represent the grouping and order within camera tag list.
    /// </summary>
    class CameraTagDetail : TagAddress
    {
        /// <summary>
        /// Gets or sets the category of the camera tag.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the comment of the camera tag.
        /// </summary>
        public string Comment { get; set; }
    }
}
