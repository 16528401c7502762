/*
 * Defines a parameterless exception type that catch sites distinguish only by its type.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolTimeoutException : Exception
    {
        public AutoConfigurationToolTimeoutException()
        {
        }
    }
}
