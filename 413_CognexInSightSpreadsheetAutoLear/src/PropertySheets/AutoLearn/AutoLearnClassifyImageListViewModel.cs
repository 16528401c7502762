using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Extensions;
using Cognex.Mvvm;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.PropertySheets.AutoLearn
{
    /// <summary>
    /// A viewmodel that mirrors the inner class list.
    /// </summary>
    public class AutoLearnClassifyImageListViewModel : BaseViewModel, INotifyCollectionChanged, IEnumerable<AutoLearnClassifyImage>
    {
        /// <summary>
        /// List of all images.
        /// </summary>
        private readonly List<AutoLearnClassifyImage> _images = new List<AutoLearnClassifyImage>();

        /// <summary>
        /// Provides a comparer for images so the list can be sorted when updated.
        /// </summary>
        private readonly Comparer<AutoLearnClassifyImage> _imageComparer = Comparer<AutoLearnClassifyImage>.Create((a, b)
            => a.Score == b.Score ? string.Compare(a.ImageId, b.ImageId) : Math.Sign(a.Score - b.Score));

        /// <summary>
        /// The selected images.
        /// </summary>
        private ObservableCollection<AutoLearnClassifyImage> _selectedImages = new ObservableCollection<AutoLearnClassifyImage>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoLearnClassifyImageListViewModel"/> class.
        /// </summary>
        public AutoLearnClassifyImageListViewModel(bool isLabeled, AutoLearnClassViewModel parent)
        {
            // IsLabeled is fixed when the list is built; only the image contents change.
            IsLabeled = isLabeled;
            ParentVm = parent;
        }

        /// <summary>
        /// If the images in the list are labeled.
        /// </summary>
        public bool IsLabeled { get; }

        /// <summary>
        /// The parent viewmodel (container).
        /// </summary>
        public AutoLearnClassViewModel ParentVm { get; set; }

        /// <summary>
        /// Gets the count of images
        /// </summary>
        public int Count => _images.Count;

        /// <summary>
        /// Update the image list
        /// </summary>
        /// <param name="images">new images</param>
        public void UpdateImages(IEnumerable<AutoLearnClassifyImage> images)
        {
            // Handlers are removed from the old images before the list is cleared, so images no
            // longer listed stop re-sorting this list.
            _images.ForEach(img => img.PropertyChanged -= HandleImagePropertyChange);
            _images.Clear();
            _images.AddRange(images);
            // Sorting orders images by ascending score, and equal scores by image id, so the order
            // is the same every time.
            _images.Sort(_imageComparer);
            _images.ForEach(image => image.PropertyChanged += HandleImagePropertyChange);

            // The selection is cleared because it may refer to images that are no longer in the
            // list.
            _selectedImages.Clear();

            // One Reset notification replaces per-item events after the whole list has been
            // replaced.
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Gets or sets the list of selected images.
        /// </summary>
        public ObservableCollection<AutoLearnClassifyImage> SelectedImages
        {
            get
            {
                return _selectedImages;
            }

            set
            {
                // The existing collection's contents are updated rather than the instance
                // replaced, so bindings to SelectedImages stay attached.
                _selectedImages.Update(value);
            }
        }

        /// <summary>
        /// Notifies a listener that item order has changed. Implementation required by <see cref="INotifyCollectionChanged"/>.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        public IEnumerator<AutoLearnClassifyImage> GetEnumerator()
        {
            return _images.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _images.GetEnumerator();
        }

        /// <summary>
        /// Updates order when an image score changes.
        /// </summary>
        private void HandleImagePropertyChange(object sender, PropertyChangedEventArgs args)
        {
            // Only score changes affect the order; other property changes are ignored.
            if (args.PropertyName == nameof(AutoLearnClassifyImage.Score) &&
                sender is AutoLearnClassifyImage image)
            {
                // BinarySearch requires the list to be sorted. A changed score can leave the
                // image out of order, so the whole list is sorted unconditionally first.
                int imgFound = _images.IndexOf(image);
                // An image that raises an event but is no longer listed has its handler removed
                // here, so it stops calling back.
                if (imgFound < 0)
                {
                    image.PropertyChanged -= HandleImagePropertyChange;
                    return; // not in image list anymore, don't re-sort
                }

                _images.Sort(_imageComparer);

                // Move is raised only when a different image now sits at the old index, meaning
                // this image's position changed.
                if (CollectionChanged != null &&
                    !ReferenceEquals(_images[imgFound], image))
                {
                    // For example, with scores 0.2, 0.5, 0.9 and the middle image changed to 1.0,
                    // the old index is 1, and after sorting the search returns 2, so the image
                    // moves from 1 to 2.
                    int moveToIndex = _images.BinarySearch(image, _imageComparer);
                    CollectionChanged.Invoke(this, new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Move, image, moveToIndex, imgFound));
                }
            }
        }

    }
}
