/*
 * Records the performance of one sequence task as one CSV row per completed run, passing the rows
 * to the supplied log writer. The constructor captures the current process and tries to create two
 * memory performance counters; either can end up null. Start checks the output folder, opens the
 * log, flattens the block tree into a fixed column order, writes the header row, records baseline
 * garbage collection counts and subscribes to the task's SequenceComplete event. Each completion
 * fills one reused row array and writes it. Stop unsubscribes and finalizes the log, and Dispose
 * releases the writer and the counters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Implementation.Internal.Profiler
{
    sealed class TaskPerformanceProfiler : IPerformanceProfiler, IDisposable
    {
        private static readonly ILogger Log = LogManager.GetLogger<TaskPerformanceProfiler>();

        /// <summary>
        /// Divisor that turns byte counts into whole megabytes, e.g. 52,428,800 / 1,048,576 = 50.
        /// </summary>
        private const double MEGABYTES = 1024.0 * 1024.0;

        private readonly Process measureCurrentProcess;
        private readonly bool useScriptInfo;
        private readonly bool hasMainScript;
        private readonly Designer.Sequences.Internal.Task task;
        private IBlock[] blocks;
        private string[] headers;
        /// <summary>
        /// Zero-based run index written in the first column; after a run it holds the number of
        /// rows written since Start, which also decides whether an interval can be computed.
        /// </summary>
        private long executionCount;
        /// <summary>
        /// Garbage collection counts from the previous row, or from Start for the first row, so
        /// each row shows only the collections since then.
        /// </summary>
        private int gen0CollectionCount;
        private int gen1CollectionCount;
        private int gen2CollectionCount;
        /// <summary>
        /// Computed start time of the previous run, used for the interval column.
        /// </summary>
        private DateTime previousStartTime;
        /// <summary>
        /// Row buffer sized to the header count and refilled on every run, so the values written
        /// per row must stay in step with what GenerateHeaders emits.
        /// </summary>
        private object[] columns;
        private readonly PerformanceCounter workingSetCounter;
        private readonly PerformanceCounter privateBytesCounter;
        private readonly ILogWriter writer;

        public TaskPerformanceProfiler(Designer.Sequences.Internal.Task task, ILogWriter logWriter)
        {
            this.task = task;
            measureCurrentProcess = Process.GetCurrentProcess();
            // Both flags are fixed here and decide whether the optional script columns exist in
            // both the headers and the rows.
            useScriptInfo = task.Scripts.ContainsReference("");
            hasMainScript = ((Sequence)this.task).Scripts.ContainsReference("");
            privateBytesCounter = CreatePerformanceCounter(".NET CLR Memory", "# Bytes in all Heaps", measureCurrentProcess.ProcessName);
            workingSetCounter = CreatePerformanceCounter("Process", "Working Set", measureCurrentProcess.ProcessName);
            writer = logWriter;
        }

        public string TargetName => task.Name;

        public ILogWriter Writer => writer;

        public void Dispose()
        {
            // The writer is disposed only when it implements IDisposable; the counters are null
            // when CreatePerformanceCounter failed.
            if (Writer is IDisposable writer) writer.Dispose();
            if(privateBytesCounter != null) privateBytesCounter.Dispose();
            if (workingSetCounter != null) workingSetCounter.Dispose();
        }

        /// <summary>
        /// Start performance profiling writing to a log file (which is created in the profiling folder)
        /// </summary>
        public void Start(string outputFolder)
        {
            if (outputFolder == null) throw new ArgumentNullException("folder");
            if (outputFolder == string.Empty) throw new ArgumentException("Project is not saved", "folder");
            if (!FileHelper.ValidateLocalFolderPath(outputFolder, out string error)) throw new ArgumentException(error, "folder");
            var logFile = "Profile_" + this.TargetName + @".csv";
            // The file name is built from the task name, so a task name with characters that are
            // invalid in file names makes Start throw here, before the log is opened.
            if (!FileHelper.ValidateFilename(logFile, out error)) throw new Exception(error);

            Writer.StartLog(Path.Combine(outputFolder, logFile));

            blocks = GetBlocks(this.task.Blocks).ToArray();

            // The handler depends on blocks, the GC baselines and columns, which are all set in
            // this method.
            this.task.SequenceComplete += OnSequenceComplete;

            headers = GenerateHeaders();
            this.Writer.WriteHeaders(headers);

            executionCount = 0;
            gen0CollectionCount = GC.CollectionCount(0);
            gen1CollectionCount = GC.CollectionCount(1);
            gen2CollectionCount = GC.CollectionCount(2);

            columns = new object[headers.Length];
        }

        private string[] GenerateHeaders()
        {
            var processInfo = new List<string>
            {
                Resources.BlockPerfExecutionCountColumn,
                Resources.BlockPerfDateTimeColumn,
                "",
                "",
                Resources.BlockPerfProcessingTimeColumn
            };

            // Each header drops the task's name length plus one character from the block's handle
            // name, e.g. with task "Task1" (5 characters) "Task1.Acquire" becomes "Acquire";
            // String.Remove throws if a name is shorter than that.
            processInfo.AddRange(blocks.Select(b => b.Handle.Name.Remove(0, task.Handle.Name.Length + 1)));

            if (useScriptInfo) processInfo.Add(SequenceStatus.ScriptBlockName);

            if (hasMainScript) processInfo.Add(SequenceStatus.MainScriptTotalBlockName);

            processInfo.AddRange(GarbageCollectorInfo());

            processInfo.AddRange(new[] { Resources.BlockPerfLogicDataTimeColumn, Resources.BlockPerfVisionToolDataTimeColumn });
            return processInfo.ToArray();
        }

        private static IEnumerable<string> GarbageCollectorInfo()
        {
            yield return Resources.BlockPerfGC2CountColumn;
            yield return Resources.BlockPerfGC1CountColumn;
            yield return Resources.BlockPerfGC0CountColumn;
            var gcInfo = new StringBuilder();
            // Builds the mode text: an interval of 0 gives "Mode: M", otherwise "A" followed by
            // "D" when dynamic collection is on, or else an optional "B" and the interval, e.g.
            // background with interval 5 gives "Mode: AB5".
            if (GCManager.GCInterval == 0)
            {
                gcInfo.Append('M');
            }
            else
            {
                gcInfo.Append('A');
                if (GCManager.EnableDynamicGarbageCollection)
                {
                    gcInfo.Append('D');
                }
                else
                {
                    if (GCManager.Background) gcInfo.Append('B');
                    gcInfo.Append(GCManager.GCInterval);
                }
            }
            yield return string.Format("Mode: {0}", gcInfo);
        }

        public void Stop()
        {
            // Unsubscribing before finalizing means no more rows reach the writer after the log is
            // closed.
            this.task.SequenceComplete -= OnSequenceComplete;
            Writer.FinalizeLog();
        }

        /// <summary>
        /// Depth-first flattening: siblings are sorted by OffsetX and then OffsetY, and the blocks
        /// inside a SubTask come directly after that SubTask, giving the fixed column order.
        /// </summary>
        private IEnumerable<IBlock> GetBlocks(IEnumerable<IBlock> source)
        {
            var result = new List<IBlock>();
            foreach (var block in source.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY))
            {
                result.Add(block);
                if (block is SubTask subTask) result.AddRange(GetBlocks(subTask.Blocks));
            }
            return result;
        }

        #region Implementation

        private void OnSequenceComplete(object sender, SequenceCompleteEventArgs e)
        {
            // Counts are read before memory is sampled. GC.CollectionCount(0) also rises with gen
            // 1 and gen 2 collections, so the lower-generation deltas include the higher ones.
            int gc2 = GC.CollectionCount(2);
            int gc1 = GC.CollectionCount(1);
            int gc = GC.CollectionCount(0);
            MeasureInternal(out int bytesInTotalMemory, out int workingSetInMB);

            int columnCount = 0;
            // Post-increment: the first run writes 0, and executionCount then becomes 1.
            columns[columnCount++] = executionCount++;

            DateTime now = DateTime.Now;
            // The start is derived by subtracting the task's execution time in milliseconds from
            // the completion time, e.g. completion at 10:00:00.500 with 120 ms gives 10:00:00.380.
            DateTime then = now.Subtract(TimeSpan.FromMilliseconds(task.ExecutionTime));

            columns[columnCount++] = then.ToIso8601(true, false);
            columns[columnCount++] = now.ToIso8601(true, false);
            // The first row has no previous start and gets NaN; later rows get start minus
            // previous start, e.g. 10:00:00.380 - 10:00:00.000 = 380.0.
            columns[columnCount++] = executionCount > 1
                ? System.Math.Round(then.Subtract(previousStartTime).TotalMilliseconds, 1)
                : double.NaN;
            columns[columnCount++] = System.Math.Round(task.ExecutionTime, 1);

            IBlock[] blockArray = this.blocks;
            for (int i = 0; i < blockArray.Length; ++i)
            {
                IBlock block = blockArray[i];
                // A block with no status is recorded as 0 so that the row keeps one value per
                // block column.
                columns[columnCount++] = Math.Round(block.Status?.ProcessingTime ?? 0, 1);
            }

            if (useScriptInfo)
            {
                // SingleOrDefault gives 0 when no child status has this name and throws if more
                // than one matches.
                columns[columnCount++] = Math.Round(task.Status
                    .Children.SingleOrDefault(s => s.BlockName.Equals(SequenceStatus.ScriptBlockName))?.ProcessingTime ?? 0.0, 1);
            }

            if (hasMainScript)
            {
                columns[columnCount++] = Math.Round(task.Status
                    .Children.SingleOrDefault(s => s.BlockName.Equals(SequenceStatus.MainScriptTotalBlockName))?.ProcessingTime ?? 0.0, 1);
            }

            columns[columnCount++] = gc2 - gen2CollectionCount;
            columns[columnCount++] = gc1 - gen1CollectionCount;
            columns[columnCount++] = gc - gen0CollectionCount;

            columns[columnCount++] = Math.Round(task.Status.Children
                .SingleOrDefault(s => s.BlockName.Equals(SequenceStatus.TaskScriptBlockName))?.ProcessingTime ?? 0.0, 1);

            columns[columnCount++] = bytesInTotalMemory;
            columns[columnCount++] = workingSetInMB;

            Writer.WriteRowData(columns);

            // Baselines are advanced only after the row is written, so the next row's deltas begin
            // at this row's counts.
            gen2CollectionCount = gc2;
            gen1CollectionCount = gc1;
            gen0CollectionCount = gc;
            previousStartTime = then;
        }

        private void MeasureInternal(out int bytesInTotalMemory, out int workingSetInMB)
        {
            // Counter readings are in bytes and are truncated to whole megabytes. When a counter
            // is null, the values come from GC.GetTotalMemory without forcing a collection, or
            // from the process object.
            if (privateBytesCounter != null)
                bytesInTotalMemory = (int)(privateBytesCounter.NextValue() / MEGABYTES);
            else
                bytesInTotalMemory = (int)(GC.GetTotalMemory(false) / MEGABYTES);

            if (workingSetCounter != null)
            {
                workingSetInMB = (int)(workingSetCounter.NextValue() / MEGABYTES);
            }
            else
            {
                // Process caches its property values, so Refresh is needed to get the current
                // working set rather than the one captured at construction.
                measureCurrentProcess.Refresh();
                workingSetInMB = (int)(measureCurrentProcess.WorkingSet64 / MEGABYTES);
            }
        }

        #endregion

        private static PerformanceCounter CreatePerformanceCounter(string category, string counterName, string instanceName)
        {
            try
            {
                // Opens the counter read-only for the instance named after the current process.
                // Any failure is logged and yields null, which MeasureInternal then replaces with
                // the GC or Process fallback.
                return new PerformanceCounter(category, counterName, instanceName, true);
            }
            catch (Exception ex)
            {
                Log.WarnException($"Creating performance counter failed, perhaps the required counters are not installed: {category}->{counterName}->{instanceName}", ex);
                return null;
            }
        }
    }
}
