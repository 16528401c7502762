/*
 * Hosts a tool window that previews playback through a PlaybackPreviewViewModel, which is kept
 * both as PlaybackControl and as DataContext. The view model is built while the layout is visible,
 * and it is disposed and cleared otherwise. This choice is made again whenever the app's
 * popped-out state changes. With Control held alone, the arrow keys step the selected acquisition
 * (Left/Right) or burst (Up/Down), wrapping at either end. Closing disposes the presented content
 * before the base close runs.
 */
using Cognex.Designer.Base;
using Cognex.Designer.IDE.ToolWindows.Internal;
using System;
using System.ComponentModel;
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    /// <summary>
    /// Interaction logic for PlaybackPreviewToolWindow.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = "playbackpreview")]
    [Shared]
    public partial class PlaybackPreviewToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// Only the first child of a ContentPresenter is checked, and it is disposed only if it
        /// implements IDisposable; the base close runs in every case.
        /// </summary>
        protected override void OnClose()
        {
            // Find the presented control and dispose it.
            if (VisualTreeHelper.GetChildrenCount(ContentControl) > 0) {
                if (VisualTreeHelper.GetChild(ContentControl, 0) is ContentPresenter presenter && VisualTreeHelper.GetChild(presenter, 0) is IDisposable disposable) {
                    disposable.Dispose();
                }
            }
            base.OnClose();
        }
        
        private void HandleAppPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            string name = args.PropertyName;

            // An online change moves focus here only when this window is active, while a pop-out
            // change rebuilds or releases the view model.
            if (name == nameof(DevAppModeProvider.IsOnline))
            {
                FocusIfActive();
            }
            else if (name == nameof(DevAppModeProvider.IsPoppedOut))
            {
                InitViewModel();
            }
        }

        private void HandleKeyDown(object sender, KeyEventArgs eventargs)
        {
            // This is an exact match on the modifiers, so Ctrl+Shift+arrow falls through and
            // nothing is handled.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                int layerDir;
                int burstDir;

                switch (eventargs.Key)
                {
                    case Key.Left:
                        layerDir = -1;
                        break;

                    case Key.Right:
                        layerDir = 1;
                        break;

                    case Key.Up:
                    case Key.Down:
                        if (PlaybackControl.Bursts == null || PlaybackControl.Bursts.Length == 0)
                        {
                            return;
                        }
                        int oldBurstIndex = System.Array.IndexOf(PlaybackControl.Bursts, PlaybackControl.SelectedBurst);
                        burstDir = (eventargs.Key == Key.Up) ? -1 : 1;
                        // Adding the length keeps the sum non-negative before the modulo: with 3
                        // bursts at index 0, Up gives (0 - 1 + 3) % 3 = 2, the last burst. If the
                        // selected burst is not in the array, IndexOf gives -1, so Down gives (-1
                        // + 1 + 3) % 3 = 0, the first burst.
                        int newBurstIndex = (oldBurstIndex + burstDir + PlaybackControl.Bursts.Length) % PlaybackControl.Bursts.Length;
                        PlaybackControl.SelectedBurst = PlaybackControl.Bursts[newBurstIndex];
                        eventargs.Handled = true;
                        return;

                    default:
                        return;
                }

                if (PlaybackControl.Acquisitions == null || PlaybackControl.Acquisitions.Length == 0)
                {
                    return;
                }
                int oldIndex = System.Array.IndexOf(PlaybackControl.Acquisitions, PlaybackControl.SelectedAcquisition);
                // Same wrap as for bursts: with 5 acquisitions at index 4, Right gives (4 + 1 + 5)
                // % 5 = 0. A missing or empty array is skipped above.
                int newIndex = (oldIndex + layerDir + PlaybackControl.Acquisitions.Length) % PlaybackControl.Acquisitions.Length;
                PlaybackControl.SelectedAcquisition = PlaybackControl.Acquisitions[newIndex];

                eventargs.Handled = true;
            }
        }

        private void InitViewModel()
        {
            if (IsLayoutVisible)
            {
                CreateViewModel();
            }
            else
            {
                // The old view model is disposed before both references are cleared, so bindings
                // no longer see it.
                if (PlaybackControl is { } control)
                {
                    control.Dispose();
                }
                PlaybackControl = null;
                DataContext = null;
            }
        }

        private void CreateViewModel()
        {
            // The same new instance serves as PlaybackControl for key handling and as DataContext
            // for bindings.
            DataContext = PlaybackControl = new PlaybackPreviewViewModel(DevEnvModeProvider, SequenceProvider, Core);
        }

        private void FocusIfActive()
        {
            if (IsActive)
            {
                // Focus alone sets logical focus, and Keyboard.Focus also gives this window
                // keyboard focus so key presses go to it.
                Focus();
                Keyboard.Focus(this);
            }
        }
    }
}
