/*
 * Hosts a playback preview tool window that builds a PlaybackPreviewViewModel when its layout
 * becomes visible and disposes it when hidden, using it as the DataContext. Property changes drive
 * this: a visibility change rebuilds or tears down the view model, and another property change
 * moves keyboard focus here while the window is active. With Control held, arrow keys step through
 * the view model's acquisitions and bursts, wrapping at either end. Closing disposes any
 * disposable view shown in the content before the base close runs.
 */
using System;
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    [Shared]
    [ExportToolWindow(ToolWindowName = "playbackpreview")]
    public partial class PlaybackPreviewToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// Null while the layout is hidden; the key handler and the DataContext both use this
        /// instance.
        /// </summary>
        private PlaybackPreviewViewModel _viewModel;

        #region Overrides

        protected override void OnClose()
        {
            // If current content has disposable resource (e.g. gui view is there, gets removed first)
            if (VisualTreeHelper.GetChildrenCount(ContentControl) > 0)
            {
                // Only the first child of the first presenter is checked, so a disposable view
                // nested deeper or placed later is not disposed here.
                if (VisualTreeHelper.GetChild(ContentControl, 0) is ContentPresenter child && VisualTreeHelper.GetChild(child, 0) is IDisposable disposableView)
                {
                    disposableView.Dispose();
                }
            }

            base.OnClose();
        }

        #endregion

        #region Event Handler

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "UNREADABLE_PROPERTY_NAME")
            {
                FocusIfActive();
            }
            else if (e.PropertyName == nameof(IsLayoutVisible))
            {
                UpdatePreview();
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // True only when Control is the sole modifier; Ctrl+Shift or no modifier leaves the
            // arrow keys to normal handling.
            var viewIsActive = (Keyboard.Modifiers == (ModifierKeys.Control));

            if (viewIsActive)
            {
                var viewModel = _viewModel;
                switch (e.Key)
                {
                    case Key.Left: // <= Previous Acquisition
                    case Key.Right: // => Next Acquisition
                        if (viewModel.Acquisitions == null || viewModel.Acquisitions.Length == 0)
                            break;
                        // IndexOf gives -1 when the selection is not in the array, so Right then
                        // selects index 0.
                        int currentAcqIndex = System.Array.IndexOf(viewModel.Acquisitions, viewModel.SelectedAcquisition);
                        int directionX = (e.Key == Key.Left) ? -1 : 1;
                        // Adding the length keeps the sum non-negative before the modulo, so
                        // stepping wraps around: with 5 acquisitions, Left from index 0 gives (0 -
                        // 1 + 5) % 5 = 4. A missing or empty array is skipped above.
                        int newAcqIndex = (currentAcqIndex + directionX + viewModel.Acquisitions.Length) % viewModel.Acquisitions.Length;
                        viewModel.SelectedAcquisition = viewModel.Acquisitions[newAcqIndex];
                        e.Handled = true;
                        break;
                    case Key.Down: // Down => Next Burst
                    case Key.Up: // Up => Previous Burst
                        if (viewModel.Bursts == null || viewModel.Bursts.Length == 0)
                            break;
                        int currentBurstIndex = System.Array.IndexOf(viewModel.Bursts, viewModel.SelectedBurst);
                        int directionY = (e.Key == Key.Down) ? 1 : -1;
                        // Same wrapping as for acquisitions: with 3 bursts, Down from index 2
                        // gives (2 + 1 + 3) % 3 = 0.
                        int newBurstIndex = (currentBurstIndex + directionY + viewModel.Bursts.Length) % viewModel.Bursts.Length;
                        viewModel.SelectedBurst = viewModel.Bursts[newBurstIndex];
                        e.Handled = true;
                        break;
                }
            }
        }


        #endregion

        #region Methods

        private void UpdatePreview()
        {
            if (IsLayoutVisible)
            {
                CreatePreviewViewModel();
            }
            else if (_viewModel != null)
            {
                // The view model is disposed first to release its resources, then DataContext is
                // cleared so bindings drop the disposed instance.
                _viewModel.Dispose();
                _viewModel = null;

                DataContext = null;
            }
        }

        private void CreatePreviewViewModel()
        {
            DataContext = _viewModel = new PlaybackPreviewViewModel(DevEnvModeProvider, verticalToolBar, horizontalToolBar);
        }

        private void FocusIfActive()
        {
            if (IsActive)
            {
                Focus();
                // Both logical and keyboard focus are set so key presses route to this window.
                Keyboard.Focus(this);
            }
        }
        #endregion
    }
}
