/*
 * Defines a data-free exception that callers recognise solely by catching this exact type.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolInvalidSensorModelException : Exception
    {
        public AutoConfigurationToolInvalidSensorModelException()
        {
        }
    }
}
