using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Numbered by position, so Default is 0. Members must be added only at the end to keep the
    /// existing numbers.
    /// </summary>
    [Guid("B4F5DD53-1FB8-43B6-8C89-6395EFC1A2C8")]
    public enum SolmetorInSightDisplayCropScaleMode
    {
        Default,

        /// <summary>
        /// Uses no image scaling or cropping (image pitch may be modified).
        /// </summary>
        None,

        /// <summary>
        /// Use only image cropping.
        /// </summary>
        CropOnly,

        /// <summary>
        /// Uses both image cropping and scaling.
        /// </summary>
        CropScale,
    }
}
