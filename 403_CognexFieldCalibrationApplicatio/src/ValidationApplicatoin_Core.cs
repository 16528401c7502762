using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    /// <summary>
    /// This exception is thrown when no image is connected to a ValidationTool and a method that needs an
    /// image is exectuted
    /// </summary>
    public class ValidationToolNoImageException : Exception
    {
        /// <summary>
        /// Takes no message, so the exception's Message is the default text from System.Exception;
        /// callers can tell this case apart only by catching this type.
        /// </summary>
        public ValidationToolNoImageException() { }
    }
    
    /// <summary>
    /// This exception is thrown when an image is connected to a ValidationTool but no feature was found for a feature tool and a method that needs to know the outcome of the feature finding is exectuted
    /// </summary>
    public class ValidationToolNotFeatureDetectedException : Exception
    {
        public ValidationToolNotFeatureDetectedException() { }
    }
    /// <summary>
    /// This exception happens when sensor cannot be resolved in a method.
    /// </summary>
    public class ValidationToolUnresolvedSensorException : Exception
    {
        /// <summary>
        /// The message passed in becomes Message unchanged; no inner exception is kept, so the
        /// underlying cause must be described in the text.
        /// </summary>
        public ValidationToolUnresolvedSensorException(string msg)
            : base(msg)
        {
        }
    }
    /// <summary>
    /// This exception happens when sensor cannot be resolved in a method after melding.
    /// </summary>
    public class ValidationToolUnresolvedSensorAfterMeldingException : Exception
    {
        /// <summary>
        /// Kept as a separate type from the plain unresolved-sensor exception so callers can catch
        /// failures after melding on their own.
        /// </summary>
        public ValidationToolUnresolvedSensorAfterMeldingException(string msg)
            : base(msg)
        {
        }
    }
}
