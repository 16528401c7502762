/*
 * Writes an input data object to a file whose path is built from a root directory and a
 * timestamp-based file name format. The saved properties are mirrored into input pins, and each
 * execution prefers non-empty pin values over the saved fields. Each execution then builds the
 * path, creates its folder, and wraps the recorder, data and path in a queue item. In the
 * synchronous mode that item runs at once; otherwise it is enqueued for a background thread, which
 * the constructor starts and Dispose signals and joins. The output pin gets the formatted file
 * name, or an empty string when a record is dropped.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// A block to record data
    /// </summary>
    [Category("Data Storage")]
    [Description("Data save block, which enables the user to save images into the file system.")]
    [RequiresFeature("FileSystem")]
    [DisplayName("Image Recorder")]
    public class RecorderBlock : Block, IDisposable
    {
        /// <summary>
        /// The Editor type that is associated with the RecorderBlock
        /// </summary>
        /// <underlyingType>System.String</underlyingType>
        public const string EditorType = "DataRecorder";

        /// <summary>
        /// FileFormat writes this pin, and ExecuteSequence copies a non-empty value back into
        /// _fileFormat.
        /// </summary>
        readonly GenericPin<string> _fileNamePin;
        /// <summary>
        /// SetRecorder replaces this pin's type with the recorder's RecordType.
        /// </summary>
        readonly Pin _dataPin;

        /// <summary>
        /// Receives only the formatted name without the root directory.
        /// </summary>
        readonly Pin _filePathPin;
        /// <summary>
        /// ExecuteSequence enqueues items here in the asynchronous mode, and the worker thread
        /// dequeues them.
        /// </summary>
        readonly ConcurrentQueue<RecordExecutionItem> _recordQueue = new ConcurrentQueue<RecordExecutionItem>();
        readonly GenericPin<string> RootDirectoryPin;
        readonly Thread _recordQueueWorkerThread;
        /// <summary>
        /// Several Set calls made before the worker waits again collapse into one wake, which is
        /// why the worker drains the whole queue on each wake.
        /// </summary>
        readonly AutoResetEvent _recordQueueWorkerThreadWakeEvent;
        bool _disposed;
        /// <summary>
        /// The worker reads this flag after each wake or after each one-second wait timeout.
        /// </summary>
        bool _threadShouldStop;
        string _fileFormat;
        IObjectRecorder _recorder;
        string _recorderName;
        string _rootDirectory;
        BlockRecordMode _recordMode;
        static ulong QueueItemNumber = 0;
        private static readonly NLog.Logger Log = SystemLog.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="RecorderBlock" /> class
        /// </summary>
        public RecorderBlock()
        {
            // The pin must exist before the RootDirectory setter below runs, because that setter
            // writes to it.
            RootDirectoryPin = CreateInputPin<string>("RootDirectory");
            RootDirectory = Environment.CurrentDirectory;
            _fileNamePin = CreateInputPin<string>("FileName");
            _fileNamePin.Value = _fileFormat = FileNameParsing.DefaultFileNameFormat;

            _dataPin = CreateInputPin("Data", typeof(ImageMatrix));
            _filePathPin = CreateOutputPin<string>("FileName");
            _filePathPin.Value = String.Empty;

            _recordQueueWorkerThreadWakeEvent = new AutoResetEvent(false);
            // Each instance owns a running thread from construction until Dispose(true) stops it.
            _recordQueueWorkerThread = new Thread(RecordQueueWorkerThread);
            _recordQueueWorkerThread.Name = "RecorderBlockWorkerThread";
            _recordQueueWorkerThread.Priority = ThreadPriority.BelowNormal;
            _recordQueueWorkerThread.Start();
            RecordMode = BlockRecordMode.SyncAllDataRecords;
        }

        /// <summary>
        /// Releases all resources used by the <see cref="RecorderBlock" />
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method does the real work for Dispose
        /// </summary>
        /// <param name="disposing">if true we know we are being called from dispose so free managed resources</param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                // The flag is set before the wake, so the woken worker drains the items still
                // queued and then leaves its loop.
                _threadShouldStop = true;
                _recordQueueWorkerThreadWakeEvent.Set();
                if (_recordQueueWorkerThread.IsAlive)
                {
                    // Join blocks until the worker returns, so Dispose can wait on file writes
                    // that are still pending.
                    _recordQueueWorkerThread.Join();
                }
            }

            // When disposing is false, only this flag is set and the worker thread is left
            // running.
            _disposed = true;
        }

        /// <summary>
        /// A thread to take record operations from queue and execute them.
        /// </summary>
        void RecordQueueWorkerThread()
        {
            try
            {
                while (!_threadShouldStop)
                {
                    // A timeout returns false, and then only the stop flag is rechecked.
                    var signaled = _recordQueueWorkerThreadWakeEvent.WaitOne(1000);
                    if (signaled)
                    {
                        while (!_recordQueue.IsEmpty)
                        {
                            RecordExecutionItem item;
                            if (_recordQueue.TryDequeue(out item))
                            {
                                try
                                {
                                    // A failure in one item is logged, and the loop continues with
                                    // the next item.
                                    item.Execute();
                                }
                                catch (Exception ex)
                                {
                                    Log.ErrorException(_recordQueueWorkerThread.Name + " record exception: ", ex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown outside an item's Execute ends the thread after it is
                // logged.
                Log.ErrorException(_recordQueueWorkerThread.Name + " exception: ", ex);
            }
        }

        /// <summary>
        /// Gets or sets the file format for the file name.
        /// </summary>
        [Saved]
        public string FileFormat
        {
            get { return _fileFormat; }
            set
            {
                _fileFormat = value;
                // Setting the format also overwrites whatever value the pin currently holds.
                _fileNamePin.Value = _fileFormat;
            }
        }

        /// <summary>
        /// Gets or sets the mode of operation for the <see cref="RecorderBlock" />
        /// </summary>
        [Saved]
        public BlockRecordMode RecordMode
        {
            get { return _recordMode; }
            set { _recordMode = value; }
        }

        /// <summary>
        /// Gets or sets the name of an <see cref="IObjectRecorder" /> appropriate to the input data type.
        /// </summary>
        /// <remarks>
        /// Values are given by the <see cref="ObjectRecorderFactory.CreateObjectRecorder(string)" /> method.
        /// </remarks>
        [Saved]
        public string RecorderName
        {
            get { return _recorderName; }
            set
            {
                // The recorder is recreated only when the name changes, so assigning the same name
                // keeps the existing recorder instance.
                if (_recorderName != value)
                {
                    _recorderName = value;
                    SetRecorder();
                }
            }
        }

        /// <summary>
        /// Gets or sets the root directory
        /// </summary>
        [Saved]
        public string RootDirectory
        {
            get { return _rootDirectory; }
            set
            {
                // Null or empty values are stored unchanged; all other values go through the
                // environment conversion first.
                if (!String.IsNullOrEmpty(value))
                {
                    value = HostEnvironment.ConvertToFilePathWithEnviroment(value);
                }

                _rootDirectory = value;
                RootDirectoryPin.Value = value;
            }
        }

        /// <summary>
        /// The code that gets called when <see cref="BlockState" /> is in <see cref="BlockState.Scanning" />.
        /// </summary>
        protected override void ExecuteSequence()
        {
            if (RecorderName == null)
            {
                throw new ArgumentNullException("RecorderName");
            }
            if (_dataPin.Value == null)
            {
                throw new ArgumentNullException("Data");
            }
            // An empty pin keeps the last format. The field is written directly rather than
            // through FileFormat, so the pin is not rewritten.
            if (!String.IsNullOrEmpty(_fileNamePin.Value))
            {
                _fileFormat = _fileNamePin.Value;
            }
            if (!String.IsNullOrEmpty(RootDirectoryPin.Value))
            {
                _rootDirectory = RootDirectoryPin.Value;
            }

            // Get filename from file format
            DateTime timestamp = DateTime.Now;
            // For example, a format "Img_{Timestamp:HHmmss}" becomes "Img_{0:HHmmss}", so at
            // 14:05:09 the name is "Img_140509" followed by the recorder's Extension.
            string filePathFormatted = FormatFileName(FileFormat, timestamp) + _recorder.Extension;
            // A relative root is resolved to an absolute path. The formatted name may contain
            // separators, so its folders can differ from the root.
            string filePath = Path.Combine(HostEnvironment.ConvertToAbsoluteFilePath(RootDirectory), filePathFormatted);
            // The folder is created on the calling thread in both modes, before any queuing.
            CreateDirectoryIfNotExists(filePath);
            // The item captures the current recorder and data references, so later pin or
            // RecorderName changes do not alter it.
            var recordExecutionItem = new RecordExecutionItem(_recorder, _dataPin.Value, filePath);
            if (RecordMode != BlockRecordMode.SyncAllDataRecords)
            {
                // The check runs before Enqueue, so a record is skipped once 33 or more items are
                // waiting.
                if (_recordQueue.Count > 32)
                {
                    Log.Debug("Record queue is full. Data record skipped.");
                    // An empty output tells downstream blocks that nothing was recorded.
                    _filePathPin.Value = String.Empty;
                    return;
                }

                _recordQueue.Enqueue(recordExecutionItem);
                _recordQueueWorkerThreadWakeEvent.Set();
                // In this mode the name is published as soon as the item is queued, so its file
                // may not exist yet.
                _filePathPin.Value = filePathFormatted;
            }
            else
            {
                // In synchronous mode, exceptions from Record propagate to the caller of
                // ExecuteSequence.
                recordExecutionItem.Execute();
                _filePathPin.Value = filePathFormatted;
            }
        }

        static void CreateDirectoryIfNotExists(string filePath)
        {
            string directory = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        static string FormatFileName(string fileFormat, DateTime timestamp)
        {
            // Only the "{Timestamp" prefix is rewritten, so "{Timestamp}" and "{Timestamp:fmt}"
            // both map to argument 0. Any other braces must follow String.Format rules, or
            // formatting throws a FormatException.
            string format = fileFormat.Replace("{Timestamp", "{0");
            return String.Format(format, timestamp);
        }

        void SetRecorder()
        {
            // If the factory returns null, the data pin keeps its previous type.
            _recorder = ObjectRecorderFactory.CreateObjectRecorder(_recorderName);
            if (_recorder != null)
            {
                _dataPin.Type = _recorder.RecordType;
            }
        }

        /// <summary>
        /// Record queue item
        /// </summary>
        protected class RecordExecutionItem
        {
            private readonly string _filename;
            private readonly IObjectRecorder _recorder;
            private readonly object _value;

            /// <summary>
            /// Creates a record item for the queue
            /// </summary>
            public RecordExecutionItem(IObjectRecorder recorder, object value, string filename)
            {
                _filename = filename;
                _recorder = recorder;
                _value = value;
            }

            /// <summary>
            /// Executes the record operation from the queue
            /// </summary>
            public void Execute()
            {
                // The item keeps no result or error state, so failures surface only as exceptions
                // thrown to whoever calls Execute.
                _recorder.Record(_value, _filename);
            }
        }
    }
}
