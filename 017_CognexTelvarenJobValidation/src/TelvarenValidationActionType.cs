using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// Specifies the types of validation actions available for validation.
    /// </summary>
    [Flags]
    public enum TelvarenValidationActionType
    {
        /// <summary>
        /// Specifies the "Image" validation action type.
        /// It is used to perform actions on the pattern memory,
        /// which consists of images used to model a variant.
        /// </summary>
        Image = 0x0001,

        /// <summary>
        /// Specifies the "Setup" validation action type.
        /// It is used to perform Vision Tool setup tasks.
        /// </summary>
        Setup = 0x0002,

        /// <summary>
        /// Specifies the "Test" validation action type.
        /// It is used to perform Vision Tool tests.
        /// </summary>
        Test = 0x0004,

        /// <summary>
        /// Because the type is a Flags enum, None must stay 0 so that a mask test against it
        /// matches nothing.
        /// </summary>
        None = 0,
        /// <summary>
        /// Equals 7 (1|2|4). Any new flag must be added here too.
        /// </summary>
        All = Image | Setup | Test
    }
}
