/*
 * Applies a loaded demo configuration to an In-Sight display as a queue of steps that run one at a
 * time. Each step waits until the sensor is connected and not busy. The constructor queues loading
 * the job, then the image, then setting the custom view, and Configure starts the chain on the
 * current synchronization context. A step either finishes by itself or ends in a load-completed or
 * connect-completed event, whose handler calls ConfigureStep again. Once the queue is empty, the
 * form is maximized and the configurer lets go of its display.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Cognex.Explorer.Demos;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.Explorer.Demos
{
    public class DemoConfigurationConfigurer
    {
        private SolmetorInSightDisplay mDisplay;

        private readonly string mJob;
        private readonly string mImage;
        private readonly string mPlaybackFolder;
        private readonly bool mShouldOpenCustomView;
        /// <summary>
        /// Pending steps in run order. For a configuration with both a job and an image, this is
        /// LoadJob, LoadImage, SetCustomViewValue.
        /// </summary>
        private readonly Queue<Action> mActions;
        
        public DemoConfigurationConfigurer(SolmetorInSightDisplay display, DemoConfiguration configuration, bool shouldOpenCustomView)
        {
            mDisplay = display;
            mShouldOpenCustomView = shouldOpenCustomView;
            mActions = new Queue<Action>();

            var setJob = false;

            if (configuration.JobFilePath != null)
            {
                mJob = configuration.JobFilePath;
                mActions.Enqueue(LoadJob);
                setJob = true;
            }

            if (configuration.ImagePath != null)
            {
                mImage = configuration.ImagePath;
                mActions.Enqueue(LoadImage);
            }

            // The playback folder is kept only when a job is also being loaded.
            if (configuration.PlaybackDirectory != null)
            {
                if (setJob)
                {
                    mPlaybackFolder = configuration.PlaybackDirectory;
                }
            }

            // Always the last step. It calls ConfigureStep directly, which then finds the queue
            // empty and finishes.
            mActions.Enqueue(SetCustomViewValue);
        }

        public void Configure()
        {
            if (mPlaybackFolder != null)
            {
                mDisplay.Recorder.PlaybackFolder = mPlaybackFolder;
            }

            // Needs a SynchronizationContext on the calling thread, such as the UI thread. The
            // first step runs later from that context's queue rather than inside this call.
            SynchronizationContext.Current.Post(a => ConfigureStep(), null);
        }

        private void ConfigureStep()
        {
            if (mActions.Count > 0)
            {
                // When the sensor is not ready, IsReady has subscribed to an event whose handler
                // calls ConfigureStep again, so the step is retried later instead of dropped.
                if (IsReady())
                {
                    var action = mActions.Dequeue();
                    action();
                }
            }
            else
            {
                var form = mDisplay.FindForm(); 
                if (form != null)
                {
                    // Maximize form.
                    form.WindowState = FormWindowState.Maximized;
                }

                Cleanup();
            }
        }

        private void Cleanup()
        {
            mDisplay.ConnectCompleted -= ConnectCompleted;
            // After this the configurer holds no display and no steps, so later events cannot
            // drive it any further.
            mDisplay = null;
            mActions.Clear();
        }

        private bool IsReady()
        {
            if (mDisplay.InSight == null || mDisplay.InSight.State == SolmetorInSightState.Disconnected)
            {
                mDisplay.ConnectCompleted += ConnectCompleted;
                return false;
            }

            var ispClient = mDisplay.InSight.GetInternalIsp();
            if (ispClient.Busy)
            {
                mDisplay.InSight.LoadCompleted += LoadCompleted;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Subscribes before opening the job so that the completion event which moves the queue on
        /// is not missed.
        /// </summary>
        private void LoadJob()
        {
            mDisplay.InSight.LoadCompleted += LoadCompleted;
            mDisplay.Edit.OpenJobFromFile(mJob);
        }

        private void LoadImage()
        {
            mDisplay.InSight.LoadCompleted += LoadCompleted;
            mDisplay.Edit.OpenJobFromFile(mImage);
        }

        private void SetCustomViewValue()
        {
            mDisplay.ShowCustomView = mShouldOpenCustomView;
            ConfigureStep();
        }

        private void LoadCompleted(object sender, EventArgs e)
        {
            mDisplay.InSight.LoadCompleted -= LoadCompleted;
            ConfigureStep();
        }

        private void ConnectCompleted(object sender, EventArgs solmetorConnectCompletedEventArgs)
        {
            mDisplay.ConnectCompleted -= ConnectCompleted;
            ConfigureStep();
        }
    }
}
