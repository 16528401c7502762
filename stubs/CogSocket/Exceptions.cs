// Stand-in for the exceptions of the maker's web-socket remoting library (Cognex.Remoting.CogSocket).
using System;

namespace Cognex.Remoting.CogSocket
{
    /// <summary>A request over the socket failed (the connection could not be made or closed).</summary>
    public class CogSocketException : Exception
    {
        public CogSocketException(string message) : base(message) { }

        public CogSocketException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>The device answered a request with an error (its code and message).</summary>
    public class CogSocketErrorResponseReceivedException : CogSocketException
    {
        public CogSocketErrorResponseReceivedException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }

        /// <summary>The data the device sent with the error, if any.</summary>
        public object AdditionalData { get; set; }
    }

    /// <summary>A request could not be sent.</summary>
    public class CogSocketSendException : CogSocketException
    {
        public CogSocketSendException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>No answer came within the socket's message timeout.</summary>
    public class CogSocketMessageTimeoutException : CogSocketException
    {
        public CogSocketMessageTimeoutException(string message) : base(message) { }
    }
}
