using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Cognex.Telvaren.Net.Implementation.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Holds the diagnostic log from a InSight device.
    /// </summary>
    public class TelvarenDiagnosticLog : IEnumerable<TelvarenDiagnosticLogItem>
    {
        /// <summary>
        /// The diagnostic log entries.
        /// </summary>
        private readonly TelvarenDiagnosticLogItem[] _entries;

        /// <summary>
        /// Constructs a new TelvarenDiagnosticLog object.
        /// </summary>
        /// <param name="dl">is object created by xml deserialzation.</param>
        internal TelvarenDiagnosticLog(TelvarenDiagnosticLogEntry dl)
        {
            // XmlSerializer leaves LogEntries null when the log has no LogEntry elements, so it is
            // replaced by an empty array, which keeps Length and enumeration safe.
            if (dl.LogEntries != null)
            {
                _entries = new TelvarenDiagnosticLogItem[dl.LogEntries.Length];

                for (int i = 0; i < dl.LogEntries.Length; i++)
                {
                    // Entries keep the order they had in the XML.
                    _entries[i] = new TelvarenDiagnosticLogItem(dl.LogEntries[i]);
                }
            }
            else
            {
                _entries = new TelvarenDiagnosticLogItem[0];
            }
        }

        /// <summary>
        /// Gets the number of entries.
        /// </summary>
        public int Length
        {
            get
            {
                return _entries.Length;
            }
        }

        /// <summary>
        /// Gets the diagnostic log entry at the specified index.
        /// </summary>
        /// <param name="index">is the index of the log entry to get.</param>
        /// <returns>The log entry at the specified index.</returns>
        public TelvarenDiagnosticLogItem this[int index]
        {
            get
            {
                return _entries[index];
            }
        }

        #region IEnumerable<TelvarenDiagnosticLogItem> Members

        /// <summary>
        /// Gets and enumerator for use in foreach.
        /// </summary>
        /// <returns>The enumerator to use.</returns>
        public IEnumerator<TelvarenDiagnosticLogItem> GetEnumerator()
        {
            // The cast is needed because an array's own GetEnumerator is the non-generic one.
            return ((IEnumerable<TelvarenDiagnosticLogItem>)_entries).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Gets and enumerator for use in foreach.
        /// </summary>
        /// <returns>The enumerator to use.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Converts the log entries to a list that can be displayed in a UI.
        /// </summary>
        /// <returns>Each entry is separated by a new line.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < _entries.Length; i++)
            {
                if (i > 0)
                {
                    // The separator goes only between entries, so the result has no trailing
                    // newline, and an empty log gives "".
                    sb.Append("\r\n");
                }

                // Reading TimeStamp parses it each time, so one bad timestamp makes the whole
                // ToString throw.
                sb.AppendFormat(
                    CultureInfo.CurrentCulture,
                    "[{0:G} {1}] {2}: {3}",
                    _entries[i].TimeStamp,
                    _entries[i].Source,
                    _entries[i].Level,
                    _entries[i].Message);
            }

            return sb.ToString();
        }
    }
}
