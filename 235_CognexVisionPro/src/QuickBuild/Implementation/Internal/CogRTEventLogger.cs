/*
 * Records timestamped runtime events into a preallocated in-memory byte buffer and writes them out
 * to two text files on demand. SetupEvent registers each event under its short name, and each
 * event gets a byte id from a static counter. Initialize sizes the buffer from the number of
 * events registered so far, so events registered afterwards add no room. LogEvent reads the
 * performance counter and appends a record under a shared lock. Dump decodes the buffer back into
 * text lines and writes a legend of the registered events. Logging is active only when the
 * COGQBL_ENABLED environment variable exists.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	public class CogRTEvent
	{
		public CogRTEvent(string longEventName, string shortEventName, CogRTEventTypeConstants eventType)
		{
			_longEventName = longEventName;
			_shortEventName = shortEventName;
			_eventType = eventType;
			// Ids come from one static byte counter shared by all instances, so they follow
			// creation order 0, 1, 2 and wrap back to 0 after 256 instances.
			_internalType = _internalTypeCounter++;
		}

		public string LongEventName
		{
			get
			{
				return _longEventName;
			}
			set
			{
				_longEventName = value;
			}
		}

		public string ShortEventName
		{
			get
			{
				return _shortEventName;
			}
			set
			{
				_shortEventName = value;
			}
		}

		public CogRTEventTypeConstants EventType
		{
			get
			{
				return _eventType;
			}
			set
			{
				_eventType = value;
			}
		}

		public byte InternalType
		{
			get
			{
				return _internalType;
			}
		}

		// Private
		private string						_longEventName;
		private string						_shortEventName;
		private CogRTEventTypeConstants		_eventType;
		private byte						_internalType;
		private static byte					_internalTypeCounter;
	}

	public class CogRTEventLogger
	{ 
		// *********************** API Methods
		#region  Public and Protected Member Functions

		public static void Initialize()
		{
			if (_initialized)
			{
				// Multiple initialization
				return;
			}

			string enabled = Environment.GetEnvironmentVariable("COGQBL_ENABLED");
			if (enabled == null)
			{
				// No logging
				_initialized = false;
				return;
			}

			// Check environment variables for logging parameters
			int duration = 12 * 60 * 60;	// 12 hours maximum
			string theDuration = Environment.GetEnvironmentVariable("COGQBL_DURATION");
			if (theDuration != null)
			{
				// The setting is in hours and is converted to seconds, so a value of 2 gives 7200.
				// Text that is not a number makes Convert.ToInt32 throw.
				duration = Convert.ToInt32(theDuration) * 60 * 60;
			}

			int rate = 20;		// 20 Hz sample rate
			string theRate = Environment.GetEnvironmentVariable("COGQBL_RATE");
			if (theRate != null)
			{
				rate = Convert.ToInt32(theRate);
			}

			string theBasename = Environment.GetEnvironmentVariable("COGQBL_BASENAME");
			if (theBasename != null)
			{
				_logBasename = theBasename;
			}

			int numEvents = _events.Count;

			// Max events per second per duration
			_logSize = (int)(numEvents * rate * duration * _maxEventSize);
			_log = new byte[_logSize];
			
			// Counter frequency
			QueryPerformanceFrequency(out _counterFrequency);

			_initialized = true;
		}

		public static int SetupEvent(
			string			longEventName,
			string			shortEventName,
			CogRTEventTypeConstants	eventType)
		{
			lock (_loggerLock)
			{
				// A duplicate short name returns -1 and keeps the first registration. Otherwise
				// the byte id is returned widened to int.
				if (_nameToEventHashtable.ContainsKey(shortEventName))
				{
					return -1;
				}

				CogRTEvent e = new CogRTEvent(longEventName, shortEventName, eventType);
				_events.Add(e);
				_nameToEventHashtable.Add(shortEventName, e);
				return e.InternalType;
			}
		}
		
		// Note - no locking is done in this private method.  That should be done in the calling function.
		private static void LogEventInternal (
			string					shortEventName,
			CogRTEventTypeConstants	eventType,
			int						valueInput,
			long					counter)
		{
			// A record is written only if a maximum-size record fits (8 time bytes, 1 id byte, 4
			// value bytes). Once the buffer is full, later events are dropped without notice.
			if (_logPtr + _maxEventSize >= _logSize)
			{
				return;
			}

			byte type;
			CogRTEvent e;
			try
			{
				// The Hashtable indexer gives null for an unknown name, so reading InternalType
				// throws, and the catch below reports the name.
				e = (CogRTEvent)_nameToEventHashtable[shortEventName];
				type = e.InternalType;
			}
			catch (Exception)
			{
				// Print and return
				Console.WriteLine("Event not setup: " + shortEventName);
				return;
			}

			// Time of the event - long
			UInt64 timeMask = 0xFF00000000000000;
			UInt64 time = (UInt64)counter;

			// Stores the counter big-endian. The mask starts at the top byte and shifts down each
			// pass, so a counter of 0x0102 is written as 00 00 00 00 00 00 01 02.
			for (int i = sizeof(Int64); i > 0; i--)
			{
				byte t = (byte)((time & timeMask) >> ((i - 1) * 8));
				timeMask >>= 8;
				_log[_logPtr++] = t;
			}

			// Event type - byte
			_log[_logPtr++] = type;

			// Value - integer
			if (eventType == CogRTEventTypeConstants.Value)
			{
				UInt32 valueMask = 0xFF000000;
				UInt32 valueInt = (UInt32)valueInput;
				for (int i = sizeof(Int32); i > 0; i--)
				{
					byte t = (byte)((valueInt & valueMask) >> ((i - 1) * 8));
					valueMask >>= 8;
					_log[_logPtr++] = t;
				}
			}
		}

		public static void LogEvent(string shortEventName)
		{
			if (!_initialized)
			{
				// Logging not enabled - just return
				return;
			}

			long counter = 0;
			// The counter is read before taking the lock, so the timestamp marks the call rather
			// than the moment the lock is obtained.
			QueryPerformanceCounter(out counter);

			lock (_loggerLock)
			{
				LogEventInternal(shortEventName, CogRTEventTypeConstants.Simple, 0, counter);
			}
		}

		public static void LogEvent(string shortEventName, int valueInput)
		{
			if (!_initialized)
			{
				// Logging not enabled - just return
				return;
			}

			long counter = 0;
			QueryPerformanceCounter(out counter);

			lock (_loggerLock)
			{
				LogEventInternal(shortEventName, CogRTEventTypeConstants.Value, valueInput, counter);
			}
		}

		private static CogRTEvent LookupType(byte type)
		{
			// Linear search for the type in the events
			IDictionaryEnumerator e = _nameToEventHashtable.GetEnumerator();
			while (e.MoveNext())
			{
				CogRTEvent te = (CogRTEvent)e.Value;
				if (type == te.InternalType)
				{
					return te;
				}
			}
			return null;
		}

		public static void Dump()
		{
			if (!_initialized)
			{
				// Logging not enabled - just return
				return;
			}

			// Get a time stamp for the filenames
			DateTime now = System.DateTime.Now;
			// Builds the year, then two-digit month and day, a dot, and two-digit hour, minute and
			// second, so the file names sort in time order.
			string timestamp = now.Year.ToString() + String.Format("{0:d2}", now.Month) + String.Format("{0:d2}", now.Day) + "." + String.Format("{0:d2}", now.Hour) + String.Format("{0:d2}", now.Minute) + String.Format("{0:d2}", now.Second);

			string filenameBase = _logBasename + "_" + timestamp;

			// Write the legend file
			using (StreamWriter s = new StreamWriter(filenameBase + "_legend.txt"))
			{

			s.WriteLine("Performance counter frequency: " + _counterFrequency);
			s.WriteLine();
			s.WriteLine("Short name : Type : Long name");
			s.WriteLine("----------------------------------------------");

			IDictionaryEnumerator enumerator = _nameToEventHashtable.GetEnumerator();
			while (enumerator.MoveNext())
			{
				CogRTEvent cTEvent = (CogRTEvent)enumerator.Value;
				s.WriteLine(cTEvent.ShortEventName + " : " +
							cTEvent.EventType + " : " +
							cTEvent.LongEventName);
			}
			s.Close();
			}

			using (StreamWriter ws = new StreamWriter(filenameBase + "_log.txt"))
			{
			// Replays the records in the order they were written. The 8 time bytes are rebuilt as
			// a hex string and parsed, then the id byte is read, then 4 more bytes only for Value
			// events. The loop stops when i reaches _logPtr exactly.
			for (int i = 0; i != _logPtr; )
			{
				string prefix = "0x";
				for (int j = 0; j < sizeof(UInt64); j++)
				{
					prefix += String.Format("{0:X2}", _log[i++]);
				}
				UInt64 time = Convert.ToUInt64(prefix, 16);

				// Times are raw counter ticks. Dividing a tick count by the frequency written in
				// the legend gives seconds.
				ws.Write((time) + " ");

				byte etype = _log[i++];
				// Scans the registered events for each record's id byte, so the id must match an
				// event that is still registered.
				CogRTEvent e = LookupType(etype);
				string ename = e.ShortEventName;
				if (ename != null)
				{
					ws.Write(ename + " ");
				}
				if (e.EventType == CogRTEventTypeConstants.Value)
				{
					prefix = "0x";
					for (int j = 0; j < sizeof(Int32); j++)
					{
						prefix += String.Format("{0:X2}", _log[i++]);
					}
					UInt32 value = Convert.ToUInt32(prefix, 16);
					ws.Write(value);
				}
				
				ws.WriteLine();
			}
			ws.Close();
			}
		}
		#endregion
		private static object				_loggerLock = new object();
		private static bool					_initialized = false;
		private static byte[]				_log = null;
		private static int					_logPtr = 0;
		private static int					_logSize = 0;
		/// <summary>
		/// Default file prefix, replaced by COGQBL_BASENAME when that variable is set. Dump appends
		/// an underscore, a timestamp and a suffix to it.
		/// </summary>
		private static string				_logBasename = "c:\\COGQBL";
		private static int					_maxEventSize = 13;
		private static ArrayList			_events = new ArrayList();
		private static Hashtable				_nameToEventHashtable = new Hashtable();
		[DllImport("kernel32.dll")]
		private static extern short QueryPerformanceCounter(out long x);
		[DllImport("kernel32.dll")]
		private static extern short QueryPerformanceFrequency(out long x);
		private static long					_counterFrequency = 0;
	}
}
