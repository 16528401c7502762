/*
 * Appends CSV lines to a file through a producer-consumer queue. Callers turn headers or rows into
 * comma-joined lines and enqueue them, and a lowest-priority background thread started in the
 * constructor drains the queue and writes each line as UTF-8 to the stream opened by StartLog. The
 * queue, the stream and the cancellation token are the state shared between caller threads and
 * that writer thread. StartLog has to run before the first line is queued, and FinalizeLog, also
 * reached through Dispose, closes the queue, releases the writer thread and then flushes and
 * closes the file.
 */
using System;
using System.Collections.Concurrent;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Utils.IO;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Cognex.Designer.PerformanceProfiler
{
    public sealed class CsvFileLogWriter : ILogWriter, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger<CsvFileLogWriter>();

        /// <summary>
        /// Unbounded queue of finished lines, so Add in Write never blocks; once FinalizeLog calls
        /// CompleteAdding, the consuming loop ends when the queue is empty.
        /// </summary>
        private readonly BlockingCollection<string> toLogCollection;
        private readonly CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Null until StartLog and again after FinalizeLog; the writer thread uses it without a
        /// null check, so a line consumed while it is null raises an exception that ends that
        /// thread.
        /// </summary>
        private FileStream fileStream = null;
        private ProcessorLockedThread writerThread;

        public CsvFileLogWriter()
        {
            this.toLogCollection = new BlockingCollection<string>();
            this.cancellationTokenSource = new CancellationTokenSource();

            // Started here so the consumer is already waiting on the queue before StartLog or any
            // Write call.
            writerThread = new ProcessorLockedThread(ThreadEntry);
            writerThread.Priority = ThreadPriority.Lowest;
            writerThread.Name = "Logging";
            writerThread.Start();
        }

        public void Dispose()
        {
            cancellationTokenSource.Cancel();
            FinalizeLog();
        }

        public void StartLog(string resultsPath)
        {
            FileInfo newFileCreated;

            bool noSharingViolation = true;

            do
            {
                newFileCreated = FileHelper.SafeCreateFile(resultsPath, out string errorMsg);

                // Any error text from SafeCreateFile aborts the start with an exception carrying
                // that text, and fileStream stays unset.
                if (string.IsNullOrEmpty(errorMsg) == false)
                {
                    throw new Exception(errorMsg);
                }

            } while (noSharingViolation == false);
           
            // FileMode.Create truncates an existing file, and FileShare.Read lets other processes
            // read the CSV while it is still being written.
            fileStream = (FileStream)newFileCreated.Open(FileMode.Create, FileAccess.Write, FileShare.Read);
            // The UTF-8 byte order mark goes first so readers can detect the encoding; ThreadEntry
            // encodes each line without it.
            byte[] preamble = Encoding.UTF8.GetPreamble();
            fileStream.Write(preamble, 0, preamble.Length);
        }

        public void WriteHeaders(params string[] headerNames)
        {
            // Null header names become empty cells, and every cell passes through
            // CsvHelper.PrepareCell before the cells are comma-joined.
            var headers = headerNames.Select(s => CsvHelper.PrepareCell(s ?? string.Empty));

            var line = string.Join(",", headers);
            Write(line);
        }

        public void WriteRowData(params object[] dataObjectsToWrite)
        {
            // Example: WriteRowData(3, null, "x") prepares cells from "3", "" and "x" and queues
            // them as one comma-joined line.
            var row = dataObjectsToWrite.Select(o =>
            {
                var s = o != null ? o.ToString() : null;
                return CsvHelper.PrepareCell(s ?? string.Empty);
            });

            var line = string.Join(",", row);
            Write(line);
        }
        

        public void FinalizeLog()
        {
            Logger.Trace("Finalize log.");

            // Marks the queue complete so the consuming loop can finish after the lines already
            // queued; any later Write throws InvalidOperationException from Add.
            toLogCollection.CompleteAdding();

            if (writerThread != null)
            {
                writerThread.AbortSafe(60000);
            }

            writerThread = null;

            if (fileStream != null)
            {
                // Flush(true) also flushes to disk before the stream is closed.
                fileStream.Flush(true);
            }

            if (fileStream != null)
            {
                fileStream.Close();
            }

            if (fileStream != null)
            {
                fileStream.Dispose();
            }

            fileStream = null;

            Logger.Trace("Log finalized.");
        }

        private void Write(string line)
        {
            // adds to a queue that is consumed by a background thread.
            toLogCollection.Add(line);
        }

        private void ThreadEntry()
        {
            try
            {
                // Blocks until a line arrives, the queue is completed and empty, or the token is
                // cancelled; cancellation leaves the loop through the OperationCanceledException
                // handler below.
                foreach (string line in toLogCollection.GetConsumingEnumerable(cancellationTokenSource.Token))
                {
                    // Each line ends with Environment.NewLine, so line endings follow the
                    // platform.
                    var data = Encoding.UTF8.GetBytes(line + Environment.NewLine);
                    fileStream.Write(data, 0, data.Length);
                }
            }
            catch (OperationCanceledException) { /* Do nothing. Logging was cancelled. No issues. */ }
            catch (Exception ex)
            {
                // Any other failure, such as a write error, is only logged and ends this thread,
                // so lines queued after it are not written.
                Logger.ErrorException("Threading error in " + Thread.CurrentThread.Name + " thread.", ex);
            } 
        }
    }
}
