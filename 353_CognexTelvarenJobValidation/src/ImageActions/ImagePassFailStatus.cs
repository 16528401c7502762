using System.Linq;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
    /// <summary>
    /// ImagePassFailStatus is the enumeration for the mode of what acceptance to filter validation images
    /// for, when doing ImageFile Setup mode of JV. Values of ImagePassFailStatus normally indicate the values
    /// expected from ToolBlock.Run() - for the image being validated (with the ability to match either way)
    /// </summary>
    public enum ImagePassFailStatus
    {
        /// <summary>
        /// Pass means the ToolBlock.Run on the image evaluated to "PASS"
        /// </summary>
        Pass = 0,
        /// <summary>
        /// Fail means the ToolBlock.Run on the image evaluated to "FAIL"
        /// An image that errors out while running on the Vision tool and is acceptable on the client will also be navigated to when this mode is used
        /// </summary>
        Fail = 1,
        /// <summary>
        /// Both means do not test against the status, just return all images
        /// </summary>
        Both = 2,
        /// <summary>
        /// Unknown means there is no known status for the image, because its database is not available. Only select unknown images, never mix them with pass
        /// and fail images. Some validation actions do not require images with known status.
        /// </summary>
        Unknown = 3
    }
}
