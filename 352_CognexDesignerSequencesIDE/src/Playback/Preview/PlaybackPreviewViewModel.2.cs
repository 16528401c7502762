/*
 * Follows a chain from a preview source to its selected frame, that frame's bursts, the selected
 * burst, its acquisitions and the selected acquisition, which is pushed into
 * AcquisitionPreviewViewModel. Each private setter detaches the change handler from the old
 * object, stores the new one, refreshes the next level down and then attaches the handler. The
 * list for each level is rebuilt on every change, and each entry is labelled with its one-based
 * position. IsEnabled combines the development mode with whether any acquisitions exist.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences.IDE.Playback;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    internal class PlaybackPreviewViewModel : ViewModelBase
    {
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IPlaybackPreviewSourceProvider _playbackPreviewSourceProvider;

        /// <summary>
        /// Null whenever no burst is selected, which also makes HasAcquisitions false.
        /// </summary>
        private KeyValuePair<Acquisition, string>[] _acquisitions;
        private KeyValuePair<Burst, string>[] _bursts;
        private Frame _frame;
        private IPlaybackPreviewSource _playbackPreviewSource;
        /// <summary>
        /// Nullable so that having no selection differs from holding a default pair.
        /// </summary>
        private KeyValuePair<Acquisition, string>? _selectedAcquisition;
        private KeyValuePair<Burst, string>? _selectedBurst;

        public IAcquisitionPreviewViewModel AcquisitionPreviewViewModel { get; }

        /// <summary>
        /// Whether or not the given mode is prepared to show the playback preview.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // Only these two modes can enable the preview; every other mode gives false even
                // when acquisitions exist.
                switch (_modeProvider.Mode)
                {
                    case DevEnvMode.UIDesign:
                    case DevEnvMode.WatchMetrics:
                        return HasAcquisitions;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// These are the bursts for the current custom analysis, with the correct display name.
        /// There should usually be only one, but users could manually create multiple.
        /// </summary>
        public KeyValuePair<Burst, string>[] Bursts
        {
            get { return _bursts; }
            private set
            {
                // This is a reference check: RefreshBurst always builds a new array with ToArray,
                // so any non-null refresh passes it, and only null replacing null returns early.
                if (value == _bursts)
                    return;
                _bursts = value;
                OnPropertyChanged(nameof(Bursts));
                // Selection resets to the first burst, or to null when the list is null or empty,
                // and that cascades into RefreshAcquisition through SelectedBurst.
                SelectedBurst = Bursts?.Any() == true ? Bursts.First() : (KeyValuePair<Burst, string>?)null;
            }
        }

        /// <summary>
        /// These are the acquisitions for the current burst, with the correct display name.
        /// There may be images for more than one imaging device, and there may be more than one
        /// image from a given device.
        /// </summary>
        public KeyValuePair<Acquisition, string>[] Acquisitions
        {
            get { return _acquisitions; }
            private set
            {
                if (value == _acquisitions)
                    return;
                _acquisitions = value;
                OnPropertyChanged(nameof(Acquisitions));
                // HasAcquisitions and IsEnabled are computed from this array, so bindings on them
                // must be told too.
                OnPropertyChanged(nameof(HasAcquisitions));
                OnPropertyChanged(nameof(IsEnabled));
                SelectedAcquisition = Acquisitions?.Any() == true ? Acquisitions.First() : (KeyValuePair<Acquisition, string>?)null;
            }
        }

        /// <summary>
        /// True if there is at least one acquisition to preview. This can be a simple image+device
        /// combination, or more complex, as long as there is a preview component available for the
        /// acquisition.
        /// </summary>
        public bool HasAcquisitions => Acquisitions?.Any() == true;

        /// <summary>
        /// Holds the selected burst.
        /// </summary>
        public KeyValuePair<Burst, string>? SelectedBurst
        {
            get { return _selectedBurst; }
            set
            {
                // Pairs compare by field, so the same burst with the same label counts as
                // unchanged and nothing is rebuilt.
                if ((value == null && _selectedBurst == null)
                    || (value != null && value.Equals(_selectedBurst)))
                    return;

                // The handler is detached before replacing the burst so that later edits to the
                // old burst's images trigger no refresh; Images must implement
                // INotifyCollectionChanged or the cast throws.
                if (_selectedBurst.HasValue)
                    ((INotifyCollectionChanged)_selectedBurst.Value.Key.Images).CollectionChanged -= OnBurstContentsChanged;
                _selectedBurst = value;
                // Acquisitions are rebuilt before the SelectedBurst notification, so listeners
                // already see the new burst's images when it is raised.
                RefreshAcquisition();
                if (_selectedBurst.HasValue)
                    ((INotifyCollectionChanged)_selectedBurst.Value.Key.Images).CollectionChanged += OnBurstContentsChanged;

                OnPropertyChanged(nameof(SelectedBurst));
            }
        }

        /// <summary>
        /// Holds the selected acquisition.
        /// </summary>
        public KeyValuePair<Acquisition, string>? SelectedAcquisition
        {
            get { return _selectedAcquisition; }
            set
            {
                if ((value == null && _selectedAcquisition == null)
                    || (value != null && value.Equals(_selectedAcquisition)))
                    return;

                _selectedAcquisition = value;
                // A cleared selection sets the preview model to null.
                AcquisitionPreviewViewModel.Model = _selectedAcquisition?.Key;
                OnPropertyChanged(nameof(SelectedAcquisition));
            }
        }

        /// <summary>
        /// Write-only; swapping the source moves the PropertyChanged subscription and reloads the
        /// frame at once, without waiting for a SelectedFrame change.
        /// </summary>
        private IPlaybackPreviewSource FilmstripViewModel
        {
            set
            {
                if (_playbackPreviewSource != null)
                    _playbackPreviewSource.PropertyChanged -= OnFilmstripPropertyChanged;

                _playbackPreviewSource = value;
                RefreshFrame();

                if (_playbackPreviewSource != null)
                    _playbackPreviewSource.PropertyChanged += OnFilmstripPropertyChanged;
            }
        }

        private Frame Frame
        {
            set
            {
                // Frame.Bursts must implement INotifyCollectionChanged for this cast to succeed.
                if (_frame != null)
                    ((INotifyCollectionChanged)_frame.Bursts).CollectionChanged -= OnFrameBurstsChanged;
                _frame = value;
                RefreshBurst();
                if (_frame != null)
                    ((INotifyCollectionChanged)_frame.Bursts).CollectionChanged += OnFrameBurstsChanged;
            }
        }

        private void OnModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsEnabled));
        }

        /// <summary>
        /// Any change to the images, including a reorder, rebuilds the list and labels, and
        /// selection goes back to the first entry unless that entry equals the current one.
        /// </summary>
        private void OnBurstContentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshAcquisition();
        }

        private void OnFrameBurstsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshBurst();
        }

        private void OnPlaybackPreviewSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events from senders that are not providers, or about other properties, are ignored.
            var provider = sender as IPlaybackPreviewSourceProvider;
            if (provider == null)
                return;
            if (e.PropertyName != nameof(IPlaybackPreviewSourceProvider.PreviewSource))
                return;
            FilmstripViewModel = provider.PreviewSource;
        }

        private void OnFilmstripPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other source property changes are ignored, since only the selected frame feeds this
            // chain.
            if (e.PropertyName != nameof(IPlaybackPreviewSource.SelectedFrame))
                return;
            RefreshFrame();
        }

        private void RefreshFrame()
        {
            // A null source gives a null frame, which clears bursts, the selected burst,
            // acquisitions and the preview model in turn.
            Frame = _playbackPreviewSource?.SelectedFrame;
        }

        private void RefreshBurst()
        {
            // For example, a frame holding three bursts gives the labels "1", "2" and "3", in the
            // order of the frame's collection.
            Bursts = _frame?.Bursts.Select((burst, index) => new KeyValuePair<Burst, string>(
                burst, 
                string.Format("{0}", index + 1))).ToArray();
        }

        private void RefreshAcquisition()
        {
            // Labels count positions within the burst, not within each device, so two images from
            // one camera and one from another are labelled "1", "2" and "3".
            Acquisitions = _selectedBurst?.Key.Images.Select((acq, index) => new KeyValuePair<Acquisition, string>(
                acq, 
                string.Format("{0}", index + 1))).ToArray();
        }
    }
}
