using System;
using Cognex.Designer.Core;
using Cognex.Designer.InSight.Properties;

namespace Cognex.Designer.InSight.Recoder
{
    using Resources = Cognex.Designer.InSight.Properties.Resources;
    /// <summary>
    /// Specifies the image resolution used when a <see cref="RecorderBlock"/> records an image.
    /// </summary>
    public enum RecorderBlockImageResolution
    {
        /// <summary>
        /// The image is captured at its original resolution.
        /// </summary>
        [Description(typeof(Resources), "Full")]
        Full,
        /// <summary>
        /// Both the height and width of the image are reduced by half.
        /// </summary>
        [Description(typeof(Resources), "Half")]
        Half,
        /// <summary>
        /// Both the height and width of the image are reduced by fourth.
        /// </summary>
        [Description(typeof(Resources), "Quarter")]
        Quarter
    }
}
