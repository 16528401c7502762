/*
 * Defines an exception with only a parameterless constructor, so it carries no custom message.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolCoarseHeightParametersNotAvailableException : Exception
    {
        public AutoConfigurationToolCoarseHeightParametersNotAvailableException() { }
    }
}
