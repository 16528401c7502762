using System;
using System.Runtime.Serialization;

namespace Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling
{
    /// <summary>
    /// Wraps any exception so it can be passed to the client
    /// </summary>
    [DataContract]
    public class WebFault : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message"></param>
        public WebFault(string message)
        {
            // This property hides Exception.Message, so clients see this text through the
            // DataMember rather than the base exception message.
            Message = message;
        }

        /// <summary>
        /// Message to present to the client
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }
}
