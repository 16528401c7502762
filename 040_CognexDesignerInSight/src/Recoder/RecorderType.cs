using System;
using Cognex.Designer.Core;
using Cognex.Designer.InSight.Properties;

namespace Cognex.Designer.InSight.Recoder
{
    using Resources = Cognex.Designer.InSight.Properties.Resources;
    /// <summary>
    /// Type of recording.
    /// </summary>
    public enum RecorderType
    {
        /// <summary>
        /// Save an image in InSights BMP file format
        /// </summary>
        [Description(typeof(Resources), "InSightBMP")]
        InSightBMP,
        /// <summary>
        /// Save an image in Insights JPEG file format
        /// </summary>
        [Description(typeof(Resources), "InSightJPG")]
        InSightJPG
    }
}
