/*
 * Captures images for playback when a task that is recording produces new results, and stores them
 * on disk as an image set. FindCameras collects the InSight devices among the application's child
 * components. FindTasks attaches a results provider to every Task in the sequence service. When a
 * provider reports changed results, RecordService_CallBack finds the matching task. For each of
 * that task's multi-camera blocks it downloads every vision image output over HTTP, saves it, and
 * places it in the image set by camera port. It then writes the set and raises RecordCompleted.
 * The three lists are shared state that these methods rebuild and read.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.InSight;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Diagnostics.Logging;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Cognex.Designer.InSight.IDE.Playback
{
    [Designer.Core.TypeName("Record")]
    [Layer(Cognex.Designer.Core.ObjectModel.Internal.ApplicationLayer.ExtensionApplication, -500000)]
    public partial class RecordService : ProjectComponentContainerService, IDisposable
    {
        /// <summary>
        /// Set once in the static constructor and shared by all instances.
        /// </summary>
        private static ILogger m_logger;

        /// <summary>
        /// Results providers owned by this service: created and subscribed in FindTasks, then
        /// unsubscribed and disposed only in RemoveHandlers.
        /// </summary>
        private List<ISequenceResultsProvider> m_analysisProviders;
        /// <summary>
        /// Rebuilt by FindCameras; used to size the empty image set and to match output pins to
        /// devices by handle name.
        /// </summary>
        private List<InSightDevice> m_cameras;
        /// <summary>
        /// Tasks looked up by name when a results provider raises its event.
        /// </summary>
        private List<Task> m_recordedTasks;

        public event RecordCompletedEventHandler RecordCompleted;

        /// <summary>
        /// Detaches and disposes every task results provider so no recording happens after the
        /// service stops.
        /// </summary>
        protected override void OnStop()
        {
            RemoveHandlers();
        }

        void IDisposable.Dispose()
        {
        }

        /// <summary>
        /// Clears the list first, so repeated calls replace the camera list rather than adding
        /// duplicates.
        /// </summary>
        private void FindCameras()
        {
            m_cameras.Clear();
            foreach (IProjectComponent component in ((ProjectComponentContainer)m_appUnderTest).ChildComponents)
            {
                InSightDevice item = component as InSightDevice;
                if (item != null)
                {
                    m_cameras.Add(item);
                }
            }
        }

        /// <summary>
        /// Any change to the application's components triggers a full rescan instead of applying
        /// only the added or removed items.
        /// </summary>
        private void AppUnderTest_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            FindCameras();
        }

        /// <summary>
        /// Disposes the previous providers before rescanning, so a task is never subscribed twice.
        /// The provider list and task list grow in step, one entry per Task.
        /// </summary>
        private void FindTasks()
        {
            RemoveHandlers();
            m_recordedTasks.Clear();
            foreach (IProjectComponent component in SequenceService.ChildComponents)
            {
                Task item = component as Task;
                if (item != null)
                {
                    ISequenceResultsProvider resultsProvider = m_resultsProviderFactory.CreateResultsProviderFor(item);
                    resultsProvider.ResultsChanged += new EventHandler(RecordService_CallBack);
                    m_analysisProviders.Add(resultsProvider);
                    m_recordedTasks.Add(item);
                }
            }
        }

        private void FindTasks(object sender, NotifyCollectionChangedEventArgs e)
        {
            FindTasks();
        }

        private void RemoveHandlers()
        {
            foreach (ISequenceResultsProvider current in m_analysisProviders)
            {
                // A newly built delegate still removes the earlier subscription, because delegate
                // equality compares the target and the method.
                current.ResultsChanged -= new EventHandler(RecordService_CallBack);
                current.Dispose();
            }
            m_analysisProviders.Clear();
        }

        /// <summary>
        /// Runs for every results change of every subscribed task. It returns early unless the
        /// sender is a provider whose block name matches a task that is currently recording.
        /// </summary>
        private void RecordService_CallBack(object sender, EventArgs e)
        {
            ISequenceResultsProvider results = sender as ISequenceResultsProvider;
            if (results == null)
            {
                return;
            }

            string taskName = results.Results.BlockName;
            // If several tasks share a name, only the first one in the list is used.
            Task selectedTask = m_recordedTasks.FirstOrDefault<Task>(t => t.Name == taskName);
            if (selectedTask == null || !selectedTask.IsRecording)
            {
                return;
            }

            try
            {
                string path = selectedTask.PlaybackDirectory;
                // Starts with an empty entry per known camera; the placeholders are filled or
                // extended below.
                ImageSet imageSet = ImageSet.GetEmptyImageSet(m_cameras.ToArray());
                foreach (IProjectComponent component in selectedTask.ChildComponents)
                {
                    MultiCameraBlock current = component as MultiCameraBlock;
                    if (current == null)
                    {
                        continue;
                    }

                    // A separate provider is created for each block's results and disposed in the
                    // finally block, even if a download fails.
                    IBlockResultsProvider provider2 = m_resultsProviderFactory.CreateResultsProviderFor(current);
                    try
                    {
                        IGetDevice device = current;
                        foreach (KeyValuePair<string, Cognex.Designer.Sequences.Pin> pair in current.Outputs)
                        {
                            // Only outputs whose pin type is Image are captured; all other pins
                            // are skipped.
                            if (pair.Value.Type != typeof(Image))
                            {
                                continue;
                            }

                            // Maps the output pin key to a device name, which must equal a known
                            // camera's handle name; otherwise the pin is skipped.
                            string deviceName = (string)device.GetDevice(pair.Key);
                            InSightDevice item = m_cameras.FirstOrDefault<InSightDevice>(d => d.Handle.Name == deviceName);
                            if (item == null)
                            {
                                continue;
                            }

                            int cameraPort = item.CameraPort;
                            Ref @ref = provider2.Results.OutputPinResults[pair.Key] as Ref;
                            // Only references with content type "text/x-vision" are downloaded; a
                            // null or other reference produces no image.
                            if (@ref != null && @ref.ContentType == "text/x-vision")
                            {
                                string resourcePath = item.InSight.CogSocket.MakeHttpUrl(@ref.Url);
                                System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)item.InSight.CogSocket.GetImageByHttp(resourcePath, null, null, null, null, null, null, null);
                                try
                                {
                                    string downloadedImagePath = (string)PlaybackImage.CreateNewFileName(path, "img");
                                    // Skips saving when no file name could be generated or the
                                    // file already exists, so an existing image is never
                                    // overwritten.
                                    if (!string.IsNullOrEmpty(downloadedImagePath) && !File.Exists(downloadedImagePath))
                                    {
                                        bitmap.Save(downloadedImagePath);
                                        CameraImages images = imageSet.CameraImages.FirstOrDefault<CameraImages>(c => c.CameraIndex == cameraPort);
                                        // The first image for a camera replaces its placeholder,
                                        // and later ones are appended. For example, two outputs on
                                        // camera port 1 give one filled placeholder followed by a
                                        // second entry.
                                        if (images.Images.Count == 1 && images.Images[0].IsPlaceholder)
                                        {
                                            images.Images[0].Path = downloadedImagePath;
                                        }
                                        else
                                        {
                                            images.Add(new PlaybackImage
                                            {
                                                Path = downloadedImagePath
                                            });
                                        }
                                    }
                                }
                                finally
                                {
                                    if (bitmap != null)
                                    {
                                        bitmap.Dispose();
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (provider2 != null)
                        {
                            provider2.Dispose();
                        }
                    }
                }

                // The set is written and the event raised only if a file name for the set can be
                // generated.
                string str2 = (string)ImageSet.CreateNewFileName(path);
                if (!string.IsNullOrEmpty(str2))
                {
                    imageSet.FileName = str2;
                    imageSet.Write();
                    OnRecordComplete(selectedTask, imageSet);
                }
            }
            catch (Exception exception)
            {
                // Failures are logged and not rethrown. Image files saved before the failure stay
                // on disk even though no set is written.
                m_logger.ErrorException("Error occurred while saving the playback display.", exception);
            }
        }

        private void OnRecordComplete(Task currentTask, ImageSet imageSet)
        {
            // Copying the delegate to a local guards against it becoming null between the check
            // and the call.
            RecordCompletedEventHandler recordCompleted = this.RecordCompleted;
            if (recordCompleted != null)
            {
                recordCompleted(this, new RecordCompletedEventArgs(currentTask, imageSet));
            }
        }

        protected override string GetServiceName()
        {
            return "RecordService";
        }

        static RecordService()
        {
            m_logger = LogManager.GetLogger(typeof(RecordService));
        }

        /// <summary>
        /// Looks the service up by name on every access instead of caching it.
        /// </summary>
        private static Cognex.Designer.Sequences.Internal.SequenceService SequenceService
        {
            get
            {
                return (Cognex.Designer.Sequences.Internal.SequenceService)Host.Register.GetComponent("SequenceService");
            }
        }
    }
}
