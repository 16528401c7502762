using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// The sensor answered a web-socket or HTTP request with an error; ErrorCode is the code of
    /// its answer.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class SolmetorErrorResponseNetworkException : SolmetorNetworkException
    {
        public SolmetorErrorResponseNetworkException(string message, int errorCode, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }
}
