/*
 * Records one CSV row of timing, garbage-collection and memory figures each time a task finishes a
 * sequence run. The constructor opens two process memory counters and reads script references that
 * decide whether two extra columns are logged. Start validates the output folder, opens the log,
 * collects the task's blocks, subscribes to SequenceComplete, writes the header row and snapshots
 * GC counts and the reusable row buffer. Each OnSequenceComplete fills that shared buffer by
 * position, writes it, then stores the GC counts and start time it will subtract from next time.
 * Stop unsubscribes and finalizes the log.
 */
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using static Cognex.Designer.Sequences.Internal.GCManager;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.VisionPro.Implementation.Internal.Profiler
{
    /// <summary>
    /// Methods and properties related to performance profiling of a debugger.
    /// </summary>
    internal sealed class TaskPerformanceProfiler : IPerformanceProfiler, IDisposable
    {
        /// <summary>
        /// Gets an enumerable of headers / columns that the profiler is going to log.
        /// </summary>
        internal static IEnumerable<string> GetHeaders()
        {
            yield return "GC0";
            yield return "GC1";
            yield return "GC2";

            var mode = new StringBuilder();
            // A nonzero GCInterval yields 'A' plus either 'D' or an optional 'B' and the interval
            // itself, so GCInterval 500 with Background set and dynamic collection off gives "Live
            // AB500", while GCInterval 0 gives "Live M".
            if (GCInterval != 0)
            {
                mode.Append('A');
                if (EnableDynamicGarbageCollection)
                {
                    mode.Append('D');
                }
                else
                {
                    if (Background)
                    {
                        mode.Append('B');
                    }

                    mode.Append(GCInterval);
                }
            }
            else
            {
                mode.Append('M');
            }

            yield return string.Format("Live {0}", mode);
        }

        /// <summary>Logger.</summary>
        private static readonly ILogger Logger = LogManager.GetLogger<TaskPerformanceProfiler>();

        /// <summary>Current process.</summary>
        private readonly Process _process;

        /// <summary>Is there any scripting blocks?</summary>
        private readonly bool _containScript;

        /// <summary>Does this profiler log custom memory usage?</summary>
        private readonly bool _logCustomMemoryUsage;

        /// <summary>Task.</summary>
        private readonly Task _task;

        /// <summary>Enabled blocks.</summary>
        private IBlock[] _blocksEnabled;

        /// <summary>Headers.</summary>
        private string[] _headers;

        /// <summary>Sequence id.</summary>
        private long _sequence;

        /// <summary>GC elapsed count.</summary>
        private int _gc0;

        /// <summary>GC count.</summary>
        private int _gc;

        /// <summary>GC2 count.</summary>
        private int _gc2;

        /// <summary>Start time.</summary>
        private DateTime _startTime;

        /// <summary>Row.</summary>
        private object[] _row;

        /// <summary>Performance counter associated with private bytes.</summary>
        private readonly PerformanceCounter _memPrivate;

        /// <summary>Performance counter associated with virtual bytes.</summary>
        private readonly PerformanceCounter _memVirtual;

        /// <summary>Log writer.</summary>
        private readonly ILogWriter _logWriter;

        /// <summary>Initializes a new instance of the <see cref="TaskPerformanceProfiler"/> class.</summary>
        /// <param name="task">Task.</param>
        /// <param name="logWriter">Log writer.</param>
        public TaskPerformanceProfiler(Task task, ILogWriter logWriter)
        {
            // These flags fix the column layout for the profiler's lifetime, because both header
            // building and row filling read them.
            this._task = task;
            this._process = Process.GetCurrentProcess();
            this._containScript = this._task.Scripts.ContainsReference("ScriptCode");
            this._logCustomMemoryUsage = this._task.Scripts.ContainsReference("LogCustomMemory");
            // Either counter may come back null when it cannot be created, and GetMem then
            // switches to a fallback measurement.
            this._memVirtual = GetCounter("Process", "Virtual Bytes", this._process.ProcessName);
            this._memPrivate = GetCounter("Process", "Private Bytes", this._process.ProcessName);

            this._logWriter = logWriter;
        }

        #region IDisposable implementation

        /// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
        public void Dispose()
        {
            // The writer is disposed only if its type implements IDisposable.
            if (this.Writer is IDisposable disposable)
            {
                disposable.Dispose();
            }

            // The null checks are required because GetCounter returns null when a counter could
            // not be created.
            if (this._memPrivate != null)
            {
                this._memPrivate.Dispose();
            }

            if (this._memVirtual != null)
            {
                this._memVirtual.Dispose();
            }
        }

        #endregion IDisposable implementation

        #region IPerformanceProfiler impelmentation

        /// <summary>Gets target name.</summary>
        public string TargetName
        {
            get { return _task.Name; }
        }

        /// <summary>Gets log writter.</summary>
        public ILogWriter Writer
        {
            get { return _logWriter; }
        }

        /// <summary>Starts the profiler.</summary>
        /// <param name="outputFolder">Output folder.</param>
        public void Start(string outputFolder)
        {
            // The folder is checked for null first, then for empty, then by FileHelper, so each
            // failure reports its own message.
            if (outputFolder == null)
            {
                throw new ArgumentNullException("outputFolder");
            }

            if (outputFolder == string.Empty)
            {
                throw new ArgumentException("Output folder is empty.", "outputFolder");
            }

            string message;
            if (!FileHelper.ValidateLocalFolderPath(outputFolder, out message))
            {
                throw new ArgumentException(message, "outputFolder");
            }

            // A task named "Inspect" produces "Performance_Inspect.excel.csv" inside the output
            // folder.
            var fileName = string.Concat("Performance_", this.TargetName, ".excel.csv");
            if (!FileHelper.ValidateFilename(fileName, out message))
            {
                throw new Exception(message);
            }
            var file = Path.Combine(outputFolder, fileName);

            this.Writer.StartLog(file);

            // This must run before GetHeaders(_task), which builds one column per entry of
            // _blocksEnabled.
            _blocksEnabled = this.EnumerateBlocksEnabledRecursive(_task.Blocks).ToArray();

            _task.SequenceComplete += this.OnSequenceComplete;
            _headers = GetHeaders(_task);

            this.Writer.WriteHeaders(_headers);

            _sequence = 0;

            // Baseline counts make the first row report only collections that happened after
            // Start.
            _gc0 = GC.CollectionCount(0);
            _gc = GC.CollectionCount(1);
            _gc2 = GC.CollectionCount(2);

            // The buffer is sized from the headers and reused for every row, so OnSequenceComplete
            // must write exactly one value per header.
            _row = new object[_headers.Length];
        }

        /// <summary>
        /// Get headers.
        /// </summary>
        /// <param name="task">Task.</param>
        /// <returns>Headers.</returns>
        private string[] GetHeaders(Task task)
        {
            // Block handle names are assumed to start with this task name plus one more character,
            // which is stripped below; a shorter name makes String.Remove throw.
            var taskName = task.Handle.Name;

            var headers = new List<string>()
            {
                "Sequencer", "GC Gen 0", "GC Gen 1", "GC Gen 2", "Live Objects"
            };

            // For task "T1" a block handle named "T1.Find" becomes the column "Find".
            headers.AddRange(this._blocksEnabled.Select(b => b.Handle.Name.Remove(0, taskName.Length + 1)));

            if (this._containScript)
            {
                headers.Add("SequencerNameTV");
            }

            if (this._logCustomMemoryUsage)
            {
                headers.Add("SequencerNameVPRO");
            }

            // Both header lists add eleven fixed columns, plus one per block and one per enabled
            // script flag, which matches the number of values OnSequenceComplete writes into the
            // row.
            headers.AddRange(GetHeaders());

            headers.AddRange(new[] { "DotNetCycleTime", "SequencerCycleTime" });

            return headers.ToArray();
        }

        /// <summary>Stops profiling.</summary>
        public void Stop()
        {
            // Unsubscribing before finalizing keeps further sequence completions from writing rows
            // into a closed log.
            _task.SequenceComplete -= this.OnSequenceComplete;

            this.Writer.FinalizeLog();
        }

        #endregion IPerformanceProfiler impelmentation

        #region Helpers

        /// <summary>
        /// Enumerate enabled blocks recursive, ordered by their position.
        /// </summary>
        private IEnumerable<IBlock> EnumerateBlocksEnabledRecursive(IEnumerable<IBlock> blocks)
        {
            var result = new List<IBlock>();

            // Blocks are sorted by OffsetX, then OffsetY, and each SubTask's own blocks are
            // inserted directly after it, giving a depth-first order.
            foreach (var block in blocks.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY))
            {
                result.Add(block);
                var sub = block as SubTask;
                if (sub != null)
                {
                    result.AddRange(this.EnumerateBlocksEnabledRecursive(sub.Blocks));
                }
            }

            return result;
        }

        /// <summary>
        /// Generate counter.
        /// </summary>
        /// <param name="category">Category.</param>
        /// <param name="name">Name.</param>
        /// <param name="instance">Instance.</param>
        /// <returns>Performance counter.</returns>
        private static PerformanceCounter GetCounter(string category, string name, string instance)
        {
            PerformanceCounter counter = null;

            try
            {
                // The last argument opens the counter read-only.
                counter = new PerformanceCounter(category, name, instance, true);
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and the resulting null makes GetMem use its
                // fallbacks.
                Logger.WarnException($"Could not find PerformanceCounter {category}/{name}/{instance}", ex);
            }

            return counter;
        }

        /// <summary>
        /// Sequence complete delegate.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Sequence complete event args.</param>
        private void OnSequenceComplete(object sender, SequenceCompleteEventArgs e)
        {
            // The counts are read once at the start so the deltas and new baselines below use the
            // same values.
            var gc2 = GC.CollectionCount(2);
            var gc = GC.CollectionCount(1);
            var gc0 = GC.CollectionCount(0);

            GetMem(out var mV, out var mW);

            var j = 0;
            // The post-increment writes the current id, so the first row shows 0 and _sequence
            // becomes 1.
            this._row[j++] = this._sequence++;

            var now = DateTime.Now;

            // The run's start is estimated by subtracting its execution time in milliseconds from
            // now, so now 12:00:01.000 with ExecutionTime 40 gives 12:00:00.960.
            var d = now.Subtract(TimeSpan.FromMilliseconds(_task.ExecutionTime));

            this._row[j++] = d.ToIso8601(true, false);
            this._row[j++] = now.ToIso8601(true, false);
            // This is the time between the starts of consecutive runs; on the first row _sequence
            // is 1 and no previous start exists, so NaN is written. Starts of 10:00:00.000 then
            // 10:00:00.250 give 250.0.
            this._row[j++] = this._sequence > 1 ? Math.Round(d.Subtract(this._startTime).TotalMilliseconds, 1) : double.NaN;
            this._row[j++] = Math.Round(_task.ExecutionTime, 1);

            foreach (var b in this._blocksEnabled)
            {
                // A block without a Status is logged as 0.
                this._row[j++] = Math.Round(b.Status?.ProcessingTime ?? 0, 1);
            }

            if (this._containScript)
            {
                // A missing child status gives 0, while SingleOrDefault throws if more than one
                // child has this block name.
                this._row[j++] = Math.Round(_task.Status.Children.SingleOrDefault(s =>
                    s.BlockName.Equals("SequencerNameTV"))?.ProcessingTime ?? 0, 1);
            }

            if (this._logCustomMemoryUsage)
            {
                this._row[j++] = Math.Round(_task.Status.Children.SingleOrDefault(s =>
                    s.BlockName.Equals("SequencerNameVPRO"))?.ProcessingTime ?? 0, 1);
            }

            // Each value is the number of collections since the previous row, or since Start for
            // the first row.
            this._row[j++] = (gc2 - _gc2);
            this._row[j++] = (gc - _gc);
            this._row[j++] = (gc0 - _gc0);
            this._row[j++] = Math.Round(_task.Status.Children.SingleOrDefault(status => status.BlockName.Equals("ExpressionSequencerName"))?.ProcessingTime ?? 0, 1);
            this._row[j++] = mV;
            this._row[j++] = mW;

            this.Writer.WriteRowData(this._row);

            // Baselines are updated only after the row is written, so the next row's deltas and
            // interval are measured from this run.
            this._gc2 = gc2;
            this._gc = gc;
            this._gc0 = gc0;
            this._startTime = d;
        }

        /// <summary>
        /// Get memory usage.
        /// </summary>
        /// <param name="virtualMemory">Virtual bytes.</param>
        /// <param name="privateMemory">Private bytes.</param>
        private void GetMem(out int virtualMemory, out int privateMemory)
        {
            if (this._memVirtual != null)
            {
                // Dividing by 1048576 converts bytes to mebibytes, and the int cast truncates, so
                // 157286400 bytes becomes 150.
                virtualMemory = (int)(this._memVirtual.NextValue() / 1048576.0);
            }
            else
            {
                // Without the counter, managed heap size is used instead, read without forcing a
                // collection.
                virtualMemory = (int)(GC.GetTotalMemory(false) / 1048576.0);
            }

            if (this._memPrivate != null)
            {
                privateMemory = (int)(this._memPrivate.NextValue() / 1048576.0);
            }
            else
            {
                // Refresh is required because Process caches its figures, and without it
                // WorkingSet64 would repeat the value from the first read.
                this._process.Refresh();
                privateMemory = (int)(this._process.WorkingSet64 / 1048576.0);
            }
        }

        #endregion Helpers
    }
}
