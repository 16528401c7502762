using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Cognex.InSight.Resources;

namespace Cognex.InSight
{
    /// <summary>
    /// The base exception class for all communication related exceptions.
    /// </summary>
	[Serializable]
	[ComVisible(false)]
	public abstract class SolmetorCommunicationException : SolmetorException
	{
		/// <summary>
		/// Constructor for SolmetorCommunicationException. Do not call explicitly
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorCommunicationException()
		{ }

		/// <summary>
		/// Constructor for SolmetorCommunicationException that takes a message string.
		/// Do not call explicitly
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorCommunicationException(string message)
			: base(message)
		{ }

		/// <summary>
		/// Constructor for SolmetorCommunicationException that takes a message string and an
		/// inner exception. Do not call explicitly
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorCommunicationException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		/// <summary>
		/// Constructor for SolmetorCommunicationException that takes serialization information
		/// Do not call explicitly
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected SolmetorCommunicationException(SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{ }
	}

    /// <summary>
    /// The exception is thrown when there is a failure at the network layer 
    /// when communicating with the InSight sensor.  The exception usually
    /// indicates that there is a physical problem with the network layer.
    /// </summary>
	[Serializable]
	[ComVisible(false)]
    public class SolmetorNetworkException : SolmetorCommunicationException
	{
        /// <summary>
        /// Constructor for SolmetorNetworkException. Do not call explicitly
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNetworkException() :
            base(Resources.InSight.NetworkException)
        {
            // Every constructor stamps the same code, so ErrorNumber reports NetworkException no
            // matter which overload built the exception. The default message comes from the
            // localized resource, so its text depends on the current UI culture.
            HResult = (int)SolmetorInSightError.NetworkException;
        }

        /// <summary>
        /// Constructor for SolmetorNetworkException that takes a message string.
        /// Do not call explicitly
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNetworkException(string message) :
            base(message)
        {
            // The code is set after base(message) runs, so it overrides any HResult the base
            // constructors assign. A caller's custom message does not change the error type.
            HResult = (int)SolmetorInSightError.NetworkException;
        }

        /// <summary>
        /// Constructor for SolmetorNetworkException that takes a message string and an
        /// inner exception. Do not call explicitly
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNetworkException(string message, Exception innerException) :
            base(message, innerException)
        {
            // The inner exception is kept only for diagnosis. HResult is still forced to
            // NetworkFailure and is not copied from the wrapped exception.
            HResult = (int)SolmetorInSightError.NetworkException;
        }

        /// <summary>
        /// Constructor for SolmetorNetworkException that takes an inner exception.
        /// Usually represents a .NET network exception that was caught
        /// Do not call explicitly
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNetworkException(Exception innerException) :
            base(Resources.InSight.NetworkException, innerException)
        {
            // This overload pairs the localized default message with a caught .NET network
            // exception. Callers that only have the inner exception still get a readable message
            // and the fixed error code.
            HResult = (int)SolmetorInSightError.NetworkException;
        }

        /// <summary>
        /// Constructor for SolmetorNetworkException that takes serialization information
        /// Do not call explicitly
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private SolmetorNetworkException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // HResult is restored by the base deserialization, then set again here. A deserialized
            // instance therefore always reports NetworkFailure, even if the stream held a
            // different value.
            HResult = (int)SolmetorInSightError.NetworkException;
        }
	}
}
