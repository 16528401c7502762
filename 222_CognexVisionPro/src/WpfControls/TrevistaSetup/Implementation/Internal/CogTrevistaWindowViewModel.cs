/*
 * Backs the Trevista setup window by creating the acquisition setup object for the owning Windows
 * Forms form and exposing commands for help, a single acquisition, and toggling continuous
 * acquisition. Each command is created lazily on first read and then reused. When stopping
 * continuous acquisition fails on a worker task, the error is marshalled back through the
 * dispatcher captured at construction before a message box is shown.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.VisionPro.WpfControls.Common.Helpers;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
    public class CogTrevistaWindowViewModel : NotificationObject
    {
        private readonly Dispatcher mUiDispatcher;
        private readonly Form mOwner;
        public LocalizationHelper Localization { get; } = new LocalizationHelper();

        public CogTrevistaWindowViewModel(Form owner)
        {
            // Captures the dispatcher of the constructing thread, so the view model must be
            // created on the UI thread for ShowErrorDialog to show its box there.
            mUiDispatcher = Dispatcher.CurrentDispatcher;
            mOwner = owner;

            AcqSetup = new CogTrevistaAcqSetup(mOwner);
        }

        private CogTrevistaAcqSetup mAcqSetup;
        public CogTrevistaAcqSetup AcqSetup
        {
            get => mAcqSetup;
            set => SetBackingField(ref mAcqSetup, value);
        }

        private bool mShowToolTips;
        public bool ShowToolTips
        {
            get => mShowToolTips;
            set => SetBackingField(ref mShowToolTips, value);
        }

        private ICommand mShowHelpCommand;
        /// <summary>
        /// Created on first access and cached, so every binding gets the same command instance.
        /// </summary>
        public ICommand ShowHelpCommand => mShowHelpCommand ?? (mShowHelpCommand = new DelegateCommand(OnShowHelpCommand));
        private void OnShowHelpCommand()
        {
            CogBrowsigator.ShowHelpHelper(null, "VisionPro.Documentation.chm", CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkAcqWizardHelpTopic"));
        }

        private ICommand mAcquireOnceCommand;
        public ICommand AcquireOnceCommand => mAcquireOnceCommand ?? (mAcquireOnceCommand = new DelegateCommand(OnAcquire));
        private void OnAcquire()
        {
            AcqSetup.AcquireOnce();
        }

        private ICommand mContinuousAcquireCommand;
        public ICommand ContinuousAcquireCommand => mContinuousAcquireCommand ?? (mContinuousAcquireCommand = new DelegateCommand(OnContinuousAcquire));
        private void OnContinuousAcquire()
        {
            // Acts as a toggle. Stopping runs on a thread-pool task so the UI thread is not held
            // while acquisition stops, while starting runs synchronously on the calling thread.
            if (AcqSetup.IsAcquiringContinuously)
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        AcqSetup.StopAcquireContinuous();
                    }
                    catch (Exception ex)
                    {
                        // The exception is caught inside the task because nothing observes the
                        // task, so it would otherwise never reach the user.
                        ShowErrorDialog(ex.Message);
                    }
                });
            }
            else
            {
                AcqSetup.BeginAcquireContinuous();
            }
        }
        private void ShowErrorDialog(string message, string caption = null)
        {
            // Falls back to the owner form's title when no caption, or only whitespace, is given.
            caption = string.IsNullOrWhiteSpace(caption) ? mOwner.Text : caption;
            // BeginInvoke queues the message box on the UI thread and returns at once, so the
            // worker task does not wait for the user to close it.
            mUiDispatcher.BeginInvoke((Action)(() =>
            MessageBox.Show(
                mOwner,
                message,
                caption,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error)));
        }
    }
}
