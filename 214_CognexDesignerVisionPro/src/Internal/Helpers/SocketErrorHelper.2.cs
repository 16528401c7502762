namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    using System;
    using System.Net.Sockets;

    internal abstract class SocketErrorHelper
    {
        /// <summary>
        /// Winsock error code reported when a blocking socket call is cancelled; compared against
        /// SocketException.ErrorCode below.
        /// </summary>
        private const int WSACancelBlockingCall = 10004;

        /// <summary>
        /// Detect whether the exception is result of a Thread.Abort on a socket blocking operation
        /// </summary>
        public static bool IsExceptionFromWsaCancelBlockingCall(Exception exception)
        {
            //  Thread.Abort on a socket connect results in an inner socket exception (WSACancelBlockingCall).
            //	We will therefore look for a SocketException inside the outer exception.

            while (exception != null)
            {
                SocketException socketException = exception as SocketException;
                if (socketException != null)
                {
                    if (socketException.ErrorCode == SocketErrorHelper.WSACancelBlockingCall)
                    {
                        return true;
                    }
                }

                // Walks the whole inner-exception chain, so a matching SocketException at any
                // depth counts; a null exception returns false.
                exception = exception.InnerException;
            }

            return false;
        }
    }
}
