/*
 * Drives a preview of one Frame through a chain of selections: frame, numbered bursts, selected
 * burst, numbered acquisitions, selected acquisition, which is pushed into
 * AcquisitionPreviewViewModel.Model. Each setter triggers the next step. Assigning Frame rebuilds
 * Bursts, a new Bursts array selects its first entry, SelectedBurst rebuilds Acquisitions, and a
 * new Acquisitions array selects its first entry. CollectionChanged handlers on the frame's Bursts
 * and on the selected burst's Images rebuild the lists on edits, and they are moved whenever the
 * frame or the burst changes. Dispose clears Frame, which detaches the frame handler and disposes
 * the current preview view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Filmstrip.Preview
{
    internal class PlaybackPreviewViewModel : INotifyPropertyChanged, IDisposable
    {
        private KeyValuePair<Acquisition, string>[] _acquisitions;
        private KeyValuePair<Burst, string>[] _bursts;
        private Frame _frame;

        private KeyValuePair<Acquisition, string>? _selectedAcquisition;
        private KeyValuePair<Burst, string>? _selectedBurst;
        private IAcquisitionPreviewViewModel _acquisitionPreviewViewModel;

        /// <summary>
        /// When null, or when it returns null, each new frame gets a
        /// DefaultAcquisitionPreviewViewModel.
        /// </summary>
        public IAcquisitionCustomDataFactory AcquisitionCustomDataFactory { get; set; }

        public IAcquisitionPreviewViewModel AcquisitionPreviewViewModel
        {
            get => _acquisitionPreviewViewModel;
            set
            {
                if (value == _acquisitionPreviewViewModel)
                    return;

                _acquisitionPreviewViewModel = value;
                OnPropertyChanged();
            }
        }

        public KeyValuePair<Burst, string>[] Bursts
        {
            get => _bursts;
            // The array reference is compared, and UpdateBursts always builds a new array, so any
            // change to the frame's bursts renotifies and reselects the first burst.
            private set
            {
                if (value == _bursts)
                    return;

                _bursts = value;
                OnPropertyChanged();

                // Assigning the first burst, or null for an empty or null list, starts the
                // acquisition rebuild through SelectedBurst.
                SelectedBurst = Bursts?.Any() == true ? Bursts.First() : (KeyValuePair<Burst, string>?) null;
                OnPropertyChanged(nameof(HasAnImage));
                OnPropertyChanged(nameof(HasMultipleImages));
            }
        }

        public KeyValuePair<Acquisition, string>[] Acquisitions
        {
            get => _acquisitions;
            private set
            {
                if (value == _acquisitions)
                    return;

                _acquisitions = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(HasAcquisitions));

                SelectedAcquisition = Acquisitions?.Any() == true ? Acquisitions.First() : (KeyValuePair<Acquisition, string>?) null;
                OnPropertyChanged(nameof(HasAnImage));
                OnPropertyChanged(nameof(HasMultipleImages));
            }
        }

        public bool HasAcquisitions => Acquisitions?.Any() == true;

        public KeyValuePair<Burst, string>? SelectedBurst
        {
            get => _selectedBurst;
            set
            {
                // Returns early when both are null or when burst and label both match, so an
                // unchanged selection does not rebuild Acquisitions.
                if ((!value.HasValue && !_selectedBurst.HasValue) ||
                    (value.HasValue && value.Value.Equals(_selectedBurst)))
                    return;

                // Images must implement INotifyCollectionChanged, because the cast is unchecked;
                // the handler is moved from the old burst to the new one.
                if (_selectedBurst.HasValue)
                {
                    ((INotifyCollectionChanged) _selectedBurst.Value.Key.Images).CollectionChanged -= AcquisitionsChanged;
                }

                _selectedBurst = value;
                UpdateAcquisitions();

                if (_selectedBurst.HasValue)
                {
                    ((INotifyCollectionChanged) _selectedBurst.Value.Key.Images).CollectionChanged += AcquisitionsChanged;
                }

                OnPropertyChanged();
            }
        }

        public KeyValuePair<Acquisition, string>? SelectedAcquisition
        {
            get => _selectedAcquisition;
            set
            {
                if ((!value.HasValue && !_selectedAcquisition.HasValue) ||
                    (value.HasValue && value.Value.Equals(_selectedAcquisition)))
                    return;

                _selectedAcquisition = value;

                // With no preview view model, the selection is stored but not pushed anywhere.
                if (AcquisitionPreviewViewModel != null)
                {
                    AcquisitionPreviewViewModel.Model = _selectedAcquisition?.Key;
                }

                OnPropertyChanged();
            }
        }

        public bool HasAnImage => _frame?.HasImages == true;

        /// <summary>
        /// HasAnImage is checked first so _frame is not dereferenced when null.
        /// </summary>
        public bool HasMultipleImages => HasAnImage && _frame.Images.Count() > 1;

        public Frame Frame
        {
            get => _frame;
            set
            {
                // The old preview view model and the handler belong to the outgoing frame, so they
                // are released before the swap.
                if (_frame != null)
                {
                    (AcquisitionPreviewViewModel as IDisposable)?.Dispose();
                    ((INotifyCollectionChanged) _frame.Bursts).CollectionChanged -= BurstsChanged;
                }

                _frame = value;
                // Created before UpdateBursts so that the cascading first-acquisition selection
                // sets Model on the new preview view model.
                AcquisitionPreviewViewModel = AcquisitionCustomDataFactory?.CreatePreviewViewModel() ??
                                              new DefaultAcquisitionPreviewViewModel();

                UpdateBursts();
                OnPropertyChanged(nameof(HasAnImage));
                OnPropertyChanged(nameof(HasMultipleImages));

                if (_frame != null)
                {
                    ((INotifyCollectionChanged) _frame.Bursts).CollectionChanged += BurstsChanged;
                }
            }
        }

        public void Dispose()
        {
            Frame = null;
        }

        private void AcquisitionsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateAcquisitions();
        }

        private void BurstsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateBursts();
        }

        private void UpdateBursts()
        {
            // Labels are 1-based positions, e.g. three bursts are labelled "1", "2" and "3"; a
            // null frame yields null.
            Bursts = _frame?.Bursts.Select((Burst burst, int index) => new KeyValuePair<Burst, string>(burst, $"{index + 1}")).ToArray();
        }

        private void UpdateAcquisitions()
        {
            // A null selected burst yields null, which clears SelectedAcquisition through the
            // Acquisitions setter.
            Acquisitions = _selectedBurst?.Key.Images.Select((acq, index) => new KeyValuePair<Acquisition, string>(acq, $"{index + 1}")).ToArray();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
