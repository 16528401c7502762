/*
 * View model for the loading screen that holds the progress bar's maximum and current values, each
 * stored through the base class's SetBackingField. It turns the interrupt command into an
 * Interrupted event that the window's owner can subscribe to.
 */
using System;
using System.Windows.Input;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.Controls.LoadingWindow
{
    public class LoadingScreenViewModel : NotifyObject
    {
        #region Events

        public event EventHandler Interrupted;

        #endregion

        #region Properties

        private int _progressBarMaxValue;

        public int ProgressBarMaxValue
        {
            get => _progressBarMaxValue;
            set => SetBackingField(ref _progressBarMaxValue, value);
        }

        private int _currentProgress;

        public int CurrentProgress
        {
            get => _currentProgress;
            set => SetBackingField(ref _currentProgress, value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read creates a new command that ignores its parameter and only raises Interrupted
        /// when executed.
        /// </summary>
        public ICommand InterruptCommand => new RelayCommand(_ => { OnInterrupted(); });

        #endregion

        #region Event Invokes

        protected virtual void OnInterrupted()
        {
            Interrupted?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
