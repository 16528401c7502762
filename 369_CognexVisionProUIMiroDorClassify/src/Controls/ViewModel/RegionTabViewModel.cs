/*
 * Drives a region tab that collects candidate images and feeds them into the pattern as training
 * images. Images are either copied from the attached tool's current input image or loaded from
 * files, and are kept in an observable list. The selected import becomes the displayed image and
 * is wrapped, together with the pattern region, into a Record for display. While auto-grab mode is
 * on, subject change events with flag 2048 copy each new input image until the countdown reaches
 * zero. Pattern change events refresh the region and the count of images already in the pattern.
 * Region selection stays enabled only while the pattern holds no images.
 */
using MivaNix;
using MivaNix.MiroDor;
using MivaNix.MiroDor.Implementation;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.Utils;
using Cognex.VisionProUI.Implementation.Internal;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.VisionProUI.MiroDor.Classify.Controls.Controls.ViewModel
{
    public class RegionTabViewModel : ClassifyViewModel
    {
        private bool _isToolAttached;
        private MivaNix.Record _record;
        private Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage _selectedImage;
        /// <summary>
        /// Mirrors the number of images already in the pattern and is refreshed when the pattern
        /// reports flag 1.
        /// </summary>
        private int _totalImagesAddedCount;
        /// <summary>
        /// Remaining grabs while auto-grab mode is on; the setter also pushes this value to the
        /// attached tool.
        /// </summary>
        private int _autoGrabCount;
        private ICommand _grabImageCommand;
        private bool _isInAutoGrabMode;
        private ICommand _LoadMultiImagesFromFilesCommand;
        private ICommand _clearImportsCommand;
        private ICommand _addOneImageCommand;
        private ICommand _addAllImagesCommand;
        public bool IsToolAttached
        {
            get
            {
                return _isToolAttached;
            }
            set
            {
                SetBackingField(ref _isToolAttached, value, "IsToolAttached");
            }
        }

        public IRegion Region
        {
            get
            {
                return Pattern?.Region;
            }
            // Ignored when there is no pattern; otherwise writes to the pattern and rebuilds the
            // Record so the region is attached to the selected image.
            set
            {
                if (Pattern == null)
                {
                    return;
                }
                Pattern.Region = value;
                OnPropertyChanged("Region");
                UpdateRecord();
            }
        }
        public bool IsRegionSelectionEnabled
        {
            get
            {
                // Once the pattern holds at least one image, the region can no longer be chosen;
                // with no pattern or no image list, selection stays enabled.
                if (Pattern?.Images != null)
                {
                    return ((CollectionOfClassifyImageItemPtr)Pattern.Images).Count <= 0;
                }
                return true;
            }
        }
        public IImage Image
        {
            get
            {
                // Prefers the selected import, falls back to the tool's input image, and returns
                // null when neither exists.
                IImage inputImage = SelectedImage?.Image;
                if (inputImage != null)
                {
                    return inputImage;
                }

                ClassifyTool subject = Subject;
                if (subject == null)
                {
                    return null;
                }
                return subject.InputImage;
            }
        }
        public MivaNix.Record Record
        {
            get
            {
                return _record;
            }
            set
            {
                SetBackingField(ref _record, value, "Record");
            }
        }
        public ObservableCollection<Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage> ImportedImages
        {
            get
            {
                return _importedImages;
            }
            set
            {
                SetBackingField(ref _importedImages, value, "ImportedImages");
                // ImagesCount is derived from the collection, so replacing the collection must
                // announce it separately.
                OnPropertyChanged("ImagesCount");
            }
        }

        public int ImagesCount
        {
            get
            {
                // Adding to or clearing the collection does not raise this property by itself, so
                // every method that does so calls OnPropertyChanged("ImagesCount") afterwards.
                return ImportedImages.Count;
            }
        }

        public Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage SelectedImage
        {
            get
            {
                return _selectedImage;
            }
            set
            {
                SetBackingField(ref _selectedImage, value, "SelectedImage");
                // Image and Record both depend on the selection, so each change of selection
                // re-announces Image and rebuilds Record.
                OnPropertyChanged("Image");
                UpdateRecord();
            }
        }

        public int TotalImagesAddedCount
        {
            get
            {
                return _totalImagesAddedCount;
            }
            set
            {
                SetBackingField(ref _totalImagesAddedCount, value, "TotalImagesAddedCount");
            }
        }
        public int AutoGrabCount
        {
            get
            {
                return _autoGrabCount;
            }
            set
            {
                // An unchanged value returns early, so neither the tool nor the listeners are
                // touched; any other value, including each auto-grab decrement, is also written to
                // the tool.
                if (value == _autoGrabCount)
                {
                    return;
                }
                _autoGrabCount = value;
                ClassifyTool subject = Subject;
                if (subject != null)
                {
                    subject.AutoGrabCount = value;
                }
                OnPropertyChanged("AutoGrabCount");
            }
        }

        /// <summary>
        /// Builds the displayed record: the selected image, with the pattern region attached as a
        /// sub-record when a pattern exists and its region is set.
        /// </summary>
        private void UpdateRecord()
        {
            if (SelectedImage != null)
            {
                MivaNix.Record record = new MivaNix.Record("Selected Imported Image", typeof(IImage), RecordUsageConstants.File, false, SelectedImage.Image, "Selected Imported Image");
                // The region becomes a sub-record only when a pattern with a set region exists;
                // when the sub-record collection is null, the region is skipped.
                if (Pattern?.Region != null)
                {
                    MivaNix.Record subRecord = new MivaNix.Record("Region", typeof(IGraphicInteractive), RecordUsageConstants.File, false, Pattern.Region, "Region");
                    ((MivaNix.Implementation.KeyedCollectionOfRecordPtr)record.SubRecords)?.Add(subRecord);
                }
                Record = record;
            }
            else
            {
                Record = null;
            }
        }

        /// <summary>
        /// Resets all per-tool state for a new subject: the attached flag, the grab count taken
        /// from the tool (or 0), auto-grab mode off, and imports cleared. Clearing the selection
        /// also sets Record to null.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            IsToolAttached = Subject != null;
            // The count is read from the new tool, so the setter writes that tool's own value back
            // to it.
            AutoGrabCount = Subject?.AutoGrabCount ?? 0;

            IsInAutoGrabMode = false;
            OnPropertyChanged("IsInAutoGrabMode");

            ImportedImages?.Clear();
            OnPropertyChanged("ImagesCount");
            SelectedImage = null;
        }

/// <summary>
/// Auto-grab trace with the mode on: with count 2, the first event grabs and leaves 1, and the
/// second grabs, leaves 0 and turns the mode off in the same call. With count 0, nothing is grabbed
/// and the mode turns off at once.
/// </summary>
protected override void OnSubjectValuesChanged(object sender, MivaNix.ChangedEventArgs args)
{
    base.OnSubjectValuesChanged(sender, args);
    if (Subject == null)
    {
        return;
    }
    if (args.StateFlags.HasFlag(2048L))
    {
        if (IsInAutoGrabMode && Subject.InputImage != null)
        {
            if (AutoGrabCount > 0)
            {
                GrabImage();
                AutoGrabCount--;
            }
            if (AutoGrabCount == 0)
            {
                IsInAutoGrabMode = false;
                OnPropertyChanged("IsInAutoGrabMode");
            }
        }
        OnPropertyChanged("Image");
    }
    if (args.StateFlags.HasFlag(1024L))
    {
        // Flag 1024 clears the HasBeenAdded mark on every import.
        ResetImportedImagesState();
    }
    if (!args.StateFlags.HasFlag(8192L))
    {
        return;
    }
    // Flag 8192 re-reads the tool's count; through the setter, this notifies only when the value
    // differs.
    AutoGrabCount = Subject.AutoGrabCount;
}

        private void ResetImportedImagesState()
        {
            foreach (Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage image in ImportedImages)
            {
                image.HasBeenAdded = false;
            }
        }

protected override void OnPatternValuesChanged(object sender, MivaNix.ChangedEventArgs args)
{
    if (Pattern == null)
    {
        return;
    }
    // Flag 2 only re-announces Region, which reads through to the pattern.
    if (args.StateFlags.HasFlag(2L))
    {
        OnPropertyChanged("Region");
    }
    if (args.StateFlags.HasFlag(1L))
    {
        // Flag 1 recounts the pattern's images (0 when the list is null) and re-announces
        // IsRegionSelectionEnabled, which depends on that count.
        TotalImagesAddedCount = ((CollectionOfClassifyImageItemPtr)Pattern.Images)?.Count ?? 0;
        OnPropertyChanged("IsRegionSelectionEnabled");
    }
}

        public ICommand GrabImageCommand
        {
            get
            {
                // Created on first access and cached; it can execute only while the tool has an
                // input image.
                return _grabImageCommand ?? (_grabImageCommand = new RelayCommand(_ => GrabImage(), _ => Subject?.InputImage != null));
            }
        }
        private void GrabImage()
        {
            if (Subject?.InputImage == null)
            {
                return;
            }
            // Stores the result of CopyBase instead of the tool's input image object itself. The
            // new import then becomes the selection, so the display and Record follow it.
            Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage importedImage = new Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage(Subject.InputImage.CopyBase(ImageCopyModeConstants.Copy));
            ImportedImages.Add(importedImage);
            SelectedImage = importedImage;
            OnPropertyChanged("ImagesCount");
        }

        public bool IsInAutoGrabMode
        {
            get
            {
                return _isInAutoGrabMode;
            }
            set
            {
                SetBackingField(ref _isInAutoGrabMode, value, "IsInAutoGrabMode");
            }
        }

        public ICommand LoadMultiImagesFromFilesCommand
        {
            get
            {
                return _LoadMultiImagesFromFilesCommand ?? (_LoadMultiImagesFromFilesCommand = new RelayCommand(_ => LoadMultiImagesFromFiles(), _ => Pattern != null));
            }
        }

        /// <summary>
        /// The file dialog is limited to the two image types allowed below. The result is captured
        /// inside the long operation and handled after the await returns; ProcessLoadImageResult
        /// dereferences it, so the operation has to have set it.
        /// </summary>
        private async void LoadMultiImagesFromFiles()
        {
            if (Pattern == null)
            {
                return;
            }
            LoadImageResult loadImageResult = null;
            await Parent.RunLongOperation(async () =>
            {
                LoadImageParameters parameters = new LoadImageParameters(Window);
                parameters.AddTypeAllowed<Image8Grey>();
                parameters.AddTypeAllowed<Image24PlanarColor>();
                LoadImageResult loadImageResult2 = await ImageImporter.LoadImagesFromFiles(parameters, base.CurrentDispatcher);
                loadImageResult = loadImageResult2;
            });
            ProcessLoadImageResult(loadImageResult);
        }

        public ICommand ClearImportsCommand
        {
            get
            {
                return _clearImportsCommand ?? (_clearImportsCommand = new RelayCommand(_ => ClearImports(), _ => ImagesCount > 0));
            }
        }
        /// <summary>
        /// Only the import list is emptied; images already added to the pattern stay there.
        /// </summary>
        private void ClearImports()
        {
            ImportedImages.Clear();
            OnPropertyChanged("ImagesCount");
            SelectedImage = null;
            OnPropertyChanged("Image");
        }
        private void ProcessLoadImageResult(LoadImageResult result)
        {
            // New images are appended to the existing imports. The selection then goes to the
            // first item of the whole list, not the first new one; e.g. with 3 existing imports
            // and 2 new ones, existing item 0 is selected.
            if (result.ImportedImages.Any())
            {
                foreach (Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage image in result.ImportedImages)
                {
                    ImportedImages.Add(image);
                }
                SelectedImage = ImportedImages.FirstOrDefault();
                OnPropertyChanged("ImagesCount");
            }
            // Any error message is shown even when some images did load.
            if (!String.IsNullOrWhiteSpace(result.ErrorMessage))
            {
                Parent.ShowErrorDialog(result.ErrorMessage, null);
            }
        }

        public ICommand AddOneImageCommand
        {
            get
            {
                return _addOneImageCommand ?? (_addOneImageCommand = new RelayCommand(_ => AddOneImage(), _ => Pattern != null && SelectedImage != null));
            }
        }
        /// <summary>
        /// Adds the selected image to the pattern, marks it as added and moves to the next import.
        /// If AddImage throws, the error is shown and the selection does not change.
        /// </summary>
        private async void AddOneImage()
        {
            if (Pattern == null || SelectedImage == null)
            {
                return;
            }
            await Parent.RunLongOperation(async () =>
            {
                try
                {
                    Pattern.AddImage(SelectedImage.Image);
                    SelectedImage.HasBeenAdded = true;
                    AdvanceToNextImage();
                }
                catch(Exception exception)
                {
                    Parent.ShowErrorDialog(exception, null);
                }
            });
        }

        private void AdvanceToNextImage()
        {
            // Moves to the import after the current one and wraps to the first. E.g. with 3
            // imports and index 2 selected, the next index 3 is out of range, so index 0 is
            // chosen. A selection not in the list gives IndexOf -1, so item 0 is chosen. An empty
            // list gives null.
            int selectedImageIndex = ImportedImages.IndexOf(SelectedImage) + 1;
            if (selectedImageIndex >= 0 && selectedImageIndex < ImportedImages.Count)
            {
                SelectedImage = ImportedImages[selectedImageIndex];
            }
            else if (selectedImageIndex >= 1 && selectedImageIndex < ImportedImages.Count - 1)
            {
                SelectedImage = ImportedImages[selectedImageIndex - 1];
            }
            else if (ImportedImages.Count > 0)
            {
                SelectedImage = ImportedImages[0];
            }
            else
            {
                SelectedImage = null;
            }
        }

        public ICommand AddAllImagesCommand
        {
            get
            {
                return _addAllImagesCommand ?? (_addAllImagesCommand = new RelayCommand(_ => AddAllImages(), _ => Pattern != null && ImportedImages.Count > 0));
            }
        }
        private async void AddAllImages()
        {
            if (Pattern == null || ImportedImages.Count <= 0)
            {
                return;
            }
            ((ChangedEventShareableBase)Pattern).SuspendChangedEvent();
            List<string> errorMessages = new List<string>();
            Mouse.OverrideCursor = Cursors.Wait;
            foreach (Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage image in ImportedImages)
            {
                try
                {
                    Pattern.AddImage(image.Image);
                    image.HasBeenAdded = true;
                }
                catch (Exception exception)
                {
                    // Each distinct exception message is shown only once, and images that fail
                    // keep their HasBeenAdded mark unchanged. The wait cursor is cleared while the
                    // dialog is open and then restored.
                    if (!errorMessages.Contains(exception.Message))
                    {
                        errorMessages.Add(exception.Message);
                        Mouse.OverrideCursor = null;
                        Parent.ShowErrorDialog(exception, null);
                        Mouse.OverrideCursor = Cursors.Wait;
                    }
                }
            }
            Mouse.OverrideCursor = null;
            ((ChangedEventShareableBase)Pattern).ResumeAndRaiseChangedEvent();
        }

        private ObservableCollection<Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage> _importedImages = new ObservableCollection<Cognex.VisionProUI.Controls.Internal.Utils.ImportedImage>();
    }
}
