/*
 * Wraps a deserialized diagnostic log as a read-only, indexable and enumerable set of entry
 * wrappers. Each wrapper reads through to its underlying LogEntry and parses the timestamp only
 * when asked, and ToString renders one line per entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Wrapper around a DiagnosticLog object.
	/// </summary>
	[System.Runtime.InteropServices.Guid("997EA570-9C4C-4E0B-A5DB-39848270E474")]
	public class SolmetorDiagnosticLog : IEnumerable<SolmetorDiagnosticLogEntry>
	{
		private readonly SolmetorDiagnosticLogEntry[] mEntries;

		internal SolmetorDiagnosticLog(DiagnosticLog dl)
		{
			// dl must be non-null; a null LogEntries array becomes an empty one, so Length is 0
			// and enumeration yields nothing.
			if (dl.LogEntries != null)
			{
				mEntries = new SolmetorDiagnosticLogEntry[dl.LogEntries.Length];
				for (int i = 0; i < dl.LogEntries.Length; i++)
				{
					mEntries[i] = new SolmetorDiagnosticLogEntry(dl.LogEntries[i]);
				}
			}
			else
			{
				mEntries = new SolmetorDiagnosticLogEntry[0];
			}
		}

		public int Length
		{
			get { return mEntries.Length; }
		}

		public SolmetorDiagnosticLogEntry this[int index]
		{
			get { return mEntries[index]; }
		}

		#region IEnumerable<SolmetorDiagnosticLogEntry> Members

		public IEnumerator<SolmetorDiagnosticLogEntry> GetEnumerator()
		{
			// The cast is needed because an array's own GetEnumerator is the non-generic one.
			return ((IEnumerable<SolmetorDiagnosticLogEntry>)mEntries).GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return mEntries.GetEnumerator();
		}

		#endregion

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < mEntries.Length; i++)
			{
				if (i > 0)
				{
					sb.Append("\r\n");
				}

				// Entries are joined by CRLF with none after the last. For Source Job, Level
				// Warning and Message Low light, a line reads "[<timestamp in G format> Job]
				// Warning: Low light". Reading TimeStamp here parses it, so a bad timestamp throws
				// from ToString.
				sb.AppendFormat(CultureInfo.CurrentCulture, "[{0:G} {1}] {2}: {3}",
				                mEntries[i].TimeStamp, mEntries[i].Source, mEntries[i].Level, mEntries[i].Message);
			}

			return sb.ToString();
		}
	}

	/// <summary>
	/// Wrapper around a LogEntry object.
	/// </summary>
	[System.Runtime.InteropServices.Guid("6E64F591-C175-4E3A-860E-61C43F40EEFA")]
	public class SolmetorDiagnosticLogEntry
	{
		private readonly LogEntry mEntry;

		/// <summary>
		/// Keeps a reference to the given entry, so the wrapper reads its current field values.
		/// </summary>
		internal SolmetorDiagnosticLogEntry(LogEntry entry)
		{
			mEntry = entry;
		}

		/// <summary>
		/// The timestamp is parsed with the invariant culture each time it is read, and an
		/// unparsable value throws here rather than at load.
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				return DateTime.Parse(mEntry.TimeStamp, CultureInfo.InvariantCulture);
			}
		}

		public string Message
		{
			get { return mEntry.Message; }
		}

		public string Source
		{
			get { return mEntry.Source; }
		}

		public DiagnosticLogLevel Level
		{
			get { return mEntry.Level; }
		}

		public override string ToString()
		{
			return string.Format("[{0:G} {1}] {2}: {3}", TimeStamp, Source, Level, Message);
		}
	}
}
