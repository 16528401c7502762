/*
 * Defines a parameterless exception type whose only distinguishing information is the type itself.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolInvalidConfigurationModeException : Exception
    {
        public AutoConfigurationToolInvalidConfigurationModeException()
        {
        }
    }
}
