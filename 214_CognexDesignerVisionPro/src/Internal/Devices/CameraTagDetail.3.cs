using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    /// <summary>
    /// Address details for a camera tag; category defaults to "Image" and comment starts as null.
    /// </summary>
    internal class CameraTagDetail : TagAddress
    {
        /// <summary>
        /// Gets or sets a string identifying a category of the Camera tags.
        /// </summary>
        public string Category { get; set; } = "Image";

        /// <summary>
        /// Gets or sets a string identifying a comment on one of the Camera tags.
        /// </summary>
        public string Comment { get; set; }
    }
}
