using System;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Thrown to stop application startup. ShowError says whether the failure should be shown on
    /// the UI.
    /// </summary>
    public class AbortStartupException : Exception
    {
        /// <summary>
        /// The flag stays false only when the protected parameterless constructor is used.
        /// </summary>
        private bool m_showError;

        /// <summary>
        /// Initializes a new instance of the <see cref="AbortStartupException"/> class. The protected constructor.
        /// </summary>
        protected AbortStartupException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbortStartupException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="showError">if set to <c>true</c> [show error].</param>
        public AbortStartupException(string message, bool showError = true)
            : this(message, null, showError)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbortStartupException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="showError">if set to <c>true</c> [show error].</param>
        public AbortStartupException(string message, Exception innerException, bool showError = true)
            : base(message, innerException)
        {
            // Both public constructors default showError to true, so the error is shown unless the
            // caller passes false.
            ShowError = showError;
        }

        /// <summary>
        /// Gets or sets the ShowError flag. If true and startup fails then an error will be shown on the UI.
        /// </summary>
        /// <value>
        /// The ShowError flag.
        /// </value>
        public bool ShowError
        {
            get { return m_showError; }
            set { m_showError = value; }
        }
    }
}
