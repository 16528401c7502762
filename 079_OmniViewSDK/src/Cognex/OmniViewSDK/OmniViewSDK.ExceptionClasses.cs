using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro3D;
using System.Security;
using System.Security.Permissions;
namespace Cognex.OmniViewSDK
{
    /// <summary>
    /// Exception class for OmniViewSDK
    /// </summary>
    [Serializable()]
    public class CogOmniViewException: CogException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CogException"/> class using the specified serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected CogOmniViewException(System.Runtime.Serialization.SerializationInfo info,
                              System.Runtime.Serialization.StreamingContext ctxt)
                            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class using the specified message
        /// and the inner exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CogOmniViewException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class using the specified message.
        /// </summary>
        /// <param name="message"></param>
        public CogOmniViewException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class.
        /// </summary>
        public CogOmniViewException()
        {
        }
    }

    /// <summary>
    /// Exception class for OmniViewSDK
    /// </summary>
    [Serializable()]
    public class CogOmniViewSecurityViolationException : CogOmniViewException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CogException"/> class using the specified serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected CogOmniViewSecurityViolationException(System.Runtime.Serialization.SerializationInfo info,
                              System.Runtime.Serialization.StreamingContext ctxt)
                            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class using the specified message
        /// and the inner exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CogOmniViewSecurityViolationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class using the specified message.
        /// </summary>
        /// <param name="message"></param>
        public CogOmniViewSecurityViolationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class.
        /// </summary>
        public CogOmniViewSecurityViolationException()
        {
        }
    }

    /// <summary>
    /// Exception class for OmniViewSDK
    /// </summary>
    [Serializable()]
    public class CogOmniViewCanNotTrainException : CogOmniViewException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CogException"/> class using the specified serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected CogOmniViewCanNotTrainException(System.Runtime.Serialization.SerializationInfo info,
                              System.Runtime.Serialization.StreamingContext ctxt)
                            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class using the specified message
        /// and the inner exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CogOmniViewCanNotTrainException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class using the specified message.
        /// </summary>
        /// <param name="message"></param>
        public CogOmniViewCanNotTrainException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class.
        /// </summary>
        public CogOmniViewCanNotTrainException()
        {
        }
    }

    /// <summary>
    /// Exception class for OmniViewSDK
    /// </summary>
    [Serializable()]
    public class CogOmniViewNotComputedException : CogOmniViewException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CogException"/> class using the specified serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected CogOmniViewNotComputedException(System.Runtime.Serialization.SerializationInfo info,
                              System.Runtime.Serialization.StreamingContext ctxt)
                            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class using the specified message
        /// and the inner exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CogOmniViewNotComputedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class using the specified message.
        /// </summary>
        /// <param name="message"></param>
        public CogOmniViewNotComputedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewException"/> class.
        /// </summary>
        public CogOmniViewNotComputedException()
        {
        }
    }
}
