/*
 * Declares four exception types with only parameterless constructors; none derives from another,
 * so catching one never catches the others, and a handler must name each type or fall back to
 * Exception.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolMotionSpeedNotAvailableException : Exception
    {
        public AutoConfigurationToolMotionSpeedNotAvailableException() { }
    }

    public class AutoConfigurationToolDistancePerCycleNotAvailableException : Exception
    {
        public AutoConfigurationToolDistancePerCycleNotAvailableException() { }
    }

    public class AutoConfigurationToolNotReevmeVioception : Exception
    {
        public AutoConfigurationToolNotReevmeVioception() { }
    }

    public class AutoConfigurationToolSensitivityAndGreyNotAvailableException : Exception
    {
        public AutoConfigurationToolSensitivityAndGreyNotAvailableException() { }
    }
}
