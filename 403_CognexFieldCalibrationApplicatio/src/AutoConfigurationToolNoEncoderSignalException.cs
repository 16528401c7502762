/*
 * Defines a parameterless exception that adds nothing beyond Exception except its distinct type.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolNoEncoderSignalException : Exception
    {
        public AutoConfigurationToolNoEncoderSignalException()
        {
        }
    }
}
