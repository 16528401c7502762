/*
 * Immutable log entry holding a message, level, optional exception and extra properties, stamped
 * with the time it was built.
 */
using System;
using System.Collections.Generic;

using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.IDE.Internal
{
    public class ConsoleMessage : IConsoleMessage
    {
        private readonly string message;
        private readonly DateTime timeStamp;
        private readonly LogLevel level;
        private readonly Exception exception;
        private readonly IDictionary<object, object> properties;

        public ConsoleMessage(string message, LogLevel level, Exception exception, IDictionary<object, object> properties)
        {
            // Local time taken at construction, not at the moment the event was logged elsewhere.
            timeStamp = DateTime.Now;
            this.message = message;
            this.level = level;
            this.exception = exception;
            // Holds the caller's dictionary reference, so later changes by the caller show through
            // Properties.
            this.properties = properties;
        }

        public String Message
        {
            get { return message; }
        }

        public DateTime TimeStamp
        {
            get { return timeStamp; }
        }

        public LogLevel Level
        {
            get { return level; }
        }

        public Exception Exception
        {
            get { return exception; }
        }

        public IDictionary<object, object> Properties
        {
            get { return properties; }
        }
    }
}
