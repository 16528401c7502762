/*
 * Wraps a Burst for the view, keeping a lazily built list of acquisition view models in step with
 * the burst's images. Whenever the burst has no images, the list holds one
 * EmptyAcquisitionViewModel placeholder. Insert, remove and reset notifications from Burst.Images
 * drive the list. Adding images goes through the Burst model, which then notifies this list, and
 * the parent frame is written afterwards. CleanUp drops the list, so the next read of Images
 * rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Filmstrip.Helpers;

namespace Cognex.Filmstrip
{
    internal class BurstViewModel : IBurstViewModel, INotifyPropertyChanged, IDisposable
    {
        private readonly IAcquisitionCustomDataFactory _customDataFactory;

        private ObservableCollection<IAcquisitionViewModel> _images;

        internal BurstViewModel(Burst burst, IFrameViewModel frameViewModel, IAcquisitionCustomDataFactory customDataFactory)
        {
            _customDataFactory = customDataFactory;
            Model = burst;
            ((INotifyCollectionChanged)Model.Images).CollectionChanged += ImagesOnCollectionChanged;
            Parent = frameViewModel;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public IFrameViewModel Parent { get; }
        public Burst Model { get; }

        public ObservableCollection<IAcquisitionViewModel> Images
        {
            get
            {
                // Built on the first read and again after CleanUp has set it to null; until then,
                // collection changes are ignored.
                if (_images != null)
                    return _images;

                _images = new ObservableCollection<IAcquisitionViewModel>();

                _images.AddRange(Model.Images.Select(acq => new AcquisitionViewModel(acq, this, _customDataFactory)));

                AddEmptyAcquisitionViewModelIfNecessary();

                return _images;
            }

            private set
            {
                if (_images == value)
                    return;

                _images = value;
                OnPropertyChanged(nameof(Images));
            }
        }

        public void AddExternalImages(int index, string[] files)
        {
            var burst = Model;
            var frame = Parent.Model;
            var directory = Path.GetDirectoryName(frame.FilePath);

            foreach (var file in files)
            {
                // Stops at the first file that no longer fits: with six images and three files,
                // only the first two are added.
                if (!burst.HasRoom)
                    break;
                try
                {
                    // Add external images to burst
                    var acq = Acquisition.Create(file, _customDataFactory);

                    //Copy external image + meta into filmstrip folder
                    var name = FileHelper.GetUniqueFileName(directory, frame.FileName, Path.GetExtension(file));
                    acq.CopyToDirectory(directory, name);

                    //add to burst
                    burst.InsertAt(index, acq);

                    // Advances only on success, so added files keep their order and a failed file
                    // leaves no gap.
                    index++;
                }
                catch (Exception)
                {
                    //ignored exception - attempt to add next image
                }
            }
            // Written once after the loop, even when no file was added.
            frame.Write();
        }

        public void AddAcquisition(int index, Acquisition acq)
        {
            var burst = Model;
            // A full burst ignores the request silently; an out-of-range index still throws from
            // InsertAt.
            if (!burst.HasRoom)
                return;

            burst.InsertAt(index, acq);
            Parent.Model.Write();
        }

        public void CleanUp()
        {
            _images?.ForEach(vm => vm.CleanUp());
            // Raises PropertyChanged for Images; the next read rebuilds the list from the model.
            Images = null;
        }

        public void Dispose()
        {
            // Item view models are disposed before CleanUp, which then calls CleanUp on them again
            // and drops the list.
            _images?.OfType<IDisposable>().ForEach(vm => vm.Dispose());
            ((INotifyCollectionChanged)Model.Images).CollectionChanged -= ImagesOnCollectionChanged;
            CleanUp();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void ImagesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (_images == null)
                return;

            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // A placeholder means the burst was empty before this add, so after clearing
                    // it NewStartingIndex still points at the right slot.
                    if (_images.OfType<EmptyAcquisitionViewModel>().Any())
                    {
                        _images.Clear();
                    }
                    _images.AddRange(args.NewStartingIndex,
                        args.NewItems.Cast<Acquisition>()
                                     .Select(acq => new AcquisitionViewModel(acq, this, _customDataFactory)));
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (var model in args.OldItems.Cast<Acquisition>())
                    {
                        // Matched by model reference; only real acquisition view models are
                        // searched, so the placeholder is never disposed here.
                        var vm = _images.OfType<AcquisitionViewModel>().SingleOrDefault(viewModel => viewModel.Model == model);

                        if (vm != null)
                        {
                            vm.Dispose();
                            _images.Remove(vm);
                        }
                    }
                    // Restores the placeholder if the last image was removed.
                    AddEmptyAcquisitionViewModelIfNecessary();
                    break;

                case NotifyCollectionChangedAction.Reset:
                    // The entire collection changed, don't even try to figure out what happened.
                    foreach (var item in _images.OfType<IDisposable>())
                        item.Dispose();
                    // Burst.Clear and loading raise Reset. This leaves the list with only the
                    // placeholder.
                    _images.Clear();
                    AddEmptyAcquisitionViewModelIfNecessary();
                    break;

                default:
                    // Replace and Move are not handled; the Burst methods shown only insert,
                    // remove or clear.
                    throw new NotSupportedException();
            }
        }

        private void AddEmptyAcquisitionViewModelIfNecessary()
        {
            if (!_images.Any())
                _images.Add(new EmptyAcquisitionViewModel(this));
        }
    }
}
