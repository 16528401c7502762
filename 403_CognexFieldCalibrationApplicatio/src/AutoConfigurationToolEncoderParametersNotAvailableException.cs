/*
 * Defines an exception that carries no data; catch sites identify it by type alone.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolEncoderParametersNotAvailableException : Exception
    {
        public AutoConfigurationToolEncoderParametersNotAvailableException() { }
    }
}
