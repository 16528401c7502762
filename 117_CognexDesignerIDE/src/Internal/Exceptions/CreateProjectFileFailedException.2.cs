using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Internal.Exceptions
{
    /// <summary>
    /// Exceptions of type <c>CreateProjectFileFailedException</c> are thrown when a project file could not be
    /// created.
    /// </summary>
    public class CreateProjectFileFailedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateProjectFileFailedException"/> class.
        /// </summary>
        public CreateProjectFileFailedException()
        {
            // nothing to do
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateProjectFileFailedException"/> class.
        /// </summary>
        /// <param name="message">Message to display.</param>
        public CreateProjectFileFailedException(string message)
            : base(message)
        {
            // nothing to do
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateProjectFileFailedException"/> class.
        /// </summary>
        /// <param name="message">Message to display.</param>
        /// <param name="innerException">Inner exception if any.</param>
        public CreateProjectFileFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
            // nothing to do
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateProjectFileFailedException"/> class.
        /// </summary>
        /// <param name="info">The info more about the exception.</param>
        /// <param name="context">The context where exception occured.</param>
        public CreateProjectFileFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // nothing to do
        }
    }
}
