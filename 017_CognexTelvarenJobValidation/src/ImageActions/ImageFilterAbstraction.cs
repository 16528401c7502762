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
        Unknown = 3,
        // Names of the validation editors (388): Good/Bad the same as Pass/Fail; Pending..Not: values not in the sources: the next free ones
        Good = Pass, Bad = Fail, Pending = 4, Ignore = 5, Skip = 6, Error = 7, ActionError = 8, Not = 9
    }
 
    public enum ImageFilterMode
    {
        AllImages,
        CurrentVariant,
        // None..SelectedImagesMinusFolders (388): values not in the sources: the next free ones
        None, Pass, AllSubImages, SelectedImagesMinusFolders
    }
}
