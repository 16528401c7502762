/*
 * Defines a message-less exception type that callers can tell apart only by its type.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolAcquisitionException : Exception
    {
        public AutoConfigurationToolAcquisitionException()
        {
        }
    }
}
