namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    using System;
    using System.Collections.Concurrent;
    using System.Composition;
    using System.Threading;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Implementation.Threading;
    using Cognex.Designer.VisionPro.Common.Image;
    using Cognex.Designer.VisionPro.Interfaces;
    using Cognex.Designer.VisionPro.Properties;
    using Cognex.Diagnostics.Logging;
    using Cognex.VisionPro;

    /// <summary>
    /// Imager Recorder Service implementation.
    /// </summary>
    [Layer(ApplicationLayer.TargetModel, -10001d)]
    internal class ImageRecorderService : ProjectComponentContainerService, IImageRecorderService, ICpuScheduler
    {
        #region Nested Types

        private class RecorderRequest
        {
            public string LocalFilePath { get; set; }

            public IImageRecorder Recorder { get; set; }

            public RecorderBlockTarget RecorderTarget { get; set; }

            public string RemoteFilePath { get; set; }

            public IRemoteRecorder RemoteRecorder { get; set; }

            public object Value { get; set; }
        }

        #endregion

        #region Private Fields

        private static readonly ILogger Logger = LogManager.GetLogger<ImageRecorderService>();

        private readonly IImageAccessLocker _imageLocker;

        private readonly BlockingCollection<RecorderRequest> _requests;

        private CancellationTokenSource _cancellationToken;

        private ProcessorLockedThread _thread;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageRecorderService"/> class.
        /// </summary>
        [ImportingConstructor]
        public ImageRecorderService(IImageAccessLocker imageLocker, IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration) : base(projectSource, projectOverrideConfiguration)
        {
            _imageLocker = imageLocker;
            _requests = new BlockingCollection<RecorderRequest>();
        }

        #endregion

        #region Private Methods

        private void ThreadTasks()
        {
            // The outer loop restarts consumption after an unexpected error, so one failure does
            // not end the thread.
            while (_cancellationToken != null && !_cancellationToken.IsCancellationRequested)
            {
                try
                {
                    foreach (var request in _requests.GetConsumingEnumerable(_cancellationToken.Token))
                    {
                        try
                        {
                            // A failure on one request is logged and the loop goes on to the next
                            // request.
                            RecordNow(request.Recorder, request.RecorderTarget, request.Value, request.LocalFilePath, request.RemoteRecorder, request.RemoteFilePath);
                        }
                        catch (System.Exception ex)
                        {
                            Logger.ErrorException("Error while saving " + request.LocalFilePath, ex);
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation from StopThread ends the thread; requests still queued stay in
                    // the collection.
                    return;
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorException("Unexpected error while recording", ex);
                }
            }
        }

        private void StopThread()
        {
            if (_cancellationToken != null)
            {
                _cancellationToken.Cancel();
            }

            if (_thread == null)
            {
                return;
            }

            // Cancel comes first so the consumer can leave on its own before the thread is aborted
            // after the 5000 ms wait.
            _thread.AbortSafe(5000);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets maximum recorder queue size.
        /// </summary>
        /// <value>Maximum recorder queue size.</value>
        public int RecorderQueueMaxSize { get => MaxQueueSize; }

        /// <summary>
        /// Gets the number of requests waiting in the recorder queue.
        /// </summary>
        [Published]
        public int RecorderQueueCount
        {
            get 
            {
                var queue = _requests;
                return queue != null ? queue.Count : 0;
            }
        }
        private static readonly int MaxQueueSize = 256;

        #endregion

        #region Public Methods

        /// <summary>
        /// Enqueues recorder request for delayed recording.
        /// </summary>
        /// <param name="recorder"><see cref="IImageRecorder"/> interface of a recorder to use for recording.</param>
        /// <param name="recorderTarget"><see cref="RecorderBlockTarget"/> enumeration to select recording target.</param>
        /// <param name="value"><see cref="Object"/> reference of an object to record.</param>
        /// <param name="localFilePath">Local file path to save.</param>
        /// <param name="remoteRecorder"><see cref="IRemoteRecorder"/> interface to write an object to remote storage.</param>
        /// <param name="remoteFilePath">File name or path in remote storage.</param>
        public void Enqueue(IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            // The check uses "greater than or equal", so up to 256 items can be held. Check and
            // Add are not atomic, so concurrent callers can go past it.
            if (_requests.Count >= RecorderQueueMaxSize)
            {
                throw new System.Exception(string.Format("Recorder queue is full. Maximum queue size is {0}.", MaxQueueSize));
            }
            _requests.Add(new RecorderRequest
            {
                Recorder = recorder,
                RecorderTarget = recorderTarget,
                Value = value,
                LocalFilePath = localFilePath,
                RemoteRecorder = remoteRecorder,
                RemoteFilePath = remoteFilePath,
            });
            OnPropertyChanged(nameof(RecorderQueueCount));
        }

        /// <summary>
        /// Records image immediately. Use <see cref="Enqueue"/> for delayed recording.
        /// </summary>
        /// <param name="recorder"><see cref="IImageRecorder"/> interface of a recorder to use for recording.</param>
        /// <param name="recorderTarget"><see cref="RecorderBlockTarget"/> enumeration to select recording target.</param>
        /// <param name="value"><see cref="Object"/> reference of an object to record.</param>
        /// <param name="localFilePath">Local file path to save.</param>
        /// <param name="remoteRecorder"><see cref="IRemoteRecorder"/> interface to write an object to remote storage.</param>
        /// <param name="remoteFilePath">File name or path in remote storage.</param>
        public void RecordNow(IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            switch (recorderTarget)
            {
                case RecorderBlockTarget.Local:
                    // Each target holds the image lock for the whole write, with a 10000 ms
                    // timeout, so the image is not changed while it is being saved.
                    _imageLocker.LockExecuteRelease(value, () => recorder.Record(value, localFilePath), 10000);
                    break;
                case RecorderBlockTarget.Remote:
                    _imageLocker.LockExecuteRelease(value, () => recorder.RecordToRemote(value, remoteRecorder, remoteFilePath), 10000);
                    break;
                case RecorderBlockTarget.LocalAndRemote:
                    // Local is written before remote, inside one lock; if the local write throws,
                    // the remote write is skipped.
                    _imageLocker.LockExecuteRelease(value, () => { recorder.Record(value, localFilePath); recorder.RecordToRemote(value, remoteRecorder, remoteFilePath); }, 10000);
                    break;
                default:
                    // An unknown target only logs; nothing is written and no exception reaches the
                    // caller.
                    Logger.Warn("Unknown recorder target.");
                    break;
            }
            // Raised after every write, whether queued or immediate, so the published queue count
            // stays current.
            OnPropertyChanged(nameof(RecorderQueueCount));
        }

        #endregion

        #region Service Overrides

        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <returns>Service name.</returns>
        protected override string GetServiceName()
        {
            return Resources.ImageRecording;
        }

        /// <summary>
        /// Called when [start].
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            RefreshThreads();
        }

        /// <summary>
        /// Called when [stop].
        /// </summary>
        protected override void OnStop()
        {
            // Stop does not empty the queue; pending requests are handled by the next thread that
            // RefreshThreads starts.
            StopThread();
        }

        #endregion

        #region ICpuScheduler Overrides

        /// <summary>
        /// Gets or sets the array of boolean values used to turn processor cores on and off.
        /// </summary>
        /// <value>List of CPU cores used.</value>
        [Saved]
        public bool[] CoresToUse { get; set; }

        string ICpuScheduler.Name
        {
            get
            {
                return Resources.ImageRecording;
            }
        }

        /// <summary>
        /// Gets or sets the thread priority for the image recording.
        /// </summary>
        /// <value>A value of <see cref="ThreadPriority"/> enumeration.</value>
        [Saved]
        public ThreadPriority ThreadPriority { get; set; } = ThreadPriority.BelowNormal;

        /// <summary>
        /// Applies settings to the image accessor thread.
        /// </summary>
        public void RefreshThreads()
        {
            // Any running worker is stopped before a new one starts, so at most one consumer reads
            // the queue. A new token source is needed because a cancelled one cannot be reused.
            StopThread();
            _cancellationToken = new CancellationTokenSource();
            _thread = new ProcessorLockedThread(ThreadTasks);
            _thread.Name = ServiceName;
            _thread.Priority = ThreadPriority;
            // Priority and core mask are applied before Start, so changed settings take effect
            // only through another RefreshThreads.
            _thread.SetProcessorAffinityMask(CoresToUse);
            _thread.Start(null);
        }

        #endregion
    }
}
