/*
 * Runs one background thread that drains a queue of record requests and writes each value locally,
 * to a remote recorder, or both, inside the image locker. Producers call Enqueue, which rejects
 * requests beyond the size limit. The worker, created by RefreshThreads, takes items with
 * GetConsumingEnumerable and calls RecordNow, which callers may also invoke directly to record
 * synchronously. OnStart creates the worker and OnStop cancels and aborts it. CoresToUse and
 * ThreadPriority take effect only when RefreshThreads recreates the thread.
 */
using System;
using System.Collections.Concurrent;
using System.Composition;
using System.Threading;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// The RecorderService is created to persist images to disk/host. It also allows images in remote sessions to be sent to the host so they can be persisted to disk there also.
    /// When an image recorder block triggers a record command a request is stored in the RecordQueue.
    /// Remote sessions will then observe the RecordQueue for the images that the recorder should send to the host, while the host will observe the RecordQueue for the images that should
    /// go to disk. This is why the queue is a "public snapshot", meaning that the image being recorded is a copy of the source image.
    /// </summary>
    [Core.ObjectModel.Internal.LayerAttribute(Core.ObjectModel.Internal.ApplicationLayer.Blocks, -10001)]
    internal class ImageRecorderService : Core.ObjectModel.Internal.ProjectComponentContainerService, IImageRecorderService, ICpuScheduler
    {
        /// <summary>
        /// Captures the arguments given to Enqueue so the same RecordNow call can be replayed later
        /// on the worker thread.
        /// </summary>
        private class QueuedRecordInfo
        {
            public IImageRecorder Recorder;
            public RecorderBlockTarget RecorderTarget;
            public Object Value;
            public string LocalFilePath;
            public IRemoteRecorder RemoteRecorder;
            public string RemoteFilePath;
        }
        
        private static readonly ILogger logger = LogManager.GetLogger<ImageRecorderService>();

        private readonly IImageAccessLocker imageLocker;

        /// <summary>
        /// Created without a bound; the limit of RECORDER_QUEUE_MAX_SIZE is applied only by the
        /// check in Enqueue.
        /// </summary>
        private readonly BlockingCollection<QueuedRecordInfo> m_imageRecorderQueue = new BlockingCollection<QueuedRecordInfo>();
        private const int RECORDER_QUEUE_MAX_SIZE = 256;
        private CancellationTokenSource m_cancellationTokenSource;
        private ProcessorLockedThread m_imageRecorderThread;

        public int RecorderQueueMaxSize { get { return RECORDER_QUEUE_MAX_SIZE; } }

        [Core.PublishedAttribute]
        public int RecorderQueueCount { get { return m_imageRecorderQueue?.Count ?? 0; } }

        [ImportingConstructor]
        public ImageRecorderService(IImageAccessLocker imageLocker, IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration) : base(projectSource, projectOverrideConfiguration)
        {
            this.imageLocker = imageLocker;
        }

        /// <summary>
        /// Returns as soon as the request is queued. A failure during the later recording is not
        /// reported to the caller; the worker logs it together with LocalFilePath.
        /// </summary>
        public void Enqueue(IImageRecorder recorder, RecorderBlockTarget recorderTarget, Object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            // Rejects once 256 items are waiting, so the queue never holds more than 256.
            if (m_imageRecorderQueue.Count >= RecorderQueueMaxSize)
            {
                throw new Exception(string.Format(Resources.ReachLimitRecorderQueue, RECORDER_QUEUE_MAX_SIZE));
            }

            m_imageRecorderQueue.Add(new QueuedRecordInfo
            {
                Recorder = recorder,
                RecorderTarget = recorderTarget,
                Value = value,
                LocalFilePath = localFilePath,
                RemoteRecorder = remoteRecorder,
                RemoteFilePath = remoteFilePath
            });
            // Lets observers of the published RecorderQueueCount see the new queue length.
            OnPropertyChanged("RecorderQueueCount");
        }

        public void RecordNow(IImageRecorder recorder, RecorderBlockTarget recorderTarget, Object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            Action recordAction;
            // The target chooses which recorder calls run. For LocalAndRemote the local write runs
            // first, so if it throws, the remote send is skipped.
            switch (recorderTarget)
            {
                case RecorderBlockTarget.Local:
                    recordAction = () => recorder.Record(value, localFilePath);
                    break;
                case RecorderBlockTarget.Remote:
                    recordAction = () => recorder.RecordToRemote(value, remoteRecorder, remoteFilePath);
                    break;
                case RecorderBlockTarget.LocalAndRemote:
                    recordAction = () => {
                        recorder.Record(value, localFilePath);
                        recorder.RecordToRemote(value, remoteRecorder, remoteFilePath);
                    };
                    break;
                // An unrecognised target records nothing; it only logs a warning and still raises
                // the count notification.
                default:
                    logger.Warn("Image recording source is not set");
                    OnPropertyChanged("RecorderQueueCount");
                    return;
            }

            // The chosen action runs through imageLocker with value as the object to lock and
            // 10000 passed as the last argument. The count notification follows, so observers see
            // the length after a worker item is consumed.
            imageLocker.LockExecuteRelease(value, recordAction, 10000);
            OnPropertyChanged("RecorderQueueCount");
        }

        protected override string GetServiceName() => Resources.ImageRecording;

        protected override void OnStart()
        {
            base.OnStart();
            // Starts the worker only after the base start has completed.
            RefreshThreads();
        }

        protected override void OnStop()
        {
            StopThreads();
        }

        /// <summary>
        /// Worker loop. Each item's exceptions are caught and logged, so one bad item does not stop
        /// the draining. Any other error is logged and the outer loop restarts consumption.
        /// Cancellation, or a missing token source, ends the thread.
        /// </summary>
        private void RecordFromCaptureQueue()
        {
            while (true)
            {
                // Copied to a local so the null and cancellation checks look at one consistent
                // instance.
                CancellationTokenSource localTokenSource = m_cancellationTokenSource;
                if ((localTokenSource == null) || localTokenSource.IsCancellationRequested)
                {
                    break;
                }

                try
                {
                    foreach (var recordItem in m_imageRecorderQueue.GetConsumingEnumerable(m_cancellationTokenSource.Token))
                    {
                        try
                        {
                            RecordNow(recordItem.Recorder, recordItem.RecorderTarget, recordItem.Value, recordItem.LocalFilePath, recordItem.RemoteRecorder, recordItem.RemoteFilePath);
                        }
                        catch (Exception e)
                        {
                            logger.ErrorException("Failed to Record to Path: " + recordItem.LocalFilePath, e);
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception e)
                {
                    logger.ErrorException("Error recording Image", e);
                }
            }
        }

        /// <summary>
        /// Cancels first so that a consumer blocked on an empty queue wakes with
        /// OperationCanceledException. The 5000 value is passed to AbortSafe. Neither field is
        /// cleared here.
        /// </summary>
        private void StopThreads()
        {
            if (m_cancellationTokenSource != null)
            {
                m_cancellationTokenSource.Cancel();
            }

            if (m_imageRecorderThread == null)
            {
                return;
            }

            m_imageRecorderThread.AbortSafe(5000);
        }

        #region Scheduling
        private readonly string SchedulerName = Resources.ImageRecording;

        /// <summary>
        /// Saved with the service and applied as the worker's processor affinity mask each time
        /// RefreshThreads creates the thread.
        /// </summary>
        [Core.SavedAttribute]
        public bool[] CoresToUse { get; set; }
        string ICpuScheduler.Name => SchedulerName;

        [Core.SavedAttribute]
        public ThreadPriority ThreadPriority { get; set; } = ThreadPriority.BelowNormal;

        public void RefreshThreads()
        {
            StopThreads();
            // A cancelled token source cannot be reset, so each new worker gets a fresh one.
            // Calling RefreshThreads again applies changed CoresToUse or ThreadPriority settings.
            m_cancellationTokenSource = new CancellationTokenSource();
            m_imageRecorderThread = new ProcessorLockedThread(RecordFromCaptureQueue);
            m_imageRecorderThread.Name = ServiceName;
            m_imageRecorderThread.Priority = ThreadPriority;
            m_imageRecorderThread.SetProcessorAffinityMask(CoresToUse);
            m_imageRecorderThread.Start();
        }
        #endregion
    }
}
