namespace Cognex.Designer.IDE.Internal
{
    using System;
    using System.Collections.Generic;

    using Diagnostics.Logging;

    using global::Cognex.Designer.Core.Internal;

    /// <summary>
    ///     Console message.
    /// </summary>
    public class ConsoleMessage : IConsoleMessage
    {
        #region Fields

        /// <summary>
        ///     Optional exception.
        /// </summary>
        private readonly Exception exception;

        /// <summary>
        ///     Level of the message.
        /// </summary>
        private readonly LogLevel level;

        /// <summary>
        ///     Message.
        /// </summary>
        private readonly string message;

        /// <summary>
        ///     The properties.
        /// </summary>
        private readonly IDictionary<object, object> properties;

        /// <summary>
        ///     Time of the message creation.
        /// </summary>
        private readonly DateTime timeStamp;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ConsoleMessage" /> class.
        /// </summary>
        /// <param name="message"> Message. </param>
        /// <param name="level"> Level. </param>
        /// <param name="exception"> Exception. </param>
        /// <param name="properties">A dictionary of key/value pairs.</param>
        public ConsoleMessage(string message, LogLevel level, Exception exception, IDictionary<object, object> properties)
        {
            // The time is local, not UTC, and is taken when the message is built rather than when
            // it is shown.
            this.timeStamp = DateTime.Now;
            this.message = message;
            this.level = level;
            // The exception is optional and may be null.
            this.exception = exception;
            // The dictionary is kept as passed, not copied, so later changes by the caller show
            // through Properties. It may also be null.
            this.properties = properties;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets Message.
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        ///     Gets TimeStamp.
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return this.timeStamp;
            }
        }

        /// <summary>
        ///     Gets Level.
        /// </summary>
        public LogLevel Level
        {
            get
            {
                return this.level;
            }
        }

        /// <summary>
        ///     Gets Exception.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return this.exception;
            }
        }

        /// <summary>
        /// Gets the dictionary of key/value pairs.
        /// </summary>
        public IDictionary<object, object> Properties
        {
            get
            {
                return this.properties;
            }
        }

        #endregion
    }
}
