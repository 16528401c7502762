/*
 * Writes CSV text to a file on a background thread. WriteHeaders and WriteRowData turn their
 * values into one comma-joined line and queue it, and a lowest-priority thread started by the
 * constructor takes lines off the queue and appends each one, plus a newline, as UTF-8. StartLog
 * has to run before any line is queued, because the thread writes straight to the stream that
 * StartLog opens. FinalizeLog ends the queue, stops the thread and closes the file, and Dispose
 * cancels the thread's wait before doing the same.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.PerformanceProfiler
{
    public sealed class CsvFileLogWriter : ILogWriter, IDisposable
    {
        private static readonly ILogger Log = LogManager.GetLogger<CsvFileLogWriter>();

        /// <summary>
        /// Queue that the caller threads fill and the logging thread drains.
        /// </summary>
        private readonly BlockingCollection<string> rawStringBuffer;
        private readonly CancellationTokenSource cancellationTokenSource;

        private FileStream csvOutputStream;
        private ProcessorLockedThread loggingThread;

        public CsvFileLogWriter()
        {
            rawStringBuffer = new BlockingCollection<string>();
            cancellationTokenSource = new CancellationTokenSource();
            loggingThread = new ProcessorLockedThread(LoggingThreadMainLoop);
            loggingThread.Priority = ThreadPriority.Lowest;
            loggingThread.Name = "CsvFileLogWriter";
            loggingThread.Start();
        }

        public void Dispose()
        {
            // Cancelling first makes the consuming loop leave through OperationCanceledException,
            // so lines still queued at that moment are not written. Calling FinalizeLog on its own
            // lets the loop drain the queue after CompleteAdding.
            cancellationTokenSource.Cancel();
            FinalizeLog();
        }

        public void FinalizeLog()
        {
            Log.Trace("Finalizing log.");
            // After this, any further WriteHeaders or WriteRowData call throws, since
            // BlockingCollection rejects Add once adding is complete.
            rawStringBuffer.CompleteAdding();

            var runningThread = loggingThread;

            if (runningThread != null)
            {
                runningThread.AbortSafe(60000);
            }

            loggingThread = null;
            if (csvOutputStream != null)
            {
                // Passing true also flushes the operating system buffers to disk before the stream
                // closes.
                csvOutputStream.Flush(true);
                csvOutputStream.Close();
                csvOutputStream.Dispose();
            }

            csvOutputStream = null;
            Log.Trace("Finalized log.");
        }

        public void StartLog(string resultsPath)
        {
            FileInfo csvOutput = FileHelper.SafeCreateFile(resultsPath, out string failReason);
            if (!string.IsNullOrEmpty(failReason))
            {
                throw new Exception(failReason);
            }

            // FileMode.Create truncates an existing file, and FileShare.Read lets other processes
            // read the results while they are being written.
            csvOutputStream = csvOutput.Open(FileMode.Create, FileAccess.Write, FileShare.Read);

            // The UTF-8 preamble is written once at the start, because Encoding.UTF8.GetBytes used
            // for each line emits no preamble.
            byte[] byteOrderMark = Encoding.UTF8.GetPreamble();
            csvOutputStream.Write(byteOrderMark, 0, byteOrderMark.Length);
        }

        public void WriteHeaders(params string[] headerNames)
        {
            IEnumerable<string> headerNameParts = headerNames.Select(s => CsvHelper.PrepareCell(s ?? string.Empty));
            string headerString = string.Join(",", headerNameParts);
            this.EnqueueMessageForLogging(headerString);
        }

        public void WriteRowData(params object[] dataObjectsToWrite)
        {
            // Null values become empty cells, and each piece goes through CsvHelper.PrepareCell
            // before the comma join. For example, the values 3, null and "x" yield the cells "3",
            // "" and "x".
            IEnumerable<string> resultParts = dataObjectsToWrite.Select(obj => CsvHelper.PrepareCell((obj == null ? null : obj.ToString()) ?? string.Empty));
            string fullResultsMessage = string.Join(",", resultParts);
            this.EnqueueMessageForLogging(fullResultsMessage);
        }

        private void EnqueueMessageForLogging(string message)
        {
            this.rawStringBuffer.Add(message);
        }

        private void LoggingThreadMainLoop()
        {
            try
            {
                // Blocks until a line arrives, the queue is completed and empty, or the token is
                // cancelled.
                foreach (string currLogItem in this.rawStringBuffer.GetConsumingEnumerable(this.cancellationTokenSource.Token))
                {
                    byte[] encodedBytes = Encoding.UTF8.GetBytes(currLogItem + Environment.NewLine);
                    this.csvOutputStream.Write(encodedBytes, 0, encodedBytes.Length);
                }
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
            catch (Exception ex)
            {
                // Catching here keeps a write failure from crashing the process. The loop still
                // ends, so no later lines reach the file.
                Log.ErrorException("Logging thread unexpectedly stopped. (This would result in a crash otherwise.) Thread name: " + Thread.CurrentThread.Name + ".", ex);
            }
        }
    }
}
