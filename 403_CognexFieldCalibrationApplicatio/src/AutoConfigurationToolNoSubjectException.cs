/*
 * Defines a message-less exception type, recognised only by catching it by type.
 */
using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class AutoConfigurationToolNoSubjectException : Exception
    {
        public AutoConfigurationToolNoSubjectException()
        {
        }
    }
}
