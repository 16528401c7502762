/*
 * Defines an exception with no message or fields, so handlers must distinguish it by type.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolMismatchedEncoderDirectionSignalException : Exception
    {
        public AutoConfigurationToolMismatchedEncoderDirectionSignalException()
        {
        }
    }
}
