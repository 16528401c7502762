namespace Cognex.Designer.Remote.Logging.Internal
{
    using Resources = Cognex.Designer.Remote.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using Cognex.Designer.Remote.Properties;

    /// <summary>
    /// A log entry processed from the remote.
    /// </summary>
    [Serializable]
    internal class RemoteLogentry : IComparable<RemoteLogentry>
    {
        /// <summary>
        /// Each entry starts with a "&lt;digits&gt;.&lt;digits&gt;" timestamp followed by three
        /// '|'-separated fields, each separator allowing one optional space on either side. The
        /// last field ends before a newline that starts the next timestamp, or at the end of the
        /// input.
        /// </summary>
        private static readonly Regex CompundLogEntryRegex = new Regex(@"(\d+\.\d+)\s?\|\s?(.*?)\s?\|\s?(.*?)\s?\|\s?(.*?)(?=\n(\d+\.\d+).*|\Z)", RegexOptions.Compiled);

        /// <summary>
        /// The timestamp in Controller time.
        /// </summary>
        private DateTime timestamp;

        /// <summary>
        /// The severity.
        /// </summary>
        private RemoteLoglevels severity;

        /// <summary>
        /// The source of the log.
        /// </summary>
        private string source;

        /// <summary>
        /// The message.
        /// </summary>
        private string message;
        private string rawLine;

        /// <summary>
        /// Gets the time of the log message.
        /// </summary>
        /// <value>The time stamp.</value>
        internal DateTime TimeStamp { get => this.timestamp; private set => this.timestamp = value; }

        /// <summary>
        /// Gets the severity.
        /// </summary>
        /// <value>The severity.</value>
        internal RemoteLoglevels Severity
        {
            get => this.severity;

            private set
            {
                var x = value;
                if (x == this.severity)
                {
                    return;
                }

                this.severity = x;
            }
        }

        /// <summary>
        /// Gets the source of the log.
        /// </summary>
        /// <value>The source.</value>
        internal string Source { get => this.source; private set => this.source = value; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        internal string Message
        {
            get => this.message;

            private set
            {
                var x = value;
                if (x == this.message)
                {
                    return;
                }

                this.message = x;
            }
        }

        /// <summary>
        /// Gets the timestamp value from a timestamp string.
        /// </summary>
        /// <param name="timestampString"><see cref="string"/> representation of a timestamp and its length, which has to be 8.</param>
        /// <returns>A <see cref="double"/> value that represents the timestamp.</returns>
        internal static double GetTimestampOffset(string timestampString)
        {
            // Expects "<timestamp> <length>", for example "1234.5 8", which returns 1234.5. Empty
            // parts are removed, so repeated spaces between the two parts are accepted.
            string[] rawTimeSplitString = timestampString.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (rawTimeSplitString.Length != 2)
            {
                throw new FormatException("Timestamp is missing or the length of timestamp is missing.");
            }

            if (!int.TryParse(rawTimeSplitString[1], out int senderLogTimestampLength))
            {
                throw new FormatException("The length between timestamp is not valid.");
            }

            if (senderLogTimestampLength != 8)
            {
                throw new FormatException("The model of log message sending is incorrect.");
            }

            if (!double.TryParse(rawTimeSplitString[0], NumberStyles.Any, CultureInfo.InvariantCulture, out double rtlCurrTimestampVal))
            {
                throw new FormatException("The model of log message sending is incorrect.");
            }

            return rtlCurrTimestampVal;
        }

        internal static bool CheckAndProcessCompoundEntry(string rawString, DateTime controllerStartupTime, out List<RemoteLogentry> entries)
        {
            entries = null;

            string[] rawTimeSplitString = rawString.Split(new[] { ' ' }, 4, StringSplitOptions.None);

            if (rawTimeSplitString.Length != 4)
            {
                return false;
            }

            // A non-numeric level throws rather than returning false, so only well-formed lines
            // that are not Debug fall through to normal handling.
            if (int.TryParse(rawTimeSplitString[1], out int logLevel) != true)
            {
                throw new System.FormatException("The length between timestamp is not valid.");
            }
            else if (logLevel != (int)RemoteLoglevels.Debug)
            {
                return false;
            }

            string msg = rawTimeSplitString[3];

            MatchCollection matchCollection = CompundLogEntryRegex.Matches(msg);

            // Once the line is a Debug line, this returns true even if the pattern finds no
            // entries, leaving the list empty.
            entries = new List<RemoteLogentry>();
            foreach (Match match in matchCollection)
            {
                // Rebuilds each match into the space-separated form the constructor expects.
                // Group 2 is then set as the source and groups 3 and 4, joined by a space,
                // become the message.
                var entry = new RemoteLogentry(
                        $"{match.Groups[1].Value} {(int)RemoteLoglevels.Debug} {match.Groups[2].Value} {match.Groups[3].Value} {match.Groups[4].Value}",
                        controllerStartupTime);
                entry.Source = match.Groups[2].Value;
                entry.Message = $"{match.Groups[3].Value} {match.Groups[4].Value}";
                entries.Add(entry);
            }

            return true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteLogentry"/> class.
        /// </summary>
        /// <param name="rawString">The raw string.</param>
        /// <param name="controllerStartupTime">The Controller startup time.</param>
        internal RemoteLogentry(string rawString, DateTime controllerStartupTime)
        {
            this.rawLine = rawString;
            /* The raw string has the form
             * 
             * <Controller_timestamp_in_ms> SP <log_level> SP <source> SP <message>
             * 
             * The maximum number of substrings is 4 to account for the
             * fact that <message> might have spaces in it.
             */
            string[] rawTimeSplitString = rawString.Split(new[] { ' ' }, 4, StringSplitOptions.None);

            try
            {
                if (rawTimeSplitString.Length != 4)
                {
                    throw new System.FormatException("Log message is incorrect. It has to be like {time}{Space}{LogLevel}{space}{Source}{space}{message}");
                }

                // With the invariant culture '.' is always the decimal separator. NumberStyles.Any
                // also reads ',' as a thousands separator.
                if (double.TryParse(rawTimeSplitString[0], NumberStyles.Any, CultureInfo.InvariantCulture, out double rtlCurrTimestampVal) != true)
                {
                    throw new System.FormatException("The System startup time is wrong.");
                }

                // Convert the Controller timestamp to .NET format (ticks).
                this.TimeStamp = controllerStartupTime + TimeSpan.FromTicks((long)Math.Round(rtlCurrTimestampVal * TimeSpan.TicksPerMillisecond));

                if (!int.TryParse(rawTimeSplitString[1], out int logLevel))
                {
                    throw new System.FormatException("The length between timestamp is not valid.");
                }

                // The cast keeps any integer, so levels outside the defined members pass through
                // unchanged.
                this.Severity = (RemoteLoglevels)logLevel;

                this.Source = rawTimeSplitString[2];

                // Meta is checked after the cast and then reported as Info. A discard count that
                // is not an integer shows "N/A" instead of failing the entry.
                if (this.Severity == RemoteLoglevels.Meta)
                {
                    /* Meta log entries contain the discarded log entries count
                     * and not log data, so we need to update the log accordingly. */
                    this.Severity = RemoteLoglevels.Info;
                    this.Message = string.Format(
                        Resources.LogBufferFullStartedDiscardingEntriesDiscarded,
                        int.TryParse(rawTimeSplitString[3], out int discardedCount) ? discardedCount.ToString() : "N/A");
                }
                else
                {
                    this.Message = rawTimeSplitString[3];
                }
            }
            catch (FormatException ex)
            {
                // Only FormatException is wrapped here, with the original kept as the inner
                // exception.
                throw new FormatException("Log message is incorrect. The following log message is incorrect.", ex);

            }
        }

        /// <summary>
        /// This class supports the logging infrastructure in IComparable, also used heavily internally.
        /// Do not call / use it externally, it may change at any point.
        /// </summary>
        /// <param name="that">An object to compare with this instance.</param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and the <paramref name="that" /> parameter.
        /// </returns>
        public int CompareTo(RemoteLogentry that)
        {
            // Orders by timestamp only, so entries with equal times compare as equal.
            return this.TimeStamp.CompareTo(that.TimeStamp);
        }
    }
}
