/*
 * Defines an exception that must be built with a message, which it forwards unchanged to
 * Exception.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolUnresolvedSensorException : Exception
    {
        public AutoConfigurationToolUnresolvedSensorException(string msg)
            : base(msg)
        {
        }

    }
}
