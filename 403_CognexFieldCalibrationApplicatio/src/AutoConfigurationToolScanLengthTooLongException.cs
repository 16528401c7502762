/*
 * Defines an exception carrying no message or data, identified solely by its type.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolScanLengthTooLongException : Exception
    {
        public AutoConfigurationToolScanLengthTooLongException()
        {
        }
    }
}
