/*
 * Defines three exception types for image acquisition failures (timeout, wrong scan direction and
 * busy), each wrapping an inner exception.
 */
using System;

namespace Cognex.Tuna.Common
{
    public class AcquisitionTimeoutException : Exception
    {
        public AcquisitionTimeoutException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }

    public class AcquisitionWrongScanDirectionException : Exception
    {
        public AcquisitionWrongScanDirectionException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }

    public class AcquisitionBusyException : Exception
    {
        /// <summary>
        /// Takes its message from the inner exception, so a null ex throws NullReferenceException
        /// before the base constructor runs.
        /// </summary>
        public AcquisitionBusyException(Exception ex)
            : base(ex.Message, ex)
        {
        }
    }
}
