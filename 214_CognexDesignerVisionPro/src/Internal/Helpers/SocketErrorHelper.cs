/*
 * Walks an exception and its chain of inner exceptions, returning true at the first socket error
 * with code SocketError.Interrupted. It returns false if there is none or if the exception is
 * null.
 */
using System;
using System.Net.Sockets;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
#pragma warning disable CS0618
    internal static class SocketErrorHelper
    {
        public static bool IsExceptionFromWsaCancelBlockingCall(Exception exception)
        {
            while (exception != null)
            {
                if (exception is SocketException socketException &&
                    socketException.ErrorCode == unchecked((int)SocketError.Interrupted))
                {
                    return true;
                }

                exception = exception.InnerException;
            }

            return false;
        }
    }
}
