/*
 * Hosts a playback preview view model whose lifetime follows the window. The model is built when
 * the layout becomes visible, rebuilt when activation changes while visible, and disposed when the
 * window is hidden. Handlers on the window's own PropertyChanged drive this and give the window
 * keyboard focus when it is shown active. Ctrl plus the arrow keys steps through the model's
 * acquisitions and bursts with wraparound, and closing disposes the presented content if it is
 * disposable.
 */
using Cognex.Designer.Controls;
using Cognex.Designer.IDE.ToolWindows.Internal;
using System;
using System.ComponentModel;
using System.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    /// <summary>
    /// Interaction logic for PlaybackPreviewToolWindow.xaml
    /// </summary>
    [Shared]
    [ExportToolWindow(ToolWindowName = "playbackpreview")]
    public partial class PlaybackPreviewToolWindow : ToolViewModelBase
    {
        private PlaybackPreviewViewModel m_viewModel;

        public PlaybackPreviewToolWindow()
        {
            InitializeComponent();
            verticalToolBar.ManageToolBarTray();
            horizontalToolBar.ManageToolBarTray();
            PropertyChanged += OnPropertyChanged;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The equality test requires Control alone, so Ctrl+Shift or Ctrl+Alt with an arrow is
            // not handled here.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                switch (e.Key)
                {
                    case Key.Left:
                    case Key.Right:
                        // Ctrl+Left/Right cycles acquisitions; a missing or empty Acquisitions
                        // array is skipped, since the modulo below would divide by zero.
                        if (m_viewModel.Acquisitions == null || m_viewModel.Acquisitions.Length == 0)
                            break;
                        int acquisitionIndex = Array.IndexOf(m_viewModel.Acquisitions, m_viewModel.SelectedAcquisition);
                        // Adding the length before the modulo keeps the index non-negative: with
                        // three acquisitions, Left from index 0 gives (0 - 1 + 3) % 3 = 2, the
                        // last one, and a selection not in the array (IndexOf returns -1) moves
                        // Right to index 0.
                        acquisitionIndex = (acquisitionIndex + (e.Key == Key.Left ? -1 : 1) + m_viewModel.Acquisitions.Length) % m_viewModel.Acquisitions.Length;
                        m_viewModel.SelectedAcquisition = m_viewModel.Acquisitions[acquisitionIndex];
                        // Marking the preview event handled stops the key from reaching the
                        // focused child controls.
                        e.Handled = true;
                        break;

                    case Key.Up:
                    case Key.Down:
                        if (m_viewModel.Bursts == null || m_viewModel.Bursts.Length == 0)
                            break;
                        int index = Array.IndexOf(m_viewModel.Bursts, m_viewModel.SelectedBurst);
                        // Up steps back and Down steps forward through the bursts, wrapping the
                        // same way as the acquisitions.
                        index = (index + (e.Key == Key.Up ? -1 : 1) + m_viewModel.Bursts.Length) % m_viewModel.Bursts.Length;
                        m_viewModel.SelectedBurst = m_viewModel.Bursts[index];
                        e.Handled = true;
                        break;
                }
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IsLayoutVisible):
                    UpdateViewModel();
                    FocusIfActive();
                    break;

                case nameof(IsActive):
                    UpdateViewModel();
                    break;
            }
        }

        private void UpdateViewModel()
        {
            if (IsLayoutVisible)
            {
                CreateViewModel();
            }
            else
            {
                // When hidden, the model is disposed and cleared, and clearing DataContext
                // detaches the view's bindings from it.
                m_viewModel?.Dispose();
                m_viewModel = null;
                DataContext = null;
            }
        }

        private void CreateViewModel()
        {
            // Each call disposes any previous model before replacing it.
            m_viewModel?.Dispose();
            DataContext = m_viewModel = new PlaybackPreviewViewModel(DevEnvModeProvider, m_previewSourceProvider, m_templateProviders);
        }

        private void FocusIfActive()
        {
            if (IsActive)
            {
                // Giving the window keyboard focus lets its Ctrl+arrow key handling receive
                // presses.
                Focus();
                Keyboard.Focus(this);
            }
        }

        protected override void OnClose()
        {
            // Looks two levels into ContentControl's visual tree, expecting a ContentPresenter
            // whose first child is the presented view, and disposes that view if it implements
            // IDisposable before the base close runs.
            if (VisualTreeHelper.GetChildrenCount(ContentControl) > 0)
            {
                if (VisualTreeHelper.GetChild(ContentControl, 0) is ContentPresenter contentPresenter)
                {
                    (VisualTreeHelper.GetChild(contentPresenter, 0) as IDisposable)?.Dispose();
                }
            }
            base.OnClose();
        }
    }
}
