/*
 * Provides process-wide tracing: each message passes a TraceSwitch level check, is indented by the
 * shared Debug indent level, and goes to native debug output and, when a log file is set, to that
 * file. A second, verbose-only path stores raw timestamped format strings in a 512-slot ring
 * buffer, and WriteTimestamps later formats them oldest first with ages, durations and nesting,
 * writes them through WriteLine and empties the buffer. Critical exceptions are traced as errors,
 * can break into an attached debugger and are copied to a file in a folder named by the registry.
 * Nested classes declare named trace channels grouped by area.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using Cognex.Telvaren.NativeMethods;
using PerformanceCounter = Cognex.Telvaren.NativeMethods.PerformanceCounter;

using Microsoft.Win32;

namespace Cognex.Telvaren.Diagnostics {
    /// <summary>
    /// Static logging class
    /// </summary>
    [ComVisible(false), CoverageExclude, CLSCompliant(false)]
    public static class TelvarenTrace {
        /// <summary>
        /// Runs once before any member is used, so Switch and the history array exist before the
        /// first trace or timestamp call.
        /// </summary>
        static TelvarenTrace() {
            Switch = new TraceSwitch("Telvaren", "Trace");
            // This must be turned off by default, or it might be too slow.
            Switch.Level = TraceLevel.Off;
            // Pre-fills the ring buffer so the TraceWithTimestamp overloads only overwrite fields
            // and never allocate records.
            CreateHistory();
        }

        /// <summary>
        /// Also used by WriteTimestamps to discard history: a brand-new array of empty records
        /// replaces the old one, and a null Message marks a slot that was never written.
        /// </summary>
        private static void CreateHistory() {
            __actions = new ActionRecord[HistoryCapacity];
            for (int i = 0; i < HistoryCapacity; ++i)
                __actions[i] = new ActionRecord();
        }

        /// <summary>
        /// Path.GetDirectoryName returns an empty string for a bare file name, which
        /// Directory.Exists reports as missing, so such a log file is never written to.
        /// </summary>
        private static string LogFileDirectory {
            get { return Path.GetDirectoryName(__logFile); }
        }

        public static string LogFilePath {
            get { return __logFile; }
        }

        /// <summary>
        /// Configures the logging system to trace events to a target file.
        /// </summary>
        public static void LogToFile(string logFile) {
            // Null or empty turns file logging off and clears the path; any other value is stored
            // as given, without checking that it exists.
            if (String.IsNullOrEmpty(logFile)) {
                __logToFile = false;
                __logFile = null;
            } else {
                __logToFile = true;
                __logFile = logFile;
            }
        }

        /// <summary>
        /// The file is opened and closed for each message, one writer at a time. Any failure drops
        /// the file copy of the message, and the debugger output is unaffected.
        /// </summary>
        private static void LogToFileIfEnabled(string message) {
            // The flag is read without the lock, so a LogToFile call on another thread takes
            // effect from the next message onward.
            if (__logToFile) {
                try {
                    // If the file's folder doesn't exist, don't create it, just skip writing.
                    if (Directory.Exists(LogFileDirectory)) {
                        // The lock makes appends from different threads follow one another within
                        // this process, so whole messages do not interleave in the file.
                        lock (__logFileLock)
                        using (StreamWriter sw = File.AppendText(LogFilePath)) {
                            // Writes the text exactly as given; WriteLine has already added its
                            // indent and line ending.
                            sw.Write(message);
                        }
                    }
                } catch {
                    // do nothing
                }
            }
        }

        /// <summary>
        /// Sets the name of the current thread to the current thread
        /// name prepended with "Traced ".  When the returned
        /// disposable is disposed, the thread name is restored.
        /// </summary>
        public static IDisposable TraceThread() {
            return new TelvarenTraceSystem.TracedThreadDisposer();
        }

        /// <summary>
        /// Sends output to debug windows
        /// </summary>
        /// <param name="message">message to send out</param>
        public static void Write(string message) {
            // Unlike WriteLine, the text gets no indent and no line ending, and any exception from
            // the native call or the file write is swallowed.
            try {
                Diagnostic.OutputDebugString(message);

                LogToFileIfEnabled(message);
            } catch {
                // Do nothing, just drop the message.
            }
        }

        /// <summary>
        /// Sends output to debug windows with new line.
        /// </summary>
        /// <param name="message">message to send out</param>
        public static void WriteLine(string message) {
            // Builds the full line first so the debugger output and the file receive identical
            // text.
            try {
                string line;
                // Each indent level adds four spaces; for example IndentLevel 2 turns "Start" into
                // eight spaces, "Start" and "\r\n".
                if (IndentLevel > 0)
                    line = new String(' ', IndentLevel * 4) + message + "\r\n";
                else
                    line = message + "\r\n";

                Diagnostic.OutputDebugString(line);

                LogToFileIfEnabled(line);
            } catch {
                // Do nothing, just drop the message.
            }
        }

        /// <summary>
        /// Sends output to debug windows only if the condition is true
        /// </summary>
        /// <param name="condition">condition for going out</param>
        /// <param name="message">message to send out</param>
        public static void WriteLineIf(bool condition, string message) {
            // The message argument is evaluated by the caller even when the condition is false, so
            // costly strings should be built only under the condition.
            if (condition) {
                WriteLine(message);
            }
        }

        /// <summary>
        /// Adds error message.
        /// </summary>
        /// <param name="message">Message.</param>
        public static void TraceError(string message) {
            // When errors are not being traced, the message itself is dropped, but subscribers to
            // UnloggedErrorHandler are told an error happened; the sender is null.
            if (!Switch.TraceError) {
                // Copying the delegate first keeps a handler removed on another thread between the
                // null check and the call from causing a null invocation.
                EventHandler handler = UnloggedErrorHandler;
                if (handler != null) {
                    handler(null, EventArgs.Empty);
                }
            }
            // Exactly one of the two branches runs for a given switch level: either the event is
            // raised or the message is written.
            if (Switch.TraceError) {
                WriteLine(message);
            }
        }

        /// <summary>
        /// Adds warning message.
        /// </summary>
        /// <param name="message">Message.</param>
        public static void TraceWarning(string message) {
            // Warnings pass at TraceLevel.Warning and above, since TraceSwitch enables each
            // lower-numbered level too.
            if (Switch.TraceWarning) {
                WriteLine(message);
            }
        }

        /// <summary>Adds a warning message made from a format and its arguments.</summary>
        public static void TraceWarning(string format, params object[] args) { TraceWarning(string.Format(format, args)); }

        /// <summary>
        /// Adds information message.
        /// </summary>
        /// <param name="message">Message.</param>
        public static void TraceInformation(string message) {
            // Passes only at Info or Verbose.
            if (Switch.TraceInfo) {
                WriteLine(message);
            }
        }

        /// <summary>
        /// Adds verbose message.
        /// </summary>
        /// <param name="message">Message.</param>
        public static void TraceVerbose(string message) {
            // Passes only when Switch.Level is Verbose, the same check that gates the timestamp
            // recorder.
            if (Switch.TraceVerbose) {
                WriteLine(message);
            }
        }

        // The history of actions, a set of pre-allocated ActionRecords
        private static ActionRecord[] __actions;

        // The index of the last ActionRecord to be used, increments with wraparound.
        private static int __historyIndex = 0;
        /// <summary>
        /// Must stay a power of two, because the recorders wrap with a bit mask: with 512 the mask
        /// is 511, so index 511 plus one becomes 512 &amp; 511 = 0.
        /// </summary>
        private const int HistoryCapacity = 512;

        /// <summary>
        /// Records only a raw counter value and references to the format string and argument array;
        /// formatting is deferred to WriteTimestamps, which keeps recording cheap.
        /// </summary>
        public static void TraceWithTimestamp(string message, params object[] args) {
            if (Switch.TraceVerbose) {
                // entire method needs to be synchronized
                lock (typeof(TelvarenTrace)) {
                    // Advances before writing, so the first record after a reset lands in slot 1
                    // and slot 0 is filled last of each round; the oldest record is always the one
                    // after the newest.
                    __historyIndex = (__historyIndex + 1) & (HistoryCapacity - 1);
                    ActionRecord record = __actions[__historyIndex];
                    // Stores the raw performance-counter count; WriteTimestamps converts counts to
                    // milliseconds using the counter frequency.
                    PerformanceCounter.QueryPerformanceCounter(out record.TimeStamp);
                    record.Message = message;
                    // The array is kept by reference, so the caller's later changes to its
                    // elements show up when the history is printed.
                    record.Args = args;
                    // Keeps the Thread object rather than its name, so the name printed is
                    // whatever the thread is called at dump time.
                    record.Thread = Thread.CurrentThread;
                }
            }
        }

        /// <summary>
        /// Single-argument form that avoids a params array; if arg1 is itself an object[],
        /// WriteTimestamps treats it as the entire argument list.
        /// </summary>
        public static void TraceWithTimestamp(string message, object arg1) {
            if (Switch.TraceVerbose) {
                // entire method needs to be synchronized
                lock (typeof(TelvarenTrace)) {
                    __historyIndex = (__historyIndex + 1) & (HistoryCapacity - 1);
                    ActionRecord record = __actions[__historyIndex];
                    PerformanceCounter.QueryPerformanceCounter(out record.TimeStamp);
                    record.Message = message;
                    record.Args = arg1;
                    record.Thread = Thread.CurrentThread;
                }
            }
        }

        /// <summary>
        /// Args is cleared so a message left in a reused slot is never formatted with a previous
        /// caller's arguments.
        /// </summary>
        public static void TraceWithTimestamp(string message) {
            if (Switch.TraceVerbose) {
                // entire method needs to be synchronized
                lock (typeof(TelvarenTrace)) {
                    __historyIndex = (__historyIndex + 1) & (HistoryCapacity - 1);
                    ActionRecord record = __actions[__historyIndex];
                    PerformanceCounter.QueryPerformanceCounter(out record.TimeStamp);
                    record.Message = message;
                    record.Args = null;
                    record.Thread = Thread.CurrentThread;
                }
            }
        }

        /// <summary>
        /// Prints and then clears the recorded history; it does not check the switch, so it prints
        /// whatever was recorded while Verbose was on.
        /// </summary>
        public static void WriteTimestamps() {
            // entire method needs to be synchronized
            lock (typeof(TelvarenTrace)) {
                // there may be "holes" in the ring buffer, so list and sort them first.
                List<ActionRecord> actions = new List<ActionRecord>(HistoryCapacity);

                // the list oldest to newest
                for (int i = 0; i < HistoryCapacity; ++i) {
                    // Starting one past the newest slot walks from oldest to newest; for example
                    // after three records since a reset the index is 3, the walk visits 4 to 511
                    // and 0 (all empty) and then 1, 2, 3.
                    int historyIndex = (__historyIndex + 1 + i) % HistoryCapacity;

                    ActionRecord action = __actions[historyIndex];

                    // Skips slots never written since the last reset, so the list holds only real
                    // records in time order.
                    if (action.Message != null) {
                        actions.Add(action);
                    }
                }

                // With nothing recorded, no timing lines and no trailing blank line are written.
                if (actions.Count == 0) {
                    return;
                }

                long countsPerSecond;
                PerformanceCounter.QueryPerformanceFrequency(out countsPerSecond);
                // Converts counts to milliseconds; at 1,000,000 counts per second each count is
                // 0.001 ms.
                double millisecondsPerCount = 1000.0 / countsPerSecond;

                // The newest record is the reference point, so it prints as age 0000.0 and older
                // records print how long before it they happened.
                long now = actions[actions.Count - 1].TimeStamp;
                int indentLevel = 0;
                for (int i = 0; i < actions.Count; ++i) {
                    ActionRecord action = actions[i];
                    string message = action.Message;
                    double millisecondsOld = (now - action.TimeStamp) * millisecondsPerCount;

                    // Eight spaces keep the column aligned when no duration can be computed, which
                    // is always the case for the last record.
                    string durationText = "        ";
                    if (i + 1 < actions.Count) {
                        // A message beginning with ">" opens a span; for ">Acquire image 3" the
                        // close tag is "<Acquire", and the duration runs to the first later record
                        // starting with it.
                        if (message.StartsWith(">")) {
                            string closeTag = "<" + message.Substring(1).Split(' ')[0];
                            // look for the close tag
                            for (int j = i + 1; j < actions.Count; ++j) {
                                ActionRecord checkAction = actions[j];
                                // Matches against the raw, unformatted message of later records;
                                // if no closing record exists, the blank duration text remains.
                                if (checkAction.Message.StartsWith(closeTag)) {
                                    // we found the close tag, come up with duration
                                    double millisecondsDuration = (checkAction.TimeStamp - action.TimeStamp) * millisecondsPerCount;
                                    // The trailing ">" marks a span duration; for example 2500
                                    // counts at 0.001 ms each gives " " plus "   2.5" plus ">".
                                    durationText = " " + millisecondsDuration.ToString("f1").PadLeft(6) + ">";
                                    break;
                                }
                            }
                        } else {
                            // An ordinary record's duration is the gap until the very next record,
                            // marked with a trailing space instead of ">".
                            double millisecondsDuration = (actions[i + 1].TimeStamp - action.TimeStamp) * millisecondsPerCount;
                            durationText = " " + millisecondsDuration.ToString("f1").PadLeft(6) + " ";
                        }
                    }

                    if (action.Args != null) {
                        // Args holds either a params array or one single argument, so a non-array
                        // value is wrapped to give String.Format a uniform argument list.
                        object[] formatArguments = action.Args as object[];
                        if (formatArguments == null) {
                            formatArguments = new object[] { action.Args };
                        }
                        for (int j = 0; j < formatArguments.Length; ++j) {
                            // Null entries are replaced by the text "null" in the stored array
                            // itself, so they print visibly instead of as empty text.
                            if (formatArguments[j] == null)
                                formatArguments[j] = "null";
                        }
                        // A malformed format string throws here, and WriteTimestamps does not
                        // catch it, so the exception reaches the caller.
                        message = String.Format(message, formatArguments);
                    }

                    // Pads to 15 characters and cuts longer names to 15 so the message column
                    // stays aligned; an unnamed thread prints as blanks.
                    string threadName = (action.Thread.Name ?? String.Empty).PadRight(15);
                    if (threadName.Length > 15)
                        threadName = threadName.Substring(0, 15);

                    // A closing "<" record is outdented before it is printed so it lines up with
                    // its opening record, never going below zero.
                    if (message.StartsWith("<")) {
                        indentLevel = Math.Max(0, indentLevel-1);
                    }
                    // Each nesting level adds one space here, on top of the four spaces per
                    // IndentLevel that WriteLine adds; the columns are age, duration, thread name
                    // and message.
                    WriteLine(String.Format("{0:0000.0} {1} {2} {3}", millisecondsOld, durationText, threadName, new String(' ', indentLevel) + message));

                    // Records printed after an opening ">" are indented one more space, capped at
                    // 20 levels.
                    if (message.StartsWith(">")) {
                        indentLevel = Math.Min(20, indentLevel+1);
                    }
                }

                // clear out the history to prevent overlaps
                __historyIndex = 0;
                // Drops every record so the next dump shows only activity recorded after this one;
                // the index reset makes the next record land in slot 1.
                CreateHistory();

                // The blank line separates consecutive dumps in the output.
                WriteLine(String.Empty);
            }
        }

        /// <summary>
        /// Mutable slot reused in place by the ring buffer; it is only read or written while the
        /// class-wide lock is held.
        /// </summary>
        private class ActionRecord {
            /// <summary>
            /// Raw performance-counter count, meaningful only relative to other records and the
            /// counter frequency.
            /// </summary>
            public long TimeStamp;
            /// <summary>
            /// Composite format string; null means the slot has not been used since the last reset.
            /// </summary>
            public string Message;
            /// <summary>
            /// Either an object[] of format arguments, a single argument, or null when the message
            /// needs no formatting.
            /// </summary>
            public object Args;
            public Thread Thread;
        }

        /// <summary>
        /// Specifies or retrieves the current indent level.
        /// </summary>
        public static int IndentLevel {
            // Stored in System.Diagnostics.Debug, so any other code changing Debug.IndentLevel
            // also changes the indent of these messages.
            get {
                return Debug.IndentLevel;
            }
            set {
                // Negative values are clamped to zero, so an extra unindent cannot push the level
                // below zero.
                Debug.IndentLevel = Math.Max(0, value);
            }
        }

        /// <summary>
        /// Show critical exception, which is better to be distinguish and bold, more eye-catching.
        /// If the debugger is attached, the program stops.
        /// </summary>
        /// <param name="source">Module name + method name</param>
        /// <param name="ex">Exception to log</param>
        public static void LogCriticalException(string source, Exception ex) {
            // catch all exceptions that might be thrown
            try {
                // A null source becomes empty text, so the message then starts with ": ".
                if (source == null)
                    source = "";

                // Set before anything else can fail, so other code can read the details even if
                // tracing or the file write fails; a null ex throws here and the outer catch drops
                // everything.
                LastCriticalExceptionDetails = source + ": " + ex.ToString();

                // Goes through the error switch check, so with errors off this raises
                // UnloggedErrorHandler instead of writing.
                TelvarenTrace.TraceError(LastCriticalExceptionDetails);

                // Break if debugger is attached
                if (Debugger.IsAttached) {
                    // Pauses in the debugger before the file is written.
                    Debugger.Break();
                }

                string storagePath;

                // The registry is read only once; later calls reuse the cached folder path.
                if (ceStoragePath == null) {
                    // "Hard Disk" is the default returned when the value is absent; the leading
                    // backslash makes the result a path from the file system root.
                    storagePath = "\\" + (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\System\StorageManager\Profiles\USBHDProfile", "Folder", "Hard Disk");
                    ceStoragePath = storagePath;
                } else {
                    storagePath = ceStoragePath;
                }

                // Create error log - STORAGE CARD
                if (!Directory.Exists(storagePath)) {
                    // If the folder is missing, nothing is written and no folder is created.
                    return;
                }
                // Create new file
                using (StreamWriter sw = File.CreateText(Path.Combine(storagePath, c_CEErrorFilename))) {
                    // Write file
                    sw.WriteLine(LastCriticalExceptionDetails);
                }
            } catch {
                // do nothing
            }
        }

        /// <summary>
        /// File.CreateText replaces any existing file, so this file only ever holds the most recent
        /// critical exception.
        /// </summary>
        private const string c_CEErrorFilename = "TELVAREN Error.Log";

        /// <summary>
        /// Public and writable; it is overwritten by each LogCriticalException call.
        /// </summary>
        public static string LastCriticalExceptionDetails;

        private static string ceStoragePath = null;

        /// <summary>
        /// Logs data to files
        /// </summary>
        /// <param name="directory">A target directory</param>
        /// <param name="filename">A target filename</param>
        /// <param name="data">A string which need to add the file</param>
        [Conditional("DEBUG")]
        public static void LogData(string directory, string filename, string data) {
            // Set the first tick count
            if (_startTickCount == 0) {
                // The first call makes both the start and the last tick equal, so its line shows 0
                // and 0.
                _startTickCount = Environment.TickCount;
                _lastTickCount = _startTickCount;
            }

            // Environment.TickCount is in milliseconds; for example a first call at 1000 and a
            // second at 1250 gives "250" and "250" on the second line.
            long currentTickCount = Environment.TickCount;

            // ticks since last call, ticks since start, data
            data = (currentTickCount-_lastTickCount).ToString() + "\t" + (currentTickCount-_startTickCount).ToString() + "\t" + data + "\r\n";

            // Updated before the file check, so calls that skip writing still reset the gap
            // measured by the next call.
            _lastTickCount = currentTickCount;

            // A missing directory means the line is dropped silently; there is no lock or
            // exception handling, so I/O errors reach the caller.
            if (Directory.Exists(directory)) {
                string fileName = Path.Combine(directory, filename);
                // FileMode.Append creates the file when it is missing and positions the stream at
                // its end.
                using (FileStream stream = new FileStream(fileName, FileMode.Append)) {
                    // Convert the string into byte
                    byte[] bytes = Encoding.ASCII.GetBytes(data.ToCharArray());
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>
        /// Set only by LogToFile together with __logFile, so a true flag always has a non-empty
        /// path.
        /// </summary>
        private static bool __logToFile = false;

        private static string __logFile;

        /// <summary>
        /// Private object guarding file appends, so no outside code can take this lock.
        /// </summary>
        private static readonly object __logFileLock = new object();

        /// <summary>
        /// The reference is fixed after the static constructor, but its Level stays writable and is
        /// read on every trace call.
        /// </summary>
        public static readonly TraceSwitch Switch;

        // We store both for easy debugging, but there's no guarantee that the tick counts have the same "origin"
        private static long _startTickCount = 0;
        /// <summary>
        /// Holds the previous LogData call's tick count; it is not touched elsewhere.
        /// </summary>
        private static long _lastTickCount = 0;

        #region Channels

        /// <summary>
        /// Raised when trace hits an error but "Trace Error" is turned off.
        /// </summary>
        public static event EventHandler UnloggedErrorHandler;

        /// <summary>
        /// Channel paths follow the nesting of these classes, for example Acq.Trigger is
        /// "acq/trigger"; each channel takes a path, a description, a TraceLevel and a visibility.
        /// </summary>
        public static class Acq {
            public static readonly TelvarenTraceChannel Cycle = new TelvarenTraceChannel(
                "acq/cycle",
                "Image acquisition cycle",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);

            public static readonly TelvarenTraceChannel CycleDetails = new TelvarenTraceChannel(
                "acq/cycleDetails",
                "Image acquisition, internal details",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel Focus = new TelvarenTraceChannel(
                "acq/focus",
                "Focus-related operations",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);

            public static readonly TelvarenTraceChannel Trigger = new TelvarenTraceChannel(
                "acq/trigger",
                "Image acquisition triggering",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);

            public static readonly TelvarenTraceChannel TriggerRemote = new TelvarenTraceChannel(
                "acq/triggerRemote",
                "Image acquisition triggering via a network or other remote source",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);
        }

        /// <summary>
        /// Nested classes add path segments, so Comm.Http.Server is "comm/http/server".
        /// </summary>
        public static class Comm {
            /// <summary>
            /// Three channels share the "comm/discreteIO/" prefix.
            /// </summary>
            public static class DiscreteIO {
                public static readonly TelvarenTraceChannel General = new TelvarenTraceChannel(
                    "comm/discreteIO/general",
                    "General inputs and outputs",
                    TraceLevel.Info,
                    TelvarenTraceVisibility.Public);

                public static readonly TelvarenTraceChannel HighSpeed = new TelvarenTraceChannel(
                    "comm/discreteIO/highSpeed",
                    "High-speed inputs and outputs",
                    TraceLevel.Info,
                    TelvarenTraceVisibility.Public);

                public static readonly TelvarenTraceChannel Remote = new TelvarenTraceChannel(
                    "comm/discreteIO/remote",
                    "Remote inputs and outputs",
                    TraceLevel.Info,
                    TelvarenTraceVisibility.Public);
            }

            public static readonly TelvarenTraceChannel CogNamer = new TelvarenTraceChannel(
                "comm/cogNamer",
                "CogNamer protocol",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);

            public static class Http {
                public static readonly TelvarenTraceChannel Client = new TelvarenTraceChannel(
                    "comm/http/client",
                    "HTTP client communication",
                    TraceLevel.Info,
                    TelvarenTraceVisibility.Public);

                public static readonly TelvarenTraceChannel ClientDetails = new TelvarenTraceChannel(
                    "comm/http/clientDetails",
                    "HTTP client communication, internal details",
                    TraceLevel.Verbose,
                    TelvarenTraceVisibility.Public);

                public static readonly TelvarenTraceChannel Server = new TelvarenTraceChannel(
                    "comm/http/server",
                    "HTTP server communication",
                    TraceLevel.Info,
                    TelvarenTraceVisibility.Public);

                public static readonly TelvarenTraceChannel ServerDetails = new TelvarenTraceChannel(
                    "comm/http/serverDetails",
                    "HTTP server communication, internal details",
                    TraceLevel.Verbose,
                    TelvarenTraceVisibility.Public);
            }

            /// <summary>
            /// Sent and Received use the short path segments "tx" and "rx" rather than their member
            /// names.
            /// </summary>
            public static class Isp {
                public static readonly TelvarenTraceChannel Sent = new TelvarenTraceChannel(
                    "comm/isp/tx",
                    "Sent ISP messages",
                    TraceLevel.Verbose,
                    TelvarenTraceVisibility.Internal);

                public static readonly TelvarenTraceChannel Received = new TelvarenTraceChannel(
                    "comm/isp/rx",
                    "Received ISP messages",
                    TraceLevel.Verbose,
                    TelvarenTraceVisibility.Internal);

                public static readonly TelvarenTraceChannel Events = new TelvarenTraceChannel(
                    "comm/isp/events",
                    "InSight event manager events",
                    TraceLevel.Verbose,
                    TelvarenTraceVisibility.Internal);

                public static readonly TelvarenTraceChannel Socket = new TelvarenTraceChannel(
                    "comm/isp/socket",
                    "IspSocket",
                    TraceLevel.Verbose,
                    TelvarenTraceVisibility.Internal);

                public static readonly TelvarenTraceChannel Error = new TelvarenTraceChannel(
                    "comm/isp/error",
                    "ISP errors",
                    TraceLevel.Error,
                    TelvarenTraceVisibility.Internal);

                public static readonly TelvarenTraceChannel Info = new TelvarenTraceChannel(
                    "comm/isp/info",
                    "ISP info",
                    TraceLevel.Info,
                    TelvarenTraceVisibility.Internal);
            }

            public static class Opc {
                public static readonly TelvarenTraceChannel Server = new TelvarenTraceChannel(
                    "comm/opc/server",
                    "OPC server communication",
                    TraceLevel.Info,
                    TelvarenTraceVisibility.Public);
            }
        }

        public static class GUI {
            public static readonly TelvarenTraceChannel Action = new TelvarenTraceChannel(
                "gui/action",
                "User interface actions initiated by a user",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);

            public static readonly TelvarenTraceChannel Connection = new TelvarenTraceChannel(
                "gui/connection",
                "User interface connections",
                TraceLevel.Info,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel ConnectionDetails = new TelvarenTraceChannel(
                "gui/connectionDetails",
                "User interface connections, internal details",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel Update = new TelvarenTraceChannel(
                "gui/update",
                "User interface updates",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Public);

            /// <summary>
            /// Draw.Primitives has the path "gui/draw", which does not include the member name.
            /// </summary>
            public static class Draw { public static readonly TelvarenTraceChannel Primitives = new TelvarenTraceChannel(
                "gui/draw",
                "User interface rendering",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Public); }
        }

        public static class Job {
            public static readonly TelvarenTraceChannel Archive = new TelvarenTraceChannel(
                "job/archive",
                "Job archival operations",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);

            public static readonly TelvarenTraceChannel ArchiveDetails = new TelvarenTraceChannel(
                "job/archiveDetails",
                "Job archival operations, internal details",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel Cycle = new TelvarenTraceChannel(
                "job/cycle",
                "Main inspection, reading or processing cycle of the system",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);

            /// <summary>
            /// Declared at Info, while the other channels named "Details" here use Verbose.
            /// </summary>
            public static readonly TelvarenTraceChannel CycleDetails = new TelvarenTraceChannel(
                "job/cycleDetails",
                "Main inspection, reading or processing cycle, internal details",
                TraceLevel.Info,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel Results = new TelvarenTraceChannel(
                "job/results",
                "Results of the main processing cycle",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);
        }

        public static class Memory {
            public static readonly TelvarenTraceChannel Heap = new TelvarenTraceChannel(
                "memory/heap",
                "Main heap",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel HeapDetails = new TelvarenTraceChannel(
                "memory/heapDetails",
                "Heap operations, internal details",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel Image = new TelvarenTraceChannel(
                "memory/image",
                "Image memory management",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);

            public static readonly TelvarenTraceChannel GC = new TelvarenTraceChannel(
                "memory/GC",
                ".Net GC",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);
        }

        public static class OS {
            public static readonly TelvarenTraceChannel Critical = new TelvarenTraceChannel(
                "os/critical",
                "Critical failure",
                TraceLevel.Error,
                TelvarenTraceVisibility.Public);

            public static readonly TelvarenTraceChannel File = new TelvarenTraceChannel(
                "os/file",
                "File system operations",
                TraceLevel.Info,
                TelvarenTraceVisibility.Public);

            public static readonly TelvarenTraceChannel Init = new TelvarenTraceChannel(
                "os/init",
                "System initialization",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel Interrupt = new TelvarenTraceChannel(
                "os/interrupt",
                "Interrupts",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel Message = new TelvarenTraceChannel(
                "os/message",
                "General message output",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel TaskLifetime = new TelvarenTraceChannel(
                "os/taskLifetime",
                "Task creation and deletion",
                TraceLevel.Info,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel TaskSwitch = new TelvarenTraceChannel(
                "os/taskSwitch",
                "Task switches",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);
        }

        public static class Test {
            public static readonly TelvarenTraceChannel Output = new TelvarenTraceChannel(
                "test/output",
                "Test output",
                TraceLevel.Verbose,
                TelvarenTraceVisibility.Internal);

            public static readonly TelvarenTraceChannel Run = new TelvarenTraceChannel(
                "test/run",
                "Test execution",
                TraceLevel.Info,
                TelvarenTraceVisibility.Internal);
        }

        #endregion
    }

    /// <summary>
    /// Holds the native binding used by Write and WriteLine for debugger output.
    /// </summary>
    class Diagnostic {
        private const string DllName = "CoreDll.dll";

        /// <summary>
        /// Binds the wide-character entry point so .NET strings pass as UTF-16 without conversion;
        /// the return value is ignored by the callers here.
        /// </summary>
        [DllImport(DllName, EntryPoint = "OutputDebugStringW", CharSet = CharSet.Unicode)]
        public static extern IntPtr OutputDebugString([MarshalAs(UnmanagedType.LPWStr)] string str);
    }
}
