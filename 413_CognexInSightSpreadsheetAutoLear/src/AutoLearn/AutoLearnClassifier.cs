using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Cognex.Designer.Utils.Operations;
using Cognex.Mvvm;
using Cognex.InSight.Services;
using Cognex.InSight.Undo;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn
{
    /// <summary>
    /// The self-learning classify tool as its property sheet edits it: the classes (each with its labeled
    /// images and the unlabeled images predicted for it), the image to label next and the classes that
    /// make the tool fail, all read from and written to the sensor through the tool's
    /// <see cref="IAutoLearnClassifyService"/>. The public edits go through the undo actions (SaveState,
    /// then Do); the _-prefixed methods are what those actions run.
    /// </summary>
    public class AutoLearnClassifier : IAutoLearnClassifierHandle, INotifyPropertyChanged, IDisposable
    {
        private readonly SolmetorInSight _insight;
        private readonly ObservableCollection<AutoLearnClassViewModel> _classes = new ObservableCollection<AutoLearnClassViewModel>();
        private readonly Dictionary<string, AutoLearnClassifyImage> _images = new Dictionary<string, AutoLearnClassifyImage>();
        private readonly HashSet<string> _failClasses = new HashSet<string>();
        private string _currentImageName;
        private ImageSource _currentImage;
        private bool _liveLabel;
        private bool _disposed;

        public AutoLearnClassifier(SolmetorInSight insight, IAutoLearnClassifyService autoLearnClassifyService, IOperationProgressManager operationProgressManager)
        {
            _insight = insight;
            AutoLearnClassifyService = autoLearnClassifyService ?? throw new ArgumentNullException(nameof(autoLearnClassifyService));
            OperationProgressManager = operationProgressManager;
            if (_insight != null)
                _insight.StateChanged += OnInSightStateChanged;
            // The import is run to its end inside Execute, so a failure reaches the caller's catch; the classifier's
            // import fails at once (the tool's service takes no files).
            ImportImages = new DelegateCommand<IEnumerable<string>>(
                files => Perform(new UndoImport(this, files.ToList())).GetAwaiter().GetResult(),
                files => files != null && files.Any());
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IAutoLearnClassifyService AutoLearnClassifyService { get; }

        /// <summary>Null when no progress manager is registered; callers use ?. on it.</summary>
        public IOperationProgressManager OperationProgressManager { get; }

        public ObservableCollection<AutoLearnClassViewModel> Classes => _classes;

        public IList<string> ClassNames => _classes.Select(c => c.ClassName).ToList();

        public bool IsOnline => _insight != null && _insight.State == SolmetorInSightState.Online;

        /// <summary>An image can be labeled once the tool has given one to label.</summary>
        public bool CanAddImage => !string.IsNullOrEmpty(_currentImageName);

        /// <summary>True while at most one class is left that does not fail the tool (it may not be set to fail).</summary>
        public bool IsLastPass => _classes.Count(c => !_failClasses.Contains(c.ClassName)) <= 1;

        /// <summary>When set, adding an image labels the tool's current image (an undoable edit) instead of the image shown to label.</summary>
        public bool LiveLabel
        {
            get => _liveLabel;
            set { if (_liveLabel != value) { _liveLabel = value; OnPropertyChanged(nameof(LiveLabel)); } }
        }

        /// <summary>Id of the image the tool gave to label next.</summary>
        public string CurrentImageName
        {
            get => _currentImageName;
            private set
            {
                if (_currentImageName != value)
                {
                    _currentImageName = value;
                    OnPropertyChanged(nameof(CurrentImageName));
                    OnPropertyChanged(nameof(CanAddImage));
                }
            }
        }

        /// <summary>The folder of the last images imported; the import dialog opens there.</summary>
        public string LastImportDirectory { get; set; }

        /// <summary>Imports the image files of the list (an undoable edit).</summary>
        public System.Windows.Input.ICommand ImportImages { get; }

        public ImageSource CurrentImage
        {
            get => _currentImage;
            private set { _currentImage = value; OnPropertyChanged(nameof(CurrentImage)); }
        }

        AutoLearnClassifier IAutoLearnClassifierHandle.GetAutoLearnClassifier() => _disposed ? null : this;

        /// <summary>
        /// The classifier is made without its cell (the property sheet passes none), so this is Invalid and the
        /// undo steps that copy and paste the tool's cell are skipped.
        /// </summary>
        SolmetorCellLocation IAutoLearnClassifierHandle.GetCellLocation() => SolmetorCellLocation.Invalid;

        #region Undoable edits

        public Task LabelCurrentImage(AutoLearnClassViewModel classViewModel) => Perform(new UndoAddCurrentImage(_insight, this, classViewModel));

        public Task RenameClass(string oldClassName, string newClassName) => Perform(new UndoRenameClass(this, oldClassName, newClassName));

        public Task ToggleFailClass(string className, bool isFail) => Perform(new UndoEditToolFailClass(this, className, isFail));

        public Task AddClass(string className) => Perform(new UndoAddClass(_insight, this, className));

        /// <summary>
        /// Images dragged onto a class's list: onto its labeled images they get that class's label (those that
        /// have it already are left); onto its unlabeled images, labeled images lose their label.
        /// </summary>
        public Task AddDroppedImages(List<AutoLearnClassifyImage> images, bool labeled, string currentClass, bool currentIsLabeled)
        {
            if (currentIsLabeled)
            {
                var moved = images.Where(i => !(i.IsLabeled && i.Label == currentClass)).ToList();
                return moved.Count == 0 ? Task.CompletedTask : Perform(new UndoLabelImages(this, moved, currentClass));
            }
            return labeled ? Perform(new UndoUnlabelImages(this, images)) : Task.CompletedTask;
        }

        private static async Task Perform(IUndoAction action)
        {
            await action.SaveState();
            await action.Do();
        }

        #endregion

        #region Reading the tool

        /// <summary>Reads the tool's classes and images and asks for the first image to label.</summary>
        public async Task Initialize()
        {
            await Refresh();
            await NextImage();
        }

        /// <summary>Reads the classes, the failing classes and both image lists of every class again.</summary>
        public async Task Refresh()
        {
            var labels = await AutoLearnClassifyService.GetClassLabels() ?? new string[0];
            var failing = await AutoLearnClassifyService.GetToolFailingClassNames() ?? new string[0];

            foreach (var gone in _classes.Where(c => !labels.Contains(c.ClassName)).ToList())
            {
                _classes.Remove(gone);
                gone.Dispose();
            }
            foreach (var label in labels.Where(l => _classes.All(c => c.ClassName != l)))
                _classes.Add(new AutoLearnClassViewModel(label, this));

            _failClasses.Clear();
            _failClasses.UnionWith(failing);
            foreach (var c in _classes)
                c.ClassResult.IsFailClass = _failClasses.Contains(c.ClassName);
            OnPropertyChanged(nameof(IsLastPass));

            await RefreshLabeledImages();
            await RefreshUnlabeledImages();
        }

        public async Task RefreshLabeledImages()
        {
            foreach (var c in _classes.ToList())
            {
                var ids = await AutoLearnClassifyService.GetImageIds(c.ClassName) ?? new string[0];
                c.SetLabeledImages(ids.Select(id => Image(id, c.ClassName, true, 0)).ToList());
            }
        }

        /// <summary>
        /// The images without a label (asked for with the empty label), each put under the class predicted for it.
        /// </summary>
        public async Task RefreshUnlabeledImages()
        {
            var ids = await AutoLearnClassifyService.GetImageIds(string.Empty) ?? new string[0];
            var unlabeled = new List<AutoLearnClassifyImage>();
            foreach (var id in ids)
            {
                var predicted = await AutoLearnClassifyService.GetPredictedResult(id);
                unlabeled.Add(Image(id, predicted?.Label, false, predicted?.Score ?? 0));
            }
            foreach (var c in _classes.ToList())
                c.SetUnlabeledImages(unlabeled.Where(i => i.Label == c.ClassName).ToList());
        }

        /// <summary>Asks the tool for the next image to label and shows the class predicted for it.</summary>
        public async Task NextImage()
        {
            using (OperationProgressManager?.StartBlockingOperation(Properties.Resources.LoadingNextImage))
            {
                var id = await AutoLearnClassifyService.GetNextImageToLabel();
                CurrentImageName = id;
                CurrentImage = string.IsNullOrEmpty(id) ? null : await AutoLearnClassifyService.GetBitmap(id);
                var predicted = string.IsNullOrEmpty(id) ? null : await AutoLearnClassifyService.GetPredictedResult(id);
                foreach (var c in _classes)
                {
                    c.IsPredicted = predicted != null && predicted.Label == c.ClassName;
                    c.PredictedScore = c.IsPredicted ? predicted.Score : 0;
                }
            }
        }

        /// <summary>The known images of those ids (ids not known are passed over).</summary>
        public List<AutoLearnClassifyImage> GetImagesFromIds(IEnumerable<string> ids)
        {
            return (ids ?? Enumerable.Empty<string>()).Where(id => id != null && _images.ContainsKey(id)).Select(id => _images[id]).ToList();
        }

        /// <summary>Runs the job's sheet once, so the tool's cell shows the edit.</summary>
        public Task RunSheet()
        {
            return _insight == null ? Task.CompletedTask : Task.Run(() => _insight.CogSocket.Sheet.Run(true));
        }

        #endregion

        #region What the undo actions run

        public async Task _AddClass(string className)
        {
            await AutoLearnClassifyService.AddClass(className);
            await Refresh();
        }

        /// <summary>Removes the class label; with a confirmation, only when it answers yes.</summary>
        public async Task _DoDeleteClass(AutoLearnClassViewModel classViewModel, Func<string, Task<bool>> confirmation)
        {
            if (confirmation != null && !await confirmation(classViewModel.ClassName))
                return;
            using (OperationProgressManager?.StartBlockingOperation(Properties.Resources.DeletingClass))
            {
                await AutoLearnClassifyService.RemoveClassLabel(classViewModel.ClassName);
                await AutoLearnClassifyService.Train();
                await Refresh();
                await RunSheet();
            }
        }

        public async Task _RenameClass(string oldClassName, string newClassName)
        {
            using (OperationProgressManager?.StartBlockingOperation(Properties.Resources.RenamingClass))
            {
                await AutoLearnClassifyService.RenameClass(oldClassName, newClassName);
                var renamed = _classes.FirstOrDefault(c => c.ClassName == oldClassName);
                if (renamed != null)
                    renamed.ClassName = newClassName;
                await Refresh();
            }
        }

        public async Task _ToggleFailClass(string className, bool isFail)
        {
            await AutoLearnClassifyService.SetClassFailsTool(className, isFail);
            if (isFail)
                _failClasses.Add(className);
            else
                _failClasses.Remove(className);
            var c = _classes.FirstOrDefault(x => x.ClassName == className);
            if (c != null)
                c.ClassResult.IsFailClass = isFail;
            OnPropertyChanged(nameof(IsLastPass));
            await RunSheet();
        }

        /// <summary>Labels the tool's current image with the class; gives the id of the image that the label added.</summary>
        public async Task<string> _LabelCurrentImage(AutoLearnClassViewModel classViewModel)
        {
            string added;
            using (OperationProgressManager?.StartBlockingOperation(Properties.Resources.ApplyingLabel))
            {
                var before = await AutoLearnClassifyService.GetImageIds(classViewModel.ClassName) ?? new string[0];
                await AutoLearnClassifyService.LabelCurrentImage(classViewModel.ClassName);
                await AutoLearnClassifyService.Train();
                var after = await AutoLearnClassifyService.GetImageIds(classViewModel.ClassName) ?? new string[0];
                added = after.Except(before).FirstOrDefault();
                await Refresh();
                await RunSheet();
            }
            await NextImage();
            return added;
        }

        public async Task _DoRemoveSelectedImages(IEnumerable<AutoLearnClassifyImage> images, string what)
        {
            using (OperationProgressManager?.StartBlockingOperation(what))
            {
                foreach (var image in images.ToList())
                {
                    await AutoLearnClassifyService.RemoveImage(image.ImageId);
                    _images.Remove(image.ImageId);
                }
                await AutoLearnClassifyService.Train();
                await Refresh();
                await RunSheet();
            }
        }

        public async Task _DoRelabelImages(IEnumerable<AutoLearnClassifyImage> images, string classLabel)
        {
            using (OperationProgressManager?.StartBlockingOperation(Properties.Resources.ApplyingLabel))
            {
                foreach (var image in images.ToList())
                    await AutoLearnClassifyService.SetClassLabel(image.ImageId, classLabel);
                await AutoLearnClassifyService.Train();
                await Refresh();
                await RunSheet();
            }
        }

        public async Task _DoUnlabelImages(IEnumerable<AutoLearnClassifyImage> images)
        {
            using (OperationProgressManager?.StartBlockingOperation(Properties.Resources.RemovingLabel))
            {
                foreach (var image in images.ToList())
                    await AutoLearnClassifyService.ClearClassLabel(image.ImageId);
                await AutoLearnClassifyService.Train();
                await Refresh();
                await RunSheet();
            }
        }

        /// <summary>
        /// The tool's service has no call that sends an image file to the sensor, so files cannot be imported here.
        /// </summary>
        public Task<string[]> _DoImportImages(List<string> fileNames)
        {
            throw new NotSupportedException("The classify tool's service cannot take image files.");
        }

        #endregion

        private AutoLearnClassifyImage Image(string id, string label, bool isLabeled, double score)
        {
            if (!_images.TryGetValue(id, out var image))
                _images[id] = image = new AutoLearnClassifyImage(id);
            image.Label = label;
            image.IsLabeled = isLabeled;
            image.Score = score;
            return image;
        }

        private void OnInSightStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsOnline));
        }

        private void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            if (_insight != null)
                _insight.StateChanged -= OnInSightStateChanged;
            foreach (var c in _classes)
                c.Dispose();
            _classes.Clear();
        }
    }
}
