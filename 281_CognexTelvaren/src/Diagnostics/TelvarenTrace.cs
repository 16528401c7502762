using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Cognex.Telvaren.Diagnostics {
    /// <summary>
    /// Provides logging for system builders, integrators, and maintenance personnel to
    /// debug applications. Only use a single thread to enable and disable log to file.
    /// </summary>
    [CoverageExclude]
    public static class TelvarenTrace {

        /// <summary>
        /// Call OutputDebugString
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "OutputDebugStringW", CharSet = CharSet.Unicode)]
        private static extern IntPtr OutputDebugString([MarshalAs(UnmanagedType.LPWStr)] string str);

        /// <summary>
        /// Wrapper for Windows' Query performance counters
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        /// <summary>
        /// Wrapper for Windows' Query performance frequency
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpPerformanceFrequency);

        /// <summary>Provides a simple on/off switch for controlling tracing and debugging output. A switch can be set to one of five levels of tracing: off, error, warning, information, or verbose.</summary>
        public static readonly TraceSwitch Switch;

        /// <summary>
        /// This is a plain static field with no synchronisation, which is why the class comment
        /// limits toggling to one thread.
        /// </summary>
        static bool __logToFile = false;

        private static readonly object __logFileLock = new object();

        /// <summary>
        /// This is one slot in the ring buffer. Slots are reused in place rather than replaced.
        /// </summary>
        private class ActionRecord {
            public long TimeStamp;
            public string Message;
            /// <summary>
            /// Holds either one object or an object array. WriteTimestamps tells the two apart.
            /// </summary>
            public object Args;
            public Thread Thread;
        }

        /// <summary>
        /// Points at the slot written most recently. Writers advance it before storing their entry.
        /// </summary>
        static int __historyIndex = 0;
        static ActionRecord[] __actions;
        private const string DllName = "Kernel32.dll";
        /// <summary>
        /// Must stay a power of two, because the index wraps with "&amp; (HistoryCapacity - 1)".
        /// For example, 511 + 1 wraps to 0.
        /// </summary>
        private const int HistoryCapacity = 512;

        static TelvarenTrace() {
            Switch = new TraceSwitch("Telvaren", "Trace");
            // Tracing starts off, so the leveled and timestamp methods do nothing until Level is
            // raised.
            Switch.Level = TraceLevel.Off;

            CreateHistory();
        }

        /// <summary>
        /// This refills every slot with a fresh record whose Message is null. WriteTimestamps
        /// treats a null Message as an empty slot.
        /// </summary>
        private static void CreateHistory() {
            __actions = new ActionRecord[HistoryCapacity];
            for (int i = 0; i < HistoryCapacity; i++) {
                __actions[i] = new ActionRecord();
            }
        }

        private static string LogFileDirectory {
            get { return System.Environment.CurrentDirectory; }
        }

        /// <summary>
        /// The path to the current log file that traces are written to if
        /// LogToFile is true.
        /// </summary>
        public static string LogFilePath {
            // The path depends on the current directory at each call, so changing that directory
            // moves the log.
            get { return Path.Combine(System.Environment.CurrentDirectory, "VisionView.log"); }
        }

        /// <summary>
        /// Enables or disables log file writing for all traces.
        /// </summary>
        public static bool LogToFile {
            get { return __logToFile; }
            set { __logToFile = value; }
        }

        private static void LogToFileIfEnabled(string message) {
            if (__logToFile) {
                try {
                    // need to do a directory exist call first since File.AppendText() returns a StreamWrite and
                    // will write the file everytime it's called on an invalid path.
                    if (Directory.Exists(LogFileDirectory)) {
                        // The file is reopened and closed for every message. This is slow, but no
                        // handle stays open between calls.
                        lock (__logFileLock)
                        using (StreamWriter output = File.AppendText(LogFilePath)) {
                            output.Write(message);
                        }
                    }
                }
                catch { /*ignore*/ }
            }
        }

        /// <summary>
        /// Writes a message to the trace listeners in the <see cref="System.Diagnostics.Debug.Listeners"/> collection.
        /// </summary>
        /// <param name="message">A message to write.</param>
        public static void Write(string message) {
            try {
                System.Diagnostics.Trace.Write(message);
                LogToFileIfEnabled(message);
            }
            catch { /*ignore*/ }
        }

        /// <summary>
        /// Writes a message followed by a line terminator to the trace listeners in the <see cref="System.Diagnostics.Debug.Listeners"/> collection.
        /// </summary>
        /// <param name="message">A message to write.</param>
        public static void WriteLine(string message) {
            try {
                string outputMessage;
                // The indent is applied only to the file copy. Trace.WriteLine applies Debug's own
                // indent to the listener copy.
                if (IndentLevel > 0) {
                    // For example, IndentLevel 2 adds 8 spaces before the message.
                    outputMessage = new string(' ', IndentLevel * 4) + message + "\r\n";
                }
                else {
                    outputMessage = message + "\r\n";
                }

                System.Diagnostics.Trace.WriteLine(message);
                LogToFileIfEnabled(outputMessage);
            }
            catch { /*ignore*/ }
        }

        /// <summary>
        /// Writes a message followed by a line terminator to the trace listeners in the <see cref="System.Diagnostics.Debug.Listeners"/> collection if a condition is true.
        /// </summary>
        /// <param name="condition">true to cause a message to be written; otherwise, false.</param>
        /// <param name="message">A message to write.</param>
        public static void WriteLineIf(bool condition, string message) {
            if (condition) {
                WriteLine(message);
            }
        }

        /// <summary>
        /// Emits an error message to the appropriate listeners that watch for the output.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public static void TraceError(string message) {
            if (Switch.TraceError) {
                WriteLine(message);
            }
        }

        /// <summary>
        /// Emits a warning message to the appropriate listeners that watch for the output.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public static void TraceWarning(string message) {
            if (Switch.TraceWarning) {
                WriteLine(message);
            }
        }

        /// <summary>
        /// Emits an informational message to the appropriate listeners that watch for the output.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public static void TraceInformation(string message) {
            if (Switch.TraceInfo) {
                WriteLine(message);
            }
        }

        /// <summary>
        /// Emits a verbose message to the appropriate listeners that watch for the output.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public static void TraceVerbose(string message) {
            if (Switch.TraceVerbose) {
                WriteLine(message);
            }
        }

        /// <summary>
        /// Add a message to the timestamp history to log.
        /// </summary>
        /// <param name="message">A message to write.</param>
        /// <param name="args">An array of objects to write.</param>
        public static void TraceWithTimestamp(string message, params object[] args) {
            if (Switch.TraceVerbose) {
                lock (typeof(TelvarenTrace)) {
                    // Wraps the index, so a slot is always chosen and the oldest entry is
                    // overwritten once 512 entries exist.
                    __historyIndex = (__historyIndex + 1) & (HistoryCapacity - 1);
                    ActionRecord record = __actions[__historyIndex];
                    // The timestamp is taken inside the lock so that slot order and time order
                    // agree.
                    QueryPerformanceCounter(out record.TimeStamp);
                    record.Message = message;
                    // The params array is stored by reference, and WriteTimestamps later replaces
                    // its null entries.
                    record.Args = args;
                    record.Thread = Thread.CurrentThread;
                }
            }
        }

        /// <summary>
        /// Add a message to the timestamp history to log.
        /// </summary>
        /// <param name="message">A message to write.</param>
        /// <param name="arg1">An array of objects to write.</param>
        public static void TraceWithTimestamp(string message, object arg1) {
            if (Switch.TraceVerbose) {
                lock (typeof(TelvarenTrace)) {
                    __historyIndex = (__historyIndex + 1) & (HistoryCapacity - 1);
                    ActionRecord record = __actions[__historyIndex];
                    QueryPerformanceCounter(out record.TimeStamp);
                    record.Message = message;
                    // A single argument is stored as-is. If that argument is itself an object[],
                    // it is later expanded into separate format arguments.
                    record.Args = arg1;
                    record.Thread = Thread.CurrentThread;
                }
            }
        }

        /// <summary>
        /// Add a message to the timestamp history to log.
        /// </summary>
        /// <param name="message">A message to write.</param>
        public static void TraceWithTimestamp(string message) {
            if (Switch.TraceVerbose) {
                lock (typeof(TelvarenTrace)) {
                    __historyIndex = (__historyIndex + 1) & (HistoryCapacity - 1);
                    ActionRecord record = __actions[__historyIndex];
                    QueryPerformanceCounter(out record.TimeStamp);
                    record.Message = message;
                    // A null Args means the message is written unformatted, so braces in it are
                    // not treated as format items.
                    record.Args = null;
                    record.Thread = Thread.CurrentThread;
                }
            }
        }

        /// <summary>
        /// Write the contents of the trace history to the appropriate listeners that watch
        /// for the output.
        /// </summary>
        public static void WriteTimestamps() {
            lock (typeof(TelvarenTrace)) {
                var actions = new System.Collections.Generic.List<ActionRecord>(TelvarenTrace.HistoryCapacity);
                for (int i = 0; i < TelvarenTrace.HistoryCapacity; i++) {
                    // Reads from the oldest slot to the newest. For example, with index 5 the loop
                    // starts at 6 and ends at 5.
                    int j = (__historyIndex + 1 + i) % TelvarenTrace.HistoryCapacity;
                    ActionRecord action = __actions[j];
                    if (action.Message != null) {
                        actions.Add(action);
                    }
                }

                if (actions.Count == 0) {
                    return;
                }

                long frequency;
                QueryPerformanceFrequency(out frequency);
                double mult = 1000.0 / frequency;
                // The time shown is each entry's distance back from the newest entry in
                // milliseconds, so the newest shows 0000.0.
                long root = actions[actions.Count - 1].TimeStamp;
                int nesting = 0;
                for (int i = 0; i < actions.Count; ++i) {
                    ActionRecord action = actions[i];
                    string message = action.Message;
                    double relativeTimestamp = (root - action.TimeStamp) * mult;
                    string diff = "        ";
                    if (i + 1 < actions.Count) {
                        // A ">name" entry is timed against the next entry starting with "<name".
                        // If none is found, the diff column stays blank.
                        if (message.StartsWith(">")) {
                            string terminatorMessage = "<" + message.Substring(1).Split(' ')[0];
                            for (int j = i + 1; j < actions.Count; ++j) {
                                ActionRecord action2 = actions[j];
                                // This uses a prefix match, so "<Load" also matches "<LoadAll".
                                if (action2.Message.StartsWith(terminatorMessage)) {
                                    double td = (action2.TimeStamp - action.TimeStamp) * mult;
                                    diff = " " + td.ToString("f1").PadLeft(6) + ">";
                                    break;
                                }
                            }
                        }
                        else {
                            // Any other entry is timed to the next entry. The last entry gets no
                            // diff.
                            double td = (actions[i + 1].TimeStamp - action.TimeStamp) * mult;
                            diff = " " + td.ToString("f1").PadLeft(6) + " ";
                        }
                    }

                    if (action.Args != null) {
                        object[] args = action.Args as object[];
                        if (args == null) {
                            args = new object[] { action.Args };
                        }
                        for (int a = 0; a < args.Length; a++) {
                            if (args[a] == null) {
                                // This changes the stored args array in place, which is the
                                // caller's own array.
                                args[a] = "null";
                            }
                        }
                        // A message with braces but no args has already skipped formatting,
                        // whereas formatting here throws FormatException on a mismatch.
                        message = string.Format(message, args);
                    }

                    // The thread name is padded or cut to exactly 15 characters so the columns
                    // line up.
                    string threadName = (action.Thread.Name ?? string.Empty).PadRight(15);
                    if (threadName.Length > 15) {
                        threadName = threadName.Substring(0, 15);
                    }

                    if (message.StartsWith("<")) {
                        // A "<" entry closes a level before it is printed, so it lines up with its
                        // matching ">" entry.
                        nesting = System.Math.Max(0, nesting - 1);
                    }

                    WriteLine(string.Format("{0:0000.0} {1} {2} {3}", relativeTimestamp, diff, threadName, new string(' ', nesting) + message));

                    if (message.StartsWith(">")) {
                        // Nesting is capped at 20 spaces.
                        nesting = System.Math.Min(20, nesting + 1);
                    }
                }

                // Printing clears the history, so each entry is written at most once.
                __historyIndex = 0;
                CreateHistory();
                WriteLine("");
            }
        }

        /// <summary>
        /// Gets or sets the indent level.
        /// </summary>
        /// <value>A Debug.IndentLevel.</value>
        public static int IndentLevel {
            get { return System.Diagnostics.Debug.IndentLevel; }
            // Negative values are clamped to 0.
            set { System.Diagnostics.Debug.IndentLevel = System.Math.Max(0, value); }
        }
    }
}
