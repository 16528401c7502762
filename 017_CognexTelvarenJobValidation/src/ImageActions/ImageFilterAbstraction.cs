using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
    /// <summary>
    /// The numbering differs from TelvarenValidationStatus, where Pass is 1 and Fail is 0. Never
    /// cast between the two.
    /// </summary>
    public enum ImagePassFailStatus
    {
        Pass = 0,
        Fail = 1,
        Both = 2,
        Unknown = 3
    }
 
    public enum ImageFilterMode
    {
        AllImages,
        CurrentVariant
    }
}
