/*
 * Wraps exception text taken from an event log entry as an Exception, keeping the raw text, an
 * optional timestamp and a type name parsed from the start of the text.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
    internal class EventLogExceptionWrapper : Exception
    {
        #region Private members

        private readonly string _exceptionType;

        private readonly string _rawEventData;

        private readonly DateTime? _eventTimestamp;

        #endregion

        #region Constructors

        public EventLogExceptionWrapper(string exceptionString, DateTime? timestamp)
        {
            // Takes the text before the first colon on the first line and needs at least one
            // character there: "System.IO.IOException: Disk full" yields "System.IO.IOException";
            // with no colon the match fails and ExceptionType becomes empty.
            var match = Regex.Match(exceptionString, @"^..*?(?=:)");
            _exceptionType = match.Groups[0].Value.Trim();

            _rawEventData = exceptionString;
            _eventTimestamp = timestamp;
        }

        #endregion

        #region Public properties

        public string ExceptionType => _exceptionType;

        public string RawEventData => _rawEventData;

        public DateTime? Timestamp => _eventTimestamp;

        #endregion

        #region Overrides

        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendLine("UnhandledErrorException type: " + ExceptionType);
            // A null timestamp formats as an empty string, so nothing follows the label.
            result.AppendLine(string.Format("Unhandled error exception timestamp: {0}", Timestamp));
            result.AppendLine("UnhandledErrorException EventLog information:");
            result.Append(RawEventData);
            return result.ToString();

        }

        #endregion
    }
}
