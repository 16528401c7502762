/*
 * Records images to a local file, to a remote recorder, or to both, either at once or through a
 * queue served by one background worker thread. Enqueue packs the arguments into a
 * RecorderQueueItem and adds it to a blocking collection. The worker drains that collection and
 * hands each item to RecordNow, which runs the recording inside the image access locker for that
 * value. OnStart and RefreshThreads replace any earlier worker with a new thread using the saved
 * core affinity and priority, and OnStop cancels it. Listeners are told RecorderQueueCount changed
 * after each enqueue and each recording.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.VisionPro.Internal.Controllers;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    [Layer(ApplicationLayer.Main, -10001d)]
    internal class ImageRecorderService : ProjectComponentContainerService, IImageRecorderService, ICpuScheduler
    {
        private static readonly ILogger mLogger = LogManager.GetLogger<ImageRecorderService>();

        /// <summary>
        /// Lock holder for image values; every recording in RecordNow runs through its
        /// LockExecuteRelease with the value as the key.
        /// </summary>
        private IImageAccessLocker mImageManager;

        /// <summary>
        /// Replaced on each RefreshThreads; the worker loop checks it, and its token ends the
        /// blocking wait on the queue.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        private ProcessorLockedThread mRecorderQueueThread;

        /// <summary>
        /// Stored by the CoresToUse setter and applied to the worker thread only when
        /// RefreshThreads creates it.
        /// </summary>
        private bool[] mCoresToUse;

        private System.Threading.ThreadPriority mThreadPriority;

        #region RecorderQueue

        private BlockingCollection<RecorderQueueItem> mRecorderQueue;

        public int RecorderQueueMaxSize => 256;

        /// <summary>
        /// Reports 0 while no queue exists, so bindings can read it before the collection is set.
        /// </summary>
        [Published]
        public int RecorderQueueCount => this.mRecorderQueue == null ? 0 : this.mRecorderQueue.Count;

        public void Enqueue(IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            // The check runs before the add and rejects a full queue; the check and the add are
            // separate steps, so concurrent callers can push it past the maximum. The message
            // always reports 256, not RecorderQueueMaxSize.
            if (this.mRecorderQueue.Count >= this.RecorderQueueMaxSize)
                throw new Exception(string.Format(Strings.RecorderQueueMaxSizeExceeded, 256));
            this.mRecorderQueue.Add(new RecorderQueueItem()
            {
                Recorder = recorder,
                RecorderTarget = recorderTarget,
                Value = value,
                LocalFilePath = localFilePath,
                RemoteRecorder = remoteRecorder,
                RemoteFilePath = remoteFilePath
            });
            this.OnPropertyChanged(nameof(RecorderQueueCount));
        }
        /// <summary>
        /// Runs on the caller's thread when called directly and on the worker thread for queued
        /// items; exceptions from the recorder go to the caller, and the worker logs them.
        /// </summary>
        public void RecordNow(IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            switch (recorderTarget)
            {
                case RecorderBlockTarget.Local:
                    this.mImageManager.LockExecuteRelease(value, (Action)(() => recorder.Record(value, localFilePath)), 10000);
                    break;
                case RecorderBlockTarget.Remote:
                    this.mImageManager.LockExecuteRelease(value, (Action)(() => recorder.RecordToRemote(value, remoteRecorder, remoteFilePath)), 10000);
                    break;
                case RecorderBlockTarget.LocalAndRemote:
                    // Local recording runs first; if it throws, the remote recording is not
                    // attempted.
                    this.mImageManager.LockExecuteRelease(value, (Action)(() =>
                    {
                        recorder.Record(value, localFilePath);
                        recorder.RecordToRemote(value, remoteRecorder, remoteFilePath);
                    }), 10000);
                    break;
                // An unknown target records nothing and throws nothing; it only logs a warning.
                default:
                    mLogger.Warn(nameof(RecordNow) + Strings.UnknownRecorderBlockTarget);
                    break;
            }

            // RecordNow does not change the queue, but on the worker thread the item has already
            // been taken, so this notification reflects the lower count.
            this.OnPropertyChanged(nameof(RecorderQueueCount));
        }

        #endregion RecorderQueue

        #region IScheduler

        protected override string GetServiceName() => Strings.RecorderQueueController;

        #region Start/Stop

        protected override void OnStart()
        {
            base.OnStart();
            this.RefreshThreads();
        }

        protected override void OnStop()
        {
            this.TerminateThreads();
        }

        #endregion Start/Stop

        #region RecorderQueue Thread

        private void RecorderQueueDoWorker()
        {
            // The outer loop restarts the consuming enumeration after any error other than
            // cancellation, so the worker keeps serving the queue until stop.
            while (this.cancellationTokenSource != null && !this.cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    // Blocks while the queue is empty and removes each item as it is yielded;
                    // cancelling the token ends the wait with OperationCanceledException.
                    foreach (var recorderItem in this.mRecorderQueue.GetConsumingEnumerable(this.cancellationTokenSource.Token))
                    {
                        try
                        {
                            this.RecordNow(recorderItem.Recorder, recorderItem.RecorderTarget, recorderItem.Value, recorderItem.LocalFilePath, recorderItem.RemoteRecorder, recorderItem.RemoteFilePath);
                        }
                        catch (Exception ex)
                        {
                            // A failed item is logged with its local path, and the loop moves on
                            // to the next item.
                            mLogger.ErrorException(Strings.CouldntRecorderImage + recorderItem.LocalFilePath, ex);
                        }

                    }
                }

                catch (OperationCanceledException)
                {
                    // canceling the waiting on the task because stop was called is an expected exception
                    return;
                }
                catch (Exception ex)
                {
                    mLogger.ErrorException(Strings.ExceptionOcurred, ex);
                }
            }
        }

        /// <summary>
        /// Cancelling first lets a worker blocked on the empty queue return on its own before
        /// AbortSafe is called with 5000.
        /// </summary>
        private void TerminateThreads()
        {
            if (this.cancellationTokenSource != null)
                this.cancellationTokenSource.Cancel();

            if (this.mRecorderQueueThread != null)
                this.mRecorderQueueThread.AbortSafe(5000);
        }

        #endregion RecorderQueue Thread

        #region ICpuScheduler

        /// <summary>
        /// Saved with the project; the setter only stores the mask, so call RefreshThreads to apply
        /// a change.
        /// </summary>
        [Saved]
        public bool[] CoresToUse
        {
            get
            {
                return this.mCoresToUse;
            }
            set
            {
                this.mCoresToUse = value;
            }
        }

        string ICpuScheduler.Name => "RecorderQueueController";

        [Saved]
        public ThreadPriority ThreadPriority
        {
            get
            {
                return this.mThreadPriority;
            }
            set
            {
                this.mThreadPriority = value;
            }
        }

        /// <summary>
        /// The old worker is stopped before the token source is replaced, so the cancel reaches the
        /// source that worker was waiting on; affinity, name and priority are set before Start.
        /// </summary>
        public void RefreshThreads()
        {
            this.TerminateThreads();

            this.cancellationTokenSource = new System.Threading.CancellationTokenSource();

            this.mRecorderQueueThread = new ProcessorLockedThread(new System.Threading.ThreadStart(this.RecorderQueueDoWorker));

            this.mRecorderQueueThread.Name = this.ServiceName;

            this.mRecorderQueueThread.SetProcessorAffinityMask(this.CoresToUse);

            this.mRecorderQueueThread.Priority = this.ThreadPriority;

            this.mRecorderQueueThread.Start(null);
        }

        #endregion ICpuScheduler

        #endregion IScheduler

        /// <summary>
        /// Holds one Enqueue call's arguments until the worker passes them unchanged to RecordNow.
        /// </summary>
        private class RecorderQueueItem
        {
            public IImageRecorder Recorder;

            public RecorderBlockTarget RecorderTarget;

            public object Value;

            public string LocalFilePath;

            public IRemoteRecorder RemoteRecorder;

            public string RemoteFilePath;
        }
    }
}
