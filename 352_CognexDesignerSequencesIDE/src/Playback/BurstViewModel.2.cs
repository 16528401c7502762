/*
 * Keeps a list of image view models in step with one burst's image collection. The constructor
 * builds a view model for each acquisition and subscribes to the burst's collection changes, and
 * OnImagesCollectionChanged then adds, disposes or removes view models to follow those changes.
 * Whenever the list would otherwise be empty, it holds a single EmptyAcquisitionViewModel
 * placeholder. The delete command asks the message box service whether to delete the file as well,
 * removes the acquisition and writes the frame's model. Dispose must be called to unhook from the
 * burst's collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    class BurstViewModel : IBurstViewModel
    {
        /// <summary>
        /// Shared by all instances and used only to log a failed file deletion.
        /// </summary>
        static readonly ILogger Logger = LogManager.GetLogger(typeof(AcquisitionViewModel));
        readonly IAcquisitionCustomDataFactory _customDataFactory;
        readonly IMessageBoxService _messageBoxService;
        /// <summary>
        /// Backing delegate for PropertyChanged; add and remove replace it whole through
        /// CompareExchange instead of taking a lock.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var initialPropertyChanged = _propertyChanged;
                PropertyChangedEventHandler previousPropertyChanged;
                // Builds the combined delegate from the value just read, and CompareExchange
                // stores it only if the field still holds that value; if another add or remove got
                // in between, the loop retries with the newer value, so no subscription is lost.
                do
                {
                    previousPropertyChanged = initialPropertyChanged;
                    var newPropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(previousPropertyChanged, value);
                    initialPropertyChanged = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newPropertyChanged, previousPropertyChanged);
                } while (initialPropertyChanged != previousPropertyChanged);
            }

            remove
            {
                var initialPropertyChanged = _propertyChanged;
                PropertyChangedEventHandler previousPropertyChanged;
                // Same retry loop as add, using Delegate.Remove; removing a handler that is not
                // subscribed leaves the delegate unchanged.
                do
                {
                    previousPropertyChanged = initialPropertyChanged;
                    var newPropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(previousPropertyChanged, value);
                    initialPropertyChanged = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newPropertyChanged, previousPropertyChanged);
                } while (initialPropertyChanged != previousPropertyChanged);
            }
        }

        readonly IFrameViewModel _parent;
        readonly Burst _model;
        readonly ObservableCollection<IAcquisitionViewModel> _images;
        readonly ICommand _deleteImageCommand;
        /// <summary>
        /// An explicit static constructor makes Logger initialize just before the type is first
        /// used, rather than at a time the runtime chooses.
        /// </summary>
        static BurstViewModel() { }

        /// <summary>
        /// The view model of a burst of the frame that <paramref name="parent"/> shows: one image
        /// view model a shot (an empty one while there is none), following the burst's images, and
        /// the command that deletes an image. (Joined from BurstViewModel.cs.)
        /// </summary>
        internal BurstViewModel(Burst burst, IFrameViewModel parent, IMessageBoxService messageBoxService, IAcquisitionCustomDataFactory customDataFactory)
        {
            _model = burst;
            _parent = parent;
            _messageBoxService = messageBoxService;
            _customDataFactory = customDataFactory;
            _images = new ObservableCollection<IAcquisitionViewModel>();
            // View models are created in the burst's order, so an index in Images matches the same
            // index in burst.Images, which the Add case relies on through NewStartingIndex.
            foreach (var acquisition in burst.Images)
                _images.Add(CreateViewModel(acquisition));
            AddEmptyViewModelIfNeeded();
            ((INotifyCollectionChanged)burst.Images).CollectionChanged += OnImagesCollectionChanged;
            _deleteImageCommand = new Cognex.Designer.UI.Utils.RelayCommand(OnDeleteImage, CanDeleteImage);
        }

        public IFrameViewModel Parent { get { return _parent; } }
        public Burst Model { get { return _model; } }
        public ObservableCollection<IAcquisitionViewModel> Images { get { return _images; } }
        public ICommand DeleteImageCommand { get { return _deleteImageCommand; } }

        public void Dispose()
        {
            // Disposes only those view models that implement IDisposable, then unsubscribes so the
            // burst's collection no longer references this instance.
            Images.OfType<IDisposable>().ForEach(vm => vm.Dispose());
            ((INotifyCollectionChanged)Model.Images).CollectionChanged -= OnImagesCollectionChanged;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Reading the field once means a remove that runs between the null check and the call
            // cannot leave a null handler to invoke.
            var handler = _propertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        AcquisitionViewModel CreateViewModel(Acquisition acq)
        {
            return new AcquisitionViewModel(acq, this, _customDataFactory);
        }

        void OnImagesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // The placeholder is only ever added to an empty list, so when it is present
                    // it is the only item; clearing it keeps the burst's indices valid. For
                    // example, with only the placeholder at 0 and a new image at index 0, the list
                    // ends up holding exactly that one view model.
                    if (Images.OfType<EmptyAcquisitionViewModel>().Any())
                        Images.Clear();

                    Images.AddRange(e.NewStartingIndex, e.NewItems.Cast<Acquisition>().Select(CreateViewModel));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var playbackImage in e.OldItems.Cast<Acquisition>())
                    {
                        // Matches by reference to the acquisition rather than by index; an
                        // acquisition without a view model is skipped, and two matches would make
                        // SingleOrDefault throw.
                        var viewModel = Images.OfType<AcquisitionViewModel>().SingleOrDefault(v => ReferenceEquals(v.Model, playbackImage));
                        if (viewModel != null)
                        {
                            viewModel.Dispose();
                            Images.Remove(viewModel);
                        }
                    }

                    // If the removal emptied the list, the placeholder is put back.
                    AddEmptyViewModelIfNeeded();
                    break;
                case NotifyCollectionChangedAction.Reset:
                    foreach (var viewModel in Images.OfType<IDisposable>())
                        viewModel.Dispose();

                    // Only the placeholder is left after a reset, so the empty burst still shows a
                    // slot to drop onto.
                    Images.Clear();
                    AddEmptyViewModelIfNeeded();
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Runs only when the list has no items at all, so there is never more than one
        /// placeholder.
        /// </summary>
        void AddEmptyViewModelIfNeeded()
        {
            if (!Images.Any())
                Images.Add(new EmptyAcquisitionViewModel(this));
        }

        /// <summary>
        /// Removes the image from its burst and saves the frame; on Yes the image file goes too,
        /// unless another image of the filmstrip uses it. (Joined from BurstViewModel.cs.)
        /// </summary>
        void OnDeleteImage(object arg)
        {
            var viewModel = arg as AcquisitionViewModel;
            // The placeholder and any other argument type are ignored, and writability is checked
            // again because the command can be executed without its CanExecute check.
            if (viewModel == null || !CanDeleteImage(viewModel))
                return;
            var response = _messageBoxService.ShowQuestion(global::Cognex.Designer.Sequences.IDE.Properties.Resources.DoYouWantToDeleteTheImageFile,
                                                           global::Cognex.Designer.Sequences.IDE.Properties.Resources.DeleteImageFile,
                                                           System.Windows.MessageBoxButton.YesNoCancel);
            // Cancel leaves everything untouched, while No removes the image from the burst but
            // keeps its file.
            if (response == System.Windows.MessageBoxResult.Cancel)
                return;

            var imageToDelete = viewModel.Model;
            Model.Remove(imageToDelete);
            Parent.Model.Write();

            // The count runs after the removal, so the deleted image is not counted. If another
            // image in Parent.Parent.Model shares its path, the count is 1 or more and the file is
            // kept.
            if (response == System.Windows.MessageBoxResult.Yes
                && Parent.Parent.Model.Images.Count(image => imageToDelete.Path == image.Path) <= 0)
            {
                try
                {
                    imageToDelete.Delete();
                }
                catch (Exception ex)
                {
                    // A failure is only logged: the image has already been removed and the frame
                    // written, and neither step is undone.
                    Logger.Error(ex.Message);
                }
            }
        }

        bool CanDeleteImage(object arg)
        {
            // The argument is ignored, so every image can be deleted exactly when the frame's
            // model is writable.
            return Parent.Model.IsWritable;
        }
    }
}
