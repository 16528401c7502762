/*
 * Presents one burst to the filmstrip UI as a list of acquisition view models that follows the
 * burst's image list. The constructor builds a view model per existing image and subscribes to the
 * burst's collection changes. BurstImagesChanged then inserts, removes and disposes view models to
 * match, and keeps an EmptyAcquisitionViewModel placeholder in the list while the burst has no
 * images. The delete command removes an image from the burst, saves the frame and can delete the
 * file. Dispose drops the subscription and disposes the child view models.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Microsoft.WindowsAPICodePack.Shell;
using Cognex.Diagnostics.Logging;
using System.Windows.Input;
using Cognex.Designer.UI.Filmstrip;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal class BurstViewModel : IBurstViewModel, INotifyPropertyChanged, IDisposable
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(AcquisitionViewModel));

        private readonly IAcquisitionCustomDataFactory acquisitionCustomDataFactory;
        private readonly IMessageBoxService messageBoxService;

        private PropertyChangedEventHandler propertyChanged;

        private readonly IFrameViewModel parent;
        private readonly Burst burst;
        private readonly ObservableCollection<IAcquisitionViewModel> images;
        private readonly ICommand deleteImageCommand;

        internal BurstViewModel(
            Burst burst,
            FrameViewModel frameViewModel,
            IMessageBoxService messageBoxtBoxService,
            IAcquisitionCustomDataFactory customDataFactory)
        {
            this.burst = burst;
            parent = frameViewModel;
            this.messageBoxService = messageBoxtBoxService;
            this.acquisitionCustomDataFactory = customDataFactory;
            images = new ObservableCollection<IAcquisitionViewModel>();

            // The list is filled before subscribing, so existing images are not added twice. The
            // placeholder goes in only if the burst was empty.
            images.AddRange(burst.Images.Select(acq => new AcquisitionViewModel(acq, this, acquisitionCustomDataFactory)));
            AddSentinelToImagesCollection();

            ((INotifyCollectionChanged)Model.Images).CollectionChanged += BurstImagesChanged;

            deleteImageCommand = new RelayCommand(this.OnDeleteImage, this.CanDeleteImage);
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same compare-and-swap retry as in Burst: a concurrent subscribe or unsubscribe
                // makes the exchange fail, and the loop recomputes from the newer delegate.
                var original = propertyChanged;
                PropertyChangedEventHandler a;
                do
                {
                    a = original;
                    original = System.Threading.Interlocked.CompareExchange(ref propertyChanged, a + value, a);
                } while (a != original);
            }

            remove
            {
                var original = propertyChanged;
                PropertyChangedEventHandler a;
                do
                {
                    a = original;
                    original = System.Threading.Interlocked.CompareExchange(ref propertyChanged, a - value, a);
                } while (a != original);
            }
        }

        public IFrameViewModel Parent
        {
            get
            {
                return parent;
            }
        }

        public Burst Model
        {
            get
            {
                return burst;
            }
        }

        public ObservableCollection<IAcquisitionViewModel> Images
        {
            get
            {
                return images;
            }
        }

        public ICommand DeleteImageCommand
        {
            get { return deleteImageCommand; }
        }

        public void Dispose()
        {
            ((INotifyCollectionChanged)Model.Images).CollectionChanged -= BurstImagesChanged;
            Images.OfType<IDisposable>().ForEach(vm => vm.Dispose());
        }

        private void BurstImagesChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                // The placeholder is present only when the burst had no images. Clearing it leaves
                // an empty list, so NewStartingIndex still matches the burst's index for the added
                // items.
                if (Images.OfType<EmptyAcquisitionViewModel>().Any())
                {
                    Images.Clear();
                }
                Images.AddRange(args.NewStartingIndex, args.NewItems.Cast<Acquisition>().Select(CreateAcquisitionViewModel));
            }
            else if (args.Action == NotifyCollectionChangedAction.Remove)
            {
                // View models are matched by the Acquisition they wrap. An item with no match is
                // skipped, and each removed view model is disposed.
                foreach (Acquisition toRemove in args.OldItems.Cast<Acquisition>())
                {
                    AcquisitionViewModel viewModel = Images.OfType<AcquisitionViewModel>().SingleOrDefault(d => d.Model == toRemove);
                    if (viewModel != null)
                    {
                        Images.Remove(viewModel);
                        viewModel.Dispose();
                    }
                }

                // Puts the placeholder back only if this removal emptied the list.
                AddSentinelToImagesCollection();
            }
            else if (args.Action == NotifyCollectionChangedAction.Reset)
            {
                // Reset comes from Burst.Clear and from the SerializedImages setter. Every view
                // model is disposed before the list is emptied, and the placeholder is put back.
                foreach (var image in Images.OfType<IDisposable>())
                {
                    image.Dispose();
                }
                Images.Clear();
                AddSentinelToImagesCollection();
            }
            else
            {
                // Move and Replace are not handled; Burst's own methods only insert, remove and
                // clear.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Keeps the list from ever being empty: it holds either real image view models or a single
        /// placeholder.
        /// </summary>
        private void AddSentinelToImagesCollection()
        {
            if (Images.Any())
                return;
            Images.Add(new EmptyAcquisitionViewModel(this));
        }

        /// <summary>
        /// The argument is ignored; deletion is allowed only while the parent frame's model is
        /// writable.
        /// </summary>
        private bool CanDeleteImage(object arg)
        {
            return Parent.Model.IsWritable;
        }

        private void OnDeleteImage(object arg)
        {
            var viewModel = arg as AcquisitionViewModel;
            if (viewModel == null || !CanDeleteImage(viewModel))
                return;
            // Cancel aborts. No removes the image from the burst and saves the frame but keeps the
            // file. Yes does the same and also deletes the file.
            var response = this.messageBoxService.ShowQuestion(Resources.DoYouWantToDeleteTheImageFile,
                                                               Resources.DeleteImageFile,
                                                               MessageBoxButton.YesNoCancel);
            if (response == MessageBoxResult.Cancel)
                return;

            var imageToDelete = viewModel.Model;

            // Removing from the burst raises its Remove event, so BurstImagesChanged disposes this
            // view model before the frame is written.
            Model.Remove(imageToDelete);
            Parent.Model.Write();

            if (response == MessageBoxResult.Yes)
            {
                // The file is deleted only if no image in the parent filmstrip's model has the
                // same path; with one or more matches it is kept.
                if ((Parent.Parent as IFilmstripViewModel).Model.Images.Count(playbackImage => imageToDelete.Path == playbackImage.Path) <= 0)
                {
                    try
                    {
                        imageToDelete.Delete();
                    }
                    catch (Exception ex)
                    {
                        // A failed file delete is only logged. The image is already gone from the
                        // burst and the frame already saved.
                        Log.Error(ex.Message);
                    }
                }
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copied to a local so the null check and the call use the same delegate, even if a
            // handler is removed between them.
            var handler = propertyChanged;
            if (handler == null)
                return;
            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private AcquisitionViewModel CreateAcquisitionViewModel(Acquisition a)
        {
            return new AcquisitionViewModel(a, this, acquisitionCustomDataFactory);
        }
    }
}
