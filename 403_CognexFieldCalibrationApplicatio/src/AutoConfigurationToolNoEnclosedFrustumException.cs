/*
 * Defines an exception whose only constructor requires a message, passed straight to the base
 * Exception.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolNoEnclosedFrustumException : Exception
    {
        public AutoConfigurationToolNoEnclosedFrustumException(string msg)
            : base(msg)
        {

        }

    }
}
