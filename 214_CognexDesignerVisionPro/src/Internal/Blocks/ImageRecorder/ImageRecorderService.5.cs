/*
 * Records images either right away on the calling thread or later on one background worker thread.
 * Enqueue wraps its arguments in a RecordingWorkItem and adds it to RecordingWork, refusing once
 * RecorderQueueMaxSize items are waiting. WorkThread consumes that collection and hands each item
 * to RecordNow, which picks local, remote or both recorders. RefreshThreads builds a new
 * cancellation source and a worker pinned to the chosen cores, and StopThreads cancels that source
 * and then aborts the worker.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.VisionPro.ImageFile;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.ComponentModel;
using Cognex.Designer.Core;
using Cognex.VisionPro;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    [Layer(ApplicationLayer.Runtime, -10001)]
    internal partial class ImageRecorderService : ProjectComponentContainerService, IImageRecorderService, ICpuScheduler
    {
        /// <summary>
        /// Read from application settings on each access, so Enqueue checks against the limit the
        /// settings hold at that moment.
        /// </summary>
        public int RecorderQueueMaxSize
        {
            get
            {
                return Properties.Settings.Default.RecorderQueueMaxSize;
            }
        }

        private static ILogger Logger = LogManager.GetLogger<ImageRecorderService>();

        private readonly string cpuSchedulerName = Cognex.Designer.VisionPro.Properties.Resources.ImageRecording;

        public void Enqueue(IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            // The check happens before the add, so the queue holds at most
            // RecorderQueueMaxSize items; with a max of 100, the 101st item
            // throws.
            if (this.RecordingWork.Count >= RecorderQueueMaxSize)
            {
                //Enqueu fail
                throw new Exception(VisionProInternalResources.QueueOverloadMsg);
            }
            //add queue
            this.RecordingWork.Add(new RecordingWorkItem
            {
                recorder = recorder,
                recordTarget = recorderTarget,
                vpValue = value,
                localFilePath = localFilePath,
                remoteFilePath = remoteFilePath,
                remoteRecorder = remoteRecorder
            });
        }

        /// <summary>
        /// Exceptions from the recorder propagate to the caller; for queued items that is
        /// WorkThread, which logs them per item.
        /// </summary>
        public void RecordNow(IImageRecorder recorder, RecorderBlockTarget recorderTarget, object value, string localFilePath, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            switch (recorderTarget)
            {
                case RecorderBlockTarget.Local:
                    m_imageLocker.LockExecuteRelease(value, () => {
                        // Image accessible
                        recorder.Record(value, localFilePath);
                    }, 10000);
                    break;
                case RecorderBlockTarget.Remote:
                
                    m_imageLocker.LockExecuteRelease(value, () => {
                        // Image accessible
                        recorder.RecordToRemote(value, remoteRecorder, remoteFilePath);
                    }, 10000);
                    break;
                case RecorderBlockTarget.LocalAndRemote:
                    // Local recording runs first inside the same lambda, so if Record throws,
                    // RecordToRemote is not reached for that value.
                    m_imageLocker.LockExecuteRelease(value, () => {
                        // Image accessible
                        recorder.Record(value, localFilePath);
                        recorder.RecordToRemote(value, remoteRecorder, remoteFilePath);
                    }, 10000);
                    break;
                // An unknown target is only logged as a warning and nothing is recorded, so
                // WorkThread logs no error for it.
                default:
                    Logger.Warn(VisionProInternalResources.MSG_UnhandleEnumCase);
                    return;
            }
        }

        protected override string GetServiceName()
        {
            return VisionProInternalResources.ImageRecordingService;
        }

        protected override void OnStart()
        {
            base.OnStart();
            this.RefreshThreads();
        }

        protected override void OnStop()
        {
            this.StopThreads();
        }

        private void WorkThread()
        {
            // After an unexpected exception the outer loop re-enters the consuming enumeration, so
            // the worker keeps running until the token is cancelled.
            while (this.cancellationTokenSource != null && !this.cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    // Waits while the collection is empty and throws OperationCanceledException
                    // once the token is cancelled, which ends the thread through the catch below.
                    foreach (RecordingWorkItem item in RecordingWork.GetConsumingEnumerable(this.cancellationTokenSource.Token))
                    {
                        // The per-item try keeps one failed recording from stopping the consumer;
                        // that item is dropped after its error is logged.
                        try
                        {
                            RecordNow(item.recorder, item.recordTarget, item.vpValue, item.localFilePath, item.remoteRecorder, item.remoteFilePath);
                        }
                        catch (Exception e)
                        {
                            Logger.ErrorException(VisionProInternalResources.MSG_RecordinWork + item.localFilePath, e);
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // Nothing to do here.
                    return;
                }
                catch (Exception e)
                {
                    Logger.ErrorException(VisionProInternalResources.MSG_RecordingThreadNotKilled, e);
                }
            }
        }

        private void StopThreads()
        {
            if (this.cancellationTokenSource != null)
            {
                // Cancelling first lets the worker leave its blocking wait on its own before
                // AbortSafe is tried.
                this.cancellationTokenSource.Cancel();
            }

            if(Service_WorkThread != null)
            {
                // Try to abort the thread
                Service_WorkThread.AbortSafe(5000);
            }
        }

        /// <summary>
        /// Read only in RefreshThreads, so a change takes effect the next time the threads are
        /// rebuilt.
        /// </summary>
        [Saved]
        public bool[] CoresToUse { get; set; }

        string ICpuScheduler.Name
        {
            get { return this.cpuSchedulerName; }
        }

        /// <summary>
        /// Stops, and then restarts all threads.
        /// </summary>
        public void RefreshThreads()
        {
            StopThreads();

            // A new source is needed because StopThreads cancelled the old one and a cancelled
            // source stays cancelled; reusing it would end WorkThread at once.
            this.cancellationTokenSource = new CancellationTokenSource();
            this.Service_WorkThread = new ProcessorLockedThread(WorkThread);

            this.Service_WorkThread.Name = this.ServiceName;
            this.Service_WorkThread.Priority = ThreadPriority.BelowNormal;
            // CoresToUse is first sanitized against the physical core count, then turned into an
            // affinity mask that also takes hyper-threading into account.
            this.Service_WorkThread.ProcessorAffinityMask = ProcessorLockedThreadHelper.ToProcessorAffinityMask(ProcessorLockedThreadHelper.SanitizeCoresToUse(this.CoresToUse, CpuInfo.PhysicalCoreCount), CpuInfo.IsHyperThreadingEnabled);
            this.Service_WorkThread.Start(null);
        }

        private class RecordingWorkItem
        {
            public IImageRecorder recorder;

            public RecorderBlockTarget recordTarget;

            public object vpValue;

            public string localFilePath;

            public IRemoteRecorder remoteRecorder;

            public string remoteFilePath;
        }
    }
}
