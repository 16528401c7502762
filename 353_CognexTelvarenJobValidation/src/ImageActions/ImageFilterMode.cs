using System.Linq;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.ImageSources;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
    /// <summary>
    /// Indicates the filter mode for the response for a GetImageFilenames call to ITelvarenVisionValidationService when 
    /// Setup Mode is "ImageFile"
    /// </summary>
    public enum ImageFilterMode
    {
        /// <summary>
        /// AllImages indicates that all image files should be returned from GetImageFilenames
        /// </summary>
        AllImages = 0,
        /// <summary>
        /// CurrentVariant indicates that only image files that apply to the current variant should be returned from GetImageFilenames
        /// </summary>
        CurrentVariant = 1
    }
}
