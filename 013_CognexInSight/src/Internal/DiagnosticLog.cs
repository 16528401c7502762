/*
 * Declares the shapes XmlSerializer fills from diagnostic-log XML: a log of entries, each with
 * text timestamp, message, source and a severity level.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Cognex.InSight.Internal
{
	[System.Runtime.InteropServices.Guid("EB955FA2-BB16-43C7-8395-1E1F491DF4E4")]
	public enum DiagnosticLogLevel
	{
		Trace,
		Debug,
		Info,
		Warning,
		Error,
		Fatal
	}	
		
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DiagnosticLog
	{
		/// <summary>
		/// Maps each repeated LogEntry element straight into this array, with no enclosing element.
		/// </summary>
		[XmlElement("LogEntry")]
		public LogEntry[] LogEntries;
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class LogEntry
	{
		public String TimeStamp;
		public String Message;
		public String Source;
		public DiagnosticLogLevel Level;
	}

}
