/*
 * Records images either immediately on the caller's thread or later on one dedicated
 * processor-locked background thread. Callers of Enqueue add jobs to a shared blocking collection
 * after a length check, and QueueThread takes them out one at a time and hands each to RecordNow,
 * the same routine used for immediate recording. OnStart and RefreshThreads replace the worker
 * thread and its cancellation source, and OnStop only stops them. The saved priority and core
 * settings take effect only when the thread is rebuilt.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;

using CoreResources = Cognex.Designer.Core.Properties.Resources;
using VPResources = global::Cognex.Designer.VisionPro.Properties.Resources;
using NPS = Cognex.Designer.Core.ObjectModel.Internal.ApplicationLayer;


namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    [Layer(NPS.Project, ImageRecorderPriority)]
    internal class ImageRecorderService : ProjectComponentContainerService, IImageRecorderService, ICpuScheduler
    {
        public int RecorderQueueMaxSize
        {
            get { return recorderQueueMaxSize; }
        }

        public void Enqueue(
            IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            // The BlockingCollection was created without a bound, so this check is the only limit
            // on queue length. With MaxAllowedQueue at 20, adding fails once 20 jobs are waiting.
            if (jobQueue.Count >= RecorderQueueMaxSize)
                throw new Exception("Image recorder queue has reached its maximum size. Consider using a supplementary RecordAsync rule" +
                                    " or disabling one of recorders before resubmitting this recorder.");

                jobQueue.Add(new ImgRecJob
                {
                    ImageRecorder = recorder,
                    RecorderTarget = recorderTarget,
                    Value = value,
                    LocalFilePath = localFilePath,
                    RemoteRecorder = remoteRecorder,
                    RemoteFilePath = remoteFilePath
                });
        }

        /// <summary>
        /// Each branch runs the recording inside value.LockExecuteRelease with the LockTimeout of
        /// 10000. For LocalAndRemote, both writes happen inside a single locked call, so the value
        /// stays locked from the local write through the remote one.
        /// </summary>
        public void RecordNow(
            IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            switch (recorderTarget)
            {
                case RecorderBlockTarget.Local:
                    value.LockExecuteRelease(() => recorder.Record(value, localFilePath), LockTimeout);
                    break;

                case RecorderBlockTarget.Remote:
                    value.LockExecuteRelease(() => recorder.RecordToRemote(value, remoteRecorder, remoteFilePath), LockTimeout);
                    break;

                case RecorderBlockTarget.LocalAndRemote:
                    value.LockExecuteRelease(() =>
                    {
                        recorder.Record(value, localFilePath);
                        recorder.RecordToRemote(value, remoteRecorder, remoteFilePath);
                    }, LockTimeout);
                    break;

                // Any other target value only logs a warning: nothing is recorded and no exception
                // reaches the caller or the worker loop.
                default:
                    logger.Warn(VPResources.BlockTypeImageRecorderEmptyFilenameError);
                    break;
            }
        }

        protected override string GetServiceName()
        {
            return VPResources.ImageRecording;
        }

        protected override void OnStart()
        {
            base.OnStart();
            RefreshThreads();
        }

        protected override void OnStop()
        {
            StopThreads();
        }

        /// <summary>
        /// Worker loop. The inner try logs a failing job and moves on to the next one. The outer
        /// loop starts consuming again if another exception escapes the enumeration. The loop ends
        /// only when the token is cancelled, because GetConsumingEnumerable then throws
        /// OperationCanceledException, or when tokenSource is null.
        /// </summary>
        private void QueueThread()
        {
            while (tokenSource != null && !tokenSource.IsCancellationRequested)
            {
                try
                {
                    foreach (ImgRecJob imageRcdJob in jobQueue.GetConsumingEnumerable(tokenSource.Token))
                    {
                        try
                        {
                            RecordNow(
                                imageRcdJob.ImageRecorder, imageRcdJob.RecorderTarget, imageRcdJob.Value,
                                imageRcdJob.LocalFilePath, imageRcdJob.RemoteRecorder, imageRcdJob.RemoteFilePath);
                        }
                        catch (Exception e)
                        {
                            logger.ErrorException("Error while recording image " + imageRcdJob.LocalFilePath, e);
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // we are shutting down this thread now and we are OK with that.
                    break;
                }
                catch (Exception exception)
                {
                    logger.ErrorException("Error while recording image", exception);
                }
            }
        }

        /// <summary>
        /// The token is cancelled first so that a worker blocked waiting for a job wakes up and
        /// leaves its loop. The thread is then passed to AbortSafe with 5000. Both calls are
        /// skipped while no thread or token exists, so this is a no-op before the first start.
        /// </summary>
        private void StopThreads()
        {
            tokenSource?.Cancel();
            thread?.AbortSafe(5000);
        }

        /// <summary>
        /// Passed to SetProcessorAffinityMask only in RefreshThreads, so a new value needs another
        /// refresh to apply.
        /// </summary>
        [Saved]
        public bool[] CoresToUse { get; set; }

        string ICpuScheduler.Name
        {
            get { return ServiceName; }
        }

        [Saved]
        public ThreadPriority ThreadPriority { get; set; }

        /// <summary>
        /// Called by OnStart and usable at any time to apply new settings. The old worker is
        /// stopped before the new token and thread are created. jobQueue is not replaced, so jobs
        /// still waiting are picked up by the new thread.
        /// </summary>
        public void RefreshThreads()
        {
            StopThreads();
            tokenSource = new CancellationTokenSource();
            thread = new ProcessorLockedThread(QueueThread)
            {
                Name = ServiceName
            };
            thread.Priority = ThreadPriority;
            thread.SetProcessorAffinityMask(CoresToUse);
            thread.Start(null);
        }

        /// <summary>
        /// Shared between callers of Enqueue and the single worker thread, with no bound of its
        /// own.
        /// </summary>
        private readonly BlockingCollection<ImgRecJob> jobQueue = new BlockingCollection<ImgRecJob>();

        private readonly int recorderQueueMaxSize = MaxAllowedQueue;

        private CancellationTokenSource tokenSource;

        private ProcessorLockedThread thread;
        const int MaxAllowedQueue = 20;
        const int LockTimeout = 10000;
        /// <summary>
        /// Given to the Layer attribute on the class as this service's priority.
        /// </summary>
        const double ImageRecorderPriority = -10001d;
        private static readonly ILogger logger = LogManager.GetLogger<ImageRecorderService>();

        /// <summary>
        /// Holds the arguments of one Enqueue call so that the worker can later pass them unchanged
        /// to RecordNow.
        /// </summary>
        private class ImgRecJob
        {
            public IImageRecorder ImageRecorder;
            public RecorderBlockTarget RecorderTarget;
            public object Value;
            public string LocalFilePath;
            public IRemoteRecorder RemoteRecorder;
            public string RemoteFilePath;
        }
    }
}
