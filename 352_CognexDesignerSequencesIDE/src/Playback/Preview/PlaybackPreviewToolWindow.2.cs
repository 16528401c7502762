/*
 * Shared tool window, exported under the name "playbackpreview", that hosts a playback preview
 * view model. The view model is created when the layout becomes visible, and disposed and cleared
 * when it is hidden. Closing the window disposes the hosted view first. Control plus an arrow key
 * steps the selected acquisition or burst, wrapping at either end.
 */
using System;
using System.ComponentModel;
using System.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    [ExportToolWindow(ToolWindowName = "playbackpreview")]
    [Shared]
    public partial class PlaybackPreviewToolWindow : ToolViewModelBase
    {
        protected override void OnClose()
        {
            // GetChild throws on an index past the child count, so the count is checked first.
            if (VisualTreeHelper.GetChildrenCount(ContentControl) > 0)
            {
                var child = VisualTreeHelper.GetChild(ContentControl, 0) as ContentPresenter;
                if (child != null)
                {
                    // The presenter's first child is the hosted view, and it is disposed only if
                    // it implements IDisposable.
                    var disposable = VisualTreeHelper.GetChild(child, 0) as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            // The base close runs after the view is disposed.
            base.OnClose();
        }

        void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var text = e.PropertyName;
            if (text == nameof(ContentId))
            {
                FocusIfActive();
            }
            else if (text == "IsLayoutVisible")
            {
                UpdateViewModel();
            }
        }

        /// <summary>
        /// Clearing DataContext after Dispose stops the bindings from keeping hold of the disposed
        /// view model.
        /// </summary>
        void UpdateViewModel()
        {
            if (IsLayoutVisible)
            {
                InitializeViewModel();
                return;
            }
            if (playbackPreviewViewModel != null)
            {
                playbackPreviewViewModel.Dispose();
            }
            playbackPreviewViewModel = null;
            DataContext = null;
        }

        void FocusIfActive()
        {
            if (IsActive)
            {
                Focus();
                Keyboard.Focus(this);
            }
        }

        void InitializeViewModel()
        {
            DataContext = playbackPreviewViewModel = new PlaybackPreviewViewModel(this.DevEnvModeProvider, devenvMgr, im);
        }

        void HandlePreviewKeyDown(object sender, KeyEventArgs e)
        {
            // This is an exact match, so Ctrl+Shift and other combinations fall through unhandled.
            var modifiers = Keyboard.Modifiers;
            if (modifiers != ModifierKeys.Control)
            {
                return;
            }
            var key = e.Key;
            int num;
            int num2;
            switch (key)
            {
                case Key.Left:
                case Key.Right:
                    // A null or empty list leaves the key unhandled.
                    if (playbackPreviewViewModel.Acquisitions == null || playbackPreviewViewModel.Acquisitions.Length == 0)
                        break;
                    // IndexOf returns -1 when the selection is not in the array. With 3 items,
                    // Right then gives (-1+1+3)%3=0, the first item, and Left gives (-1-1+3)%3=1.
                    num2 = Array.IndexOf(playbackPreviewViewModel.Acquisitions, playbackPreviewViewModel.SelectedAcquisition);
                    num = e.Key == Key.Left ? -1 : 1;
                    // Adding Length keeps the dividend non-negative, because C# % keeps the sign.
                    // With 3 items, Left from index 0 gives (0-1+3)%3=2 and wraps to the last
                    // item.
                    num2 = (num2 + num + playbackPreviewViewModel.Acquisitions.Length) % playbackPreviewViewModel.Acquisitions.Length;
                    playbackPreviewViewModel.SelectedAcquisition = playbackPreviewViewModel.Acquisitions[num2];
                    // Marking the key handled stops it from being routed further.
                    e.Handled = true;
                    break;
                case Key.Up:
                case Key.Down:
                    if (playbackPreviewViewModel.Bursts == null || playbackPreviewViewModel.Bursts.Length == 0)
                        break;
                    num2 = Array.IndexOf(playbackPreviewViewModel.Bursts, playbackPreviewViewModel.SelectedBurst);
                    // Up steps back through the bursts and Down steps forward, wrapping the same
                    // way as acquisitions.
                    num = e.Key == Key.Up ? -1 : 1;
                    num2 = (num2 + num + playbackPreviewViewModel.Bursts.Length) % playbackPreviewViewModel.Bursts.Length;
                    playbackPreviewViewModel.SelectedBurst = playbackPreviewViewModel.Bursts[num2];
                    e.Handled = true;
                    break;
            }
        }
    }
}
