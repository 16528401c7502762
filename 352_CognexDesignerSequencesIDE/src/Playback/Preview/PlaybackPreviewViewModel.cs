/*
 * Keeps a playback preview in step with a preview source through a chain of selections: the
 * source's selected frame yields a labelled list of bursts, the selected burst yields a labelled
 * list of acquisitions, and the selected acquisition becomes the model of an acquisition preview
 * view model. Each level subscribes to change events on the level above (the provider's
 * PreviewSource, the source's SelectedFrame, the frame's Bursts, the burst's Images) and rebuilds
 * the level below. Each rebuilt list selects its first entry, so one change cascades down the
 * whole chain. The mode provider only decides whether the preview is enabled.
 */
namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.UI.Utils;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;

    internal class PlaybackPreviewViewModel : ViewModelBase
    {
        private readonly IDevEnvModeProvider _devEnvModeProvider;
        private readonly IPlaybackPreviewSourceProvider _previewSourceProvider;
        private KeyValuePair<Acquisition, string>[] _acquisitions;
        private KeyValuePair<Burst, string>[] _bursts;
        private Frame _frame;
        private IPlaybackPreviewSource _previewSource;
        private KeyValuePair<Acquisition, string>? _selectedAcquisition;
        private KeyValuePair<Burst, string>? _selectedBurst;
        private readonly IAcquisitionPreviewViewModel _acquisitionPreviewViewModel;

        /// <summary>
        /// Subscribes to both providers, then sets the source, which builds the frame, bursts,
        /// acquisitions and first selections at once. A null customDataFactory falls back to the
        /// default preview view model.
        /// </summary>
        public PlaybackPreviewViewModel(IDevEnvModeProvider devEnvModeProvider, IPlaybackPreviewSourceProvider previewSourceProvider, IAcquisitionCustomDataFactory customDataFactory)
        {
            _devEnvModeProvider = devEnvModeProvider ?? throw new ArgumentNullException(nameof(devEnvModeProvider));
            _previewSourceProvider = previewSourceProvider ?? throw new ArgumentNullException(nameof(previewSourceProvider));
            previewSourceProvider.PropertyChanged += OnPreviewSourceChanged;
            _devEnvModeProvider.ModeChanged += OnDevEnvModeChanged;

            _acquisitionPreviewViewModel = customDataFactory?.CreatePreviewViewModel() ?? new DefaultAcquisitionPreviewViewModel();
            FilmstripViewModel = (IPlaybackPreviewSource)previewSourceProvider.PreviewSource;
            // The event arguments are built here only to reuse the handler, which ignores them and
            // just raises IsEnabled for the starting mode.
            OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(_devEnvModeProvider.Mode, default(DevEnvMode)));
        }
        
        public IAcquisitionPreviewViewModel AcquisitionPreviewViewModel => _acquisitionPreviewViewModel;

        /// <summary>
        /// True only in Run or Program mode with at least one acquisition; any other mode gives
        /// false.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (_devEnvModeProvider.Mode == DevEnvMode.Run)
                {
                    return HasAcquisitions;
                }

                return _devEnvModeProvider.Mode == DevEnvMode.Program && HasAcquisitions; 
            }
        }

        public KeyValuePair<Burst, string>[] Bursts
        {
            get
            {
                return _bursts;
            }

            private set
            {
                // This is a reference comparison, and UpdateBursts always builds a new array. So
                // every rebuild passes this check unless the old and new values are both null.
                if (value == _bursts)
                {
                    return;
                }

                _bursts = value;
                OnPropertyChanged(nameof(Bursts));
                // Selecting the first burst, or null for an empty or null list, rebuilds the
                // acquisitions in turn. For example, a frame with three bursts gives labels #1, #2
                // and #3, and #1 becomes selected.
                SelectedBurst = Bursts?.Any() == true ? Bursts.First() : (KeyValuePair<Burst, string>?)null;
            }
        }

        public KeyValuePair<Acquisition, string>[] Acquisitions
        {
            get
            {
                return _acquisitions;
            }

            private set
            {
                if (value == _acquisitions)
                {
                    return;
                }

                _acquisitions = value;
                OnPropertyChanged(nameof(Acquisitions));
                // HasAcquisitions and IsEnabled are computed from this list, so bindings to them
                // must be told as well.
                OnPropertyChanged(nameof(HasAcquisitions));
                OnPropertyChanged(nameof(IsEnabled));
                SelectedAcquisition = Acquisitions?.Any() == true ? Acquisitions.First() : (KeyValuePair<Acquisition, string>?)null;
            }
        }
        
        public bool HasAcquisitions => Acquisitions?.Any() == true;
        
        public KeyValuePair<Burst, string>? SelectedBurst
        {
            get
            {
                return _selectedBurst;
            }

            set
            {
                // Skips the update when both values are null or the pairs are equal, so setting
                // the same burst again neither resubscribes nor rebuilds.
                if (value == null && _selectedBurst == null ||
                    value?.Equals(_selectedBurst) == true)
                {
                    return;
                }

                // Detaches from the old burst's images first, so its later changes no longer
                // rebuild this view model's list.
                if (_selectedBurst != null)
                {
                    ((INotifyCollectionChanged)_selectedBurst.Value.Key.Images).CollectionChanged -= OnBurstImagesChanged;
                }

                _selectedBurst = value;
                // Must follow the assignment, because UpdateAcquisitions reads _selectedBurst. It
                // also selects the new burst's first acquisition.
                UpdateAcquisitions();

                if (_selectedBurst != null)
                {
                    ((INotifyCollectionChanged)_selectedBurst.Value.Key.Images).CollectionChanged += OnBurstImagesChanged;
                }

                OnPropertyChanged(nameof(SelectedBurst));
            }
        }

        public KeyValuePair<Acquisition, string>? SelectedAcquisition
        {
            get
            {
                return _selectedAcquisition;
            }

            set
            {
                if (value == null && _selectedAcquisition == null ||
                    value?.Equals(_selectedAcquisition) == true)
                {
                    return;
                }

                _selectedAcquisition = value;
                // A null selection passes a null model, which clears the preview.
                AcquisitionPreviewViewModel.Model = _selectedAcquisition?.Key;

                OnPropertyChanged(nameof(SelectedAcquisition));
            }
        }

        /// <summary>
        /// Write-only; moves the SelectedFrame subscription from the old source to the new one and
        /// refreshes the frame from it.
        /// </summary>
        private IPlaybackPreviewSource FilmstripViewModel
        {
            set
            {
                if (_previewSource != null)
                {
                    _previewSource.PropertyChanged -= OnPreviewSourcePropertyChanged;
                }

                _previewSource = value;
                UpdateFrame();

                if (_previewSource != null)
                {
                    _previewSource.PropertyChanged += OnPreviewSourcePropertyChanged;
                }
            }
        }

        /// <summary>
        /// Moves the Bursts collection subscription to the new frame, then rebuilds the bursts even
        /// when the same frame is set again.
        /// </summary>
        private Frame Frame
        {
            set
            {
                if (_frame != null)
                {
                    ((INotifyCollectionChanged)_frame.Bursts).CollectionChanged -= OnFrameBurstsChanged;
                }

                _frame = value;

                if (_frame != null)
                {
                    ((INotifyCollectionChanged)_frame.Bursts).CollectionChanged += OnFrameBurstsChanged;
                }

                UpdateBursts();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing && AcquisitionPreviewViewModel is IDisposable disposable)
            {
                disposable.Dispose();
            }

            // Clearing the source cascades to a null frame, null bursts and no selected burst,
            // which detaches the frame and burst collection handlers. This happens whether or not
            // disposing is true.
            FilmstripViewModel = null;
            _previewSourceProvider.PropertyChanged -= OnPreviewSourceChanged;
            _devEnvModeProvider.ModeChanged -= OnDevEnvModeChanged;
        }

        private void OnPreviewSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only when a provider raises a change for PreviewSource; other properties and
            // senders are ignored.
            if (!(sender is IPlaybackPreviewSourceProvider provider) ||
                e.PropertyName != nameof(IPlaybackPreviewSourceProvider.PreviewSource))
            {
                return;
            }

            FilmstripViewModel = provider.PreviewSource; 
        }

        private void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsEnabled));
        }

        private void OnBurstImagesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateAcquisitions();
        }

        private void OnFrameBurstsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateBursts(); 
        }

        private void OnPreviewSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IPlaybackPreviewSource.SelectedFrame))
            {
                return;
            }

            UpdateFrame();
        }

        private void UpdateFrame()
        {
            // A null source or no selected frame gives a null frame, and that empties everything
            // below it.
            Frame = _previewSource?.SelectedFrame;
        }

        private void UpdateBursts()
        {
            // Labels are 1-based positions in the frame's Bursts. A null frame gives a null array,
            // not an empty one.
            Bursts = _frame?.Bursts.Select((burst, index) => new KeyValuePair<Burst, string>(burst, $"#{index + 1}")).ToArray();
        }

        private void UpdateAcquisitions()
        {
            // Builds the same kind of 1-based labels from the selected burst's Images. With no
            // selected burst the list is null, so HasAcquisitions becomes false.
            Acquisitions = _selectedBurst?.Key.Images.Select((acq, index) => new KeyValuePair<Acquisition, string>(acq, $"#{index + 1}")).ToArray();
        }
    }
}
