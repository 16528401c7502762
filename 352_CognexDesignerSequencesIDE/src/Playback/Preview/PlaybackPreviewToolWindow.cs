/*
 * Hosts a playback preview tool window whose view model draws on the playback tool window's data
 * context and an optional custom data factory. When that context is not a preview source provider,
 * construction stops early and the window stays empty. Otherwise a view model is created at
 * construction and again whenever the layout becomes visible, and it is disposed when the layout
 * is hidden. Ctrl with an arrow key cycles through bursts or acquisitions with wraparound, and
 * closing disposes the hosted content element.
 */
namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Controls;
    using Cognex.Designer.IDE.ToolWindows.Internal;
    using System;
    using System.ComponentModel;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using MefImports = System.Composition;

    /// <summary>
    /// Interaction logic for PlaybackPreviewToolWindow.xaml.
    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolName)]
    [MefImports.Shared]
    public partial class PlaybackPreviewToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// The name of this tool.
        /// </summary>
        public const string ToolName = "playbackpreview";

        private readonly IAcquisitionCustomDataFactory _customDataFactory;
        private readonly IPlaybackPreviewSourceProvider _sourceProvider;
        private PlaybackPreviewViewModel _window;

        [MefImports.ImportingConstructor]
        public PlaybackPreviewToolWindow(PlaybackToolWindow playbackToolWindow, IDevEnvModeProvider devEnvModeProvider, [MefImports.Import(AllowDefault = true)] IAcquisitionCustomDataFactory customDataFactory)
            : base(devEnvModeProvider)
        {
            // With AllowDefault the import may be null; it is stored and passed to every view
            // model unchanged.
            _customDataFactory = customDataFactory;

            InitializeComponent();

            // The as-cast yields null when the playback window's data context is of another type.
            _sourceProvider = playbackToolWindow.DataContext as IPlaybackPreviewSourceProvider;

            if (_sourceProvider == null)  // playback tool might not exist, if playback feature not in project
            {
                return;
            }

            ContentId = "playbackpreview";
            Name = "playbackpreview";
            // Registered only after a source provider is found, so an empty window never rebuilds
            // a view model.
            PropertyChanged += OnPropertyChanged;

            CreateViewModel();
        }

        protected override void OnClose()
        {
            // GetChild throws for an index beyond the child count, hence the check before reading
            // child 0.
            if (VisualTreeHelper.GetChildrenCount(ContentControl) > 0)
            {
                var presenter = VisualTreeHelper.GetChild(ContentControl, 0) as ContentPresenter;
                if (presenter != null)
                {
                    (VisualTreeHelper.GetChild(presenter, 0) as IDisposable)?.Dispose();
                }
            }

            base.OnClose();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IsActive):
                    FocusPreview();
                    break;
                case nameof(IsLayoutVisible):
                    if (IsLayoutVisible)
                    {
                        // Each visible transition builds a fresh view model, since the hidden
                        // branch disposes the old one.
                        CreateViewModel();
                    }
                    else
                    {
                        _window?.Dispose();
                        _window = null;
                        // Cleared so bindings stop referring to the disposed view model.
                        DataContext = null;
                    }
                    break;
            }
        }


        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                int newAcq, newBurst;
                switch (e.Key)
                {
                    case Key.Up:
                    case Key.Down:
                        // A missing or empty array would make the lookup or the modulo below throw.
                        if (_window.Bursts == null || _window.Bursts.Length == 0)
                        {
                            return;
                        }

                        newBurst = Array.IndexOf(_window.Bursts, _window.SelectedBurst);
                        // Adding the length keeps the sum non-negative before the modulo, since
                        // the C# remainder takes the dividend's sign. With 3 bursts and index 0,
                        // Up gives (0-1+3)%3 = 2, the last burst; with index 2, Down gives
                        // (2+1+3)%3 = 0. A burst not found in the array (index -1) moves to index
                        // 0 on Down.
                        newBurst = (newBurst + ((e.Key == Key.Up) ? -1 : 1) + _window.Bursts.Length) % _window.Bursts.Length;
                        _window.SelectedBurst = _window.Bursts[newBurst];
                        break;
                    case Key.Left:
                    case Key.Right:
                        if (_window.Acquisitions == null || _window.Acquisitions.Length == 0)
                        {
                            return;
                        }

                        newAcq = Array.IndexOf(_window.Acquisitions, _window.SelectedAcquisition);
                        // Same wraparound as for bursts: Left steps back and Right steps forward.
                        newAcq = (newAcq + ((e.Key == Key.Left) ? -1 : 1) + _window.Acquisitions.Length) % _window.Acquisitions.Length;
                        _window.SelectedAcquisition = _window.Acquisitions[newAcq];
                        break;
                    default:
                        return;
                }

                // Only arrow keys reach here; other keys return unhandled so they keep routing.
                e.Handled = true;
            }
        }


        private void FocusPreview()
        {
            // Runs on every IsActive change, including deactivation, which must not pull focus.
            if (!IsActive)
            {
                return;
            }

            Focus();

            // Keyboard focus is set too, so Ctrl+arrow presses reach this window.
            Keyboard.Focus(this);
        }


        /// <summary>
        /// Create the view model for this tool.
        /// </summary>
        private void CreateViewModel()
        {
            // The same instance goes to the field and the data context, so key handling and
            // bindings share it.
            DataContext = _window = new PlaybackPreviewViewModel(DevEnvModeProvider, _sourceProvider, _customDataFactory);
        }
    }
}
