/*
 * Drives the training tab of a segmentation tool: it keeps two filmstrips in step with the
 * pattern, with labeled images mirroring ActiveTrainData and unlabeled images mirroring
 * ReserveTrainData, and it tracks which image is selected and shown. A labeling session edits a
 * separate train-data object through the drawing control. Accepting the session writes its regions
 * back to the selected image, moves that image from reserve to active data, and retrains the
 * pattern. After training, a background worker fills score maps for the unlabeled images from a
 * shared queue. UsingSubjectSemaphore serializes filmstrip syncs, training and score-map
 * generation, and _generateScoreMapLock keeps clearing from overlapping with a map being written.
 */
using Cognex.VisionPro.ELCore;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Commands;
using Cognex.VisionPro.Implementation.Controls;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ELSegment.Controls.ViewModels.DrawingTools;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Cognex.VisionPro.ELSegment.Controls.ViewModels
{
    internal class CogTrainTabViewModel : CogELSegmentViewModel
    {
        /// <summary>
        /// Bit masks tested against CogChangedEventArgs.StateFlags in OnPatternValuesChanged: bit 1
        /// refreshes IsPatternInUntrainedState and bit 2 refreshes ModelHealth.
        /// </summary>
        private const long TrainedStateFlag = 1L;
        private const long TrainingResultsStateFlag = 2L;

        /// <summary>
        /// The image the user picked in either filmstrip; it is pushed to Subject.SelectedTrainData
        /// whenever it changes.
        /// </summary>
        private CogTrainDataViewModel _selectedTrainData;
        /// <summary>
        /// What the display shows: normally the same object as _selectedTrainData, but a separate
        /// wrapper while labeling so edits stay off the selected image until accepted.
        /// </summary>
        private CogTrainDataViewModel _trainDataInView;
        private CogTrainDataViewModel _selectedUnlabeledImage;
        private CogTrainDataViewModel _selectedLabeledImage;
        /// <summary>
        /// Position of the selected labeled image, or -1 when none is selected; UpdateLabeledImages
        /// inserts newly active images at this position.
        /// </summary>
        private int _selectedLabeledImageIndex = -1;
        private readonly ObservableCollection<CogTrainDataViewModel> _unlabeledImages = new ObservableCollection<CogTrainDataViewModel>();
        private readonly ObservableCollection<CogTrainDataViewModel> _labeledImages = new ObservableCollection<CogTrainDataViewModel>();
        private ICommand _removeLabeledImgCommand;
        private ICommand _removeUnlabeledImageCommand;
        private bool _isLabeling;
        private ICommand _startLabelingCommand;
        private ICommand _cancelLabelingCommand;
        private ICommand _acceptLabelsCommand;
        /// <summary>
        /// Unlabeled images still waiting for score maps; filled on the UI thread by
        /// GenerateAllScoreMaps and drained by the GenerateScoreMaps worker.
        /// </summary>
        private readonly ConcurrentQueue<CogTrainDataViewModel> _ScoreMapGenerationQueue = new ConcurrentQueue<CogTrainDataViewModel>();
        /// <summary>
        /// Cancelled by AcceptLabels to stop the running worker; GenerateAllScoreMaps replaces it
        /// with a fresh source before starting a new worker.
        /// </summary>
        private CancellationTokenSource _ScoreMapGenerationTaskTokenSource = new CancellationTokenSource();
        private double? _modelHealth;
        private bool _sufficientDataForModelHealth;
        private bool _isPatternInUntrainedState;
        /// <summary>
        /// Held while one queued image's maps are generated and while ClearAllScoreMapData empties
        /// the queue and maps, so the two never interleave.
        /// </summary>
        private readonly object _generateScoreMapLock = new object();
        private Task _generateScoreMapsTask;
        public CogDrawingControlViewModel DrawingControlViewModel { get; private set; }

        public CogTrainTabViewModel(CogDrawingControlViewModel viewModel)
        {
            DrawingControlViewModel = viewModel;

          
            // Every add or remove in either filmstrip, including a full rebuild, re-runs score-map
            // queuing and the count notifications.
            this.UnlabeledImages.CollectionChanged += UnlabeledImages_CollectionChanged;
            this.LabeledImages.CollectionChanged += LabeledImages_CollectionChanged;
        }

        public bool IsDrawingToolDrawing => this.DrawingControlViewModel.IsDrawingToolDrawing;

        public CogTrainDataViewModel SelectedTrainData 
        { 
            get => _selectedTrainData;
            private set
            {
                // TrainDataInView follows the selection, which ends any view of a labeling copy.
                SetBackingField(ref _selectedTrainData, value);
                TrainDataInView = SelectedTrainData;

                if (this.Subject != null)
                {
                    this.Subject.SelectedTrainData = SelectedTrainData?.TrainData;
                }

                // Makes WPF requery CanExecute, so StartLabelingCommand and the remove commands
                // update their enabled state when the selection changes.
                CommandManager.InvalidateRequerySuggested();
            }
        }
        
        public CogTrainDataViewModel TrainDataInView
        {
            get => _trainDataInView;
            private set => SetBackingField(ref _trainDataInView, value);
        }

        /// <summary>
        /// Only the pattern's first class is used; the result is null when there is no subject,
        /// pattern or class collection.
        /// </summary>
        public CogELClass SelectedClass => Subject?.Pattern?.Classes?[0];

        /// <summary>
        /// The relabel text appears whenever a labeled image is selected, and the plain label text
        /// otherwise.
        /// </summary>
        public string LabelButtonContent => SelectedLabeledImage is null
            ? Properties.Resources.Train_LabelButton_Label
            : Properties.Resources.Train_LabelButton_ReLabel;

        public string LabelButtonToolTip => SelectedLabeledImage is null
            ? Properties.Resources.Train_LabelButtonCaption
            : Properties.Resources.Train_LabelButton_ReLabel_Caption;

        #region Unlabeled

        public ObservableCollection<CogTrainDataViewModel> UnlabeledImages => _unlabeledImages;
        /// <summary>
        /// Runs on each change to the unlabeled list, so newly added images are queued for score
        /// maps right away.
        /// </summary>
        private void UnlabeledImages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.GenerateAllScoreMaps();
            this.OnPropertyChanged(nameof(UnlabeledImagesCount));
        }
        public int UnlabeledImagesCount => this.UnlabeledImages.Count;

        /// <summary>
        /// Multi-selection set by the view; the remove methods act on every item in it, not only on
        /// SelectedUnlabeledImage.
        /// </summary>
        public List<CogTrainDataViewModel> SelectedUnlabeledImages { get; set; }

        public CogTrainDataViewModel SelectedUnlabeledImage
        {
            get
            {
                return _selectedUnlabeledImage;
            }
            set
            {
                // The guard stops repeat assignments from re-running the accept or cancel logic
                // below.
                if (value != _selectedUnlabeledImage)
                {
                    _selectedUnlabeledImage = value;
                    if (_selectedUnlabeledImage != null)
                    {
                        // Writes the field rather than the property, so clearing the labeled
                        // selection does not re-enter that setter and trigger its side effects.
                        _selectedLabeledImage = null;
                        // Leaving an image with unsaved drawn regions accepts them without
                        // advancing, because the user has already chosen the next image; without
                        // changes the session simply ends.
                        if (this.IsLabeling && this.DrawingControlViewModel.HaveRegionsChanged)
                        {
                            AcceptLabels(false);
                        }
                        else
                        {
                            this.IsLabeling = false;
                        }
                        // Setting null only clears this filmstrip's selection; SelectedTrainData
                        // and the display keep the previous image.
                        this.SelectedTrainData = value;
                    }
                    // Both selection properties are raised because each setter can clear the
                    // other's field directly.
                    OnPropertyChanged(nameof(SelectedUnlabeledImage));
                    OnPropertyChanged(nameof(SelectedLabeledImage));
                    OnPropertyChanged(nameof(LabelButtonContent));
                    OnPropertyChanged(nameof(LabelButtonToolTip));
                }
            }
        }
        #endregion

        #region Labeled

        public ObservableCollection<CogTrainDataViewModel> LabeledImages => _labeledImages;
        private void LabeledImages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged(nameof(LabeledImagesCount));
        }
        public int LabeledImagesCount => this.LabeledImages.Count;

        public List<CogTrainDataViewModel> SelectedLabeledImages { get; set; }

        public CogTrainDataViewModel SelectedLabeledImage
        {
            get
            {
                return _selectedLabeledImage;
            }
            set
            {
                if (value != _selectedLabeledImage)
                {
                    _selectedLabeledImage = value;
                    if (_selectedLabeledImage != null)
                    {
                        // Uses the same auto-accept rule as the unlabeled setter, so moving
                        // between filmstrips never drops changed regions silently.
                        if (this.IsLabeling && DrawingControlViewModel.HaveRegionsChanged)
                        {
                            AcceptLabels(false);
                        }
                        else
                        {
                            this.IsLabeling = false;
                        }
                        _selectedUnlabeledImage = null;
                        SelectedTrainData = value;
                        // The index is looked up after SelectedTrainData is assigned, which at
                        // this point is the same object as value.
                        this._selectedLabeledImageIndex = this.LabeledImages.IndexOf(this.SelectedTrainData);
                    }
                    else
                    {
                        _selectedLabeledImageIndex = -1;
                    }
                    OnPropertyChanged(nameof(SelectedLabeledImage));
                    OnPropertyChanged(nameof(SelectedUnlabeledImage));
                    OnPropertyChanged(nameof(LabelButtonContent));
                    OnPropertyChanged(nameof(LabelButtonToolTip));
                }
            }
        }

        #endregion

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // The drawing control must work on the same subject, or its regions would target
            // another pattern.
            this.DrawingControlViewModel.Subject = Subject;

            this.IsLabeling = false;
        }

        protected override void OnPatternValuesChanged(object sender, CogChangedEventArgs args)
        {
            // A new pattern rebuilds both filmstrips from scratch; other value changes are handled
            // only through the state flags below.
            if (IsPatternChanging)
            {
                this.UnlabeledImages.Clear();
                this.LabeledImages.Clear();

                if (this.Pattern?.ActiveTrainData != null)
                {
                    foreach (var trainData in Pattern.ActiveTrainData)
                    {
                        var td = new CogTrainDataViewModel(trainData);
                        this.LabeledImages.Add(td);
                    }
                }

                if (this.Pattern?.ReserveTrainData != null)
                {
                    foreach (var trainData in Pattern.ReserveTrainData)
                    {
                        var td = new CogTrainDataViewModel(trainData);
                        this.UnlabeledImages.Add(td);
                    }
                }

                // Selects the first unlabeled image, falling back to the first labeled image or to
                // no selection when a list is empty.
                this.AdvanceToNextUnlabeledImage( 0 );

                this.OnPropertyChanged(nameof(SelectedClass));
                this.OnPropertyChanged(nameof(SelectedClass));
            }

            if ((args.StateFlags & TrainedStateFlag) == TrainedStateFlag)
            {
                // A null pattern counts as untrained.
                this.IsPatternInUntrainedState = !(Pattern?.Trained ?? false);
            }

            if ((args.StateFlags & TrainingResultsStateFlag) == TrainingResultsStateFlag)
            {
                this.UpdateConfidence();
            }
        }

        protected override void OnClassesChanged(object sender, CogChangedEventArgs args)
        {
            OnPropertyChanged(nameof(SelectedClass));
            OnPropertyChanged(nameof(SelectedClass));
        }

        /// <summary>
        /// All four collection handlers resync both filmstrips, since a move between reserve and
        /// active data fires one removal and one insertion.
        /// </summary>
        protected override void OnReserveTrainDataInsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            this.UpdateFilmstrips();
        }

        protected override void OnReserveTrainDataRemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            this.UpdateFilmstrips();
        }

        protected override void OnActiveTrainDataItemAdded(object sender, CogCollectionInsertEventArgs args)
        {
            this.UpdateFilmstrips();
        }

        protected override void OnActiveTrainDataItemRemoved(object sender, CogCollectionRemoveEventArgs args)
        {
            this.UpdateFilmstrips();
        }

        public void UpdateFilmstrips()
        {
            // The resync runs on the UI thread because it changes bound collections, and it waits
            // for the subject semaphore so it cannot overlap training or score-map generation.
            this.CurrentDispatcher.Invoke(async () =>
            {
                await this.UsingSubjectSemaphore.WaitAsync();
                try
                {
                    this.UpdateUnlabeledImages();
                    this.UpdateLabeledImages();
                    OnPropertyChanged(nameof(UnlabeledImages));
                    OnPropertyChanged(nameof(LabeledImages));
                }
                finally
                {
                    this.UsingSubjectSemaphore.Release();
                }
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        private void UpdateUnlabeledImages()
        {
            if (this.Pattern is not null)
            {
                // Checked before the diff so a first fill of an empty list can pick a selection
                // automatically.
                bool wasUnlabeledImagesEmpty = this.UnlabeledImages.Count == 0 ? true : false;

                // Despite its name, this snapshot holds the train data behind the unlabeled
                // filmstrip.
                var labeledImages = UnlabeledImages.Select(item => item.TrainData).ToList();

                // Check for unlabeled train images that need to be added
                foreach (var removedItem in this.Pattern.ReserveTrainData.Except(labeledImages))
                {
                    // Each new reserve item goes to the front, so several added in one pass end up
                    // in reverse enumeration order.
                    this.UnlabeledImages.Insert(0, new CogTrainDataViewModel(removedItem));
                }

                // Check for unlabeled train images that need to be removed
                foreach (var removedItem in labeledImages.Except(this.Pattern.ReserveTrainData))
                {
                    var toRemove = this.UnlabeledImages.FirstOrDefault(x => x.TrainData == removedItem);
                    if (toRemove is not null)
                    {
                        this.UnlabeledImages.Remove(toRemove);
                    }
                }

                // Auto-selection happens only when the list was empty and no labeled image is
                // selected, so an existing choice is never taken away.
                if (wasUnlabeledImagesEmpty && this.UnlabeledImagesCount > 0 && SelectedLabeledImage is null)
                {
                    this.AdvanceToNextUnlabeledImage( 0 );
                }

                this.OnPropertyChanged( nameof(UnlabeledImagesCount) );
            }
        }

        private void UpdateLabeledImages()
        {
            if (this.Pattern is not null)
            {
                var labeledImages = this.LabeledImages.Select(item => item.TrainData).ToList();

                // Check for train images that need to be added
                foreach (var removedItem in this.Pattern.ActiveTrainData.Except(labeledImages))
                {
                    var trainData = new CogTrainDataViewModel(removedItem);

                    // Newly active images go where the selected labeled image sits, so a relabeled
                    // image reappears at its old position. Example: index 2 in a list of 5 inserts
                    // at 2; with no selection they go first, and an index past the end appends.
                    if (this._selectedLabeledImageIndex == -1)
                    {
                        this.LabeledImages.Insert(0, trainData);
                    }
                    else
                    {
                        if ( _selectedLabeledImageIndex < this.LabeledImages.Count )
                        {
                            this.LabeledImages.Insert( _selectedLabeledImageIndex, trainData );
                        }
                        else
                        {
                            this.LabeledImages.Add( trainData );
                        }
                    }
                }

                // Check for train images that need to be removed
                foreach (var removedItem in labeledImages.Except(this.Pattern.ActiveTrainData))
                {
                    var toRemove = this.LabeledImages.FirstOrDefault(x => x.TrainData == removedItem);
                    if (toRemove is not null)
                    {
                        this.LabeledImages.Remove(toRemove);
                    }
                }

                this.OnPropertyChanged(nameof(LabeledImagesCount));
            }
        }

        public void RemoveSelectedImage()
        {
            // The labeled selection wins when both could be set, matching the order the Delete
            // hotkey relies on.
            if (SelectedLabeledImage != null)
            {
                RemoveLabeledImage();
            }
            else if (SelectedUnlabeledImage != null)
            {
                RemoveUnlabeledImage();
            }
        }

        public ICommand RemoveLabeledImageCommand => _removeLabeledImgCommand ?? (_removeLabeledImgCommand = new CogRelayCommand(
            RemoveLabeledImage,
            () => SelectedLabeledImage != null && !this.IsLabeling));

        /// <summary>
        /// Both paths read SelectedLabeledImages, so the view must have filled it before this runs.
        /// </summary>
        private async void RemoveLabeledImage()
        {
            if (Pattern?.ActiveTrainData is null)
            {
                return;
            }

            // Warn when none of the remaining labeled images contains a region of the selected class.
            bool showWarningDialog = !(this.LabeledImages.Except(this.SelectedLabeledImages).Any(trainData =>
                                                                                                    trainData.Regions?.FirstOrDefault(region => region.Class.Name == this.SelectedClass.Name)
                                                                                                        ?.Shapes?.Count > 0 ));
            if (showWarningDialog)
            {
                // Show dialog for potential data lose
                MessageBoxResult result = MessageBox.Show( Properties.Resources.TrainTab_RemoveImageWarningMessage, "Warning", MessageBoxButton.YesNo, MessageBoxImage.Warning );
                if (result == MessageBoxResult.Yes)
                {
                    // The confirmed path removes the selection and also moves every remaining
                    // labeled image back to reserve data, so nothing labeled is left and no
                    // training is run.
                    using (new CogChangedEventSuspender(this.Pattern))
                    {
                        foreach (var trainData in SelectedLabeledImages.Select( item => item.TrainData ).ToList())
                        {
                            this.Pattern.ActiveTrainData.Remove( trainData );
                        }

                        foreach (var trainData in this.LabeledImages.Select( item => item.TrainData ).ToList())
                        {
                            bool found = this.Pattern.ActiveTrainData.Remove( trainData );
                            if (found)
                            {
                                this.Pattern.ReserveTrainData.Add( trainData );
                            }
                        }

                        // Old score maps are dropped because they came from the model that was
                        // just emptied.
                        this.ClearAllScoreMapData();
                        this.SelectedLabeledImages = null;
                        this.AdvanceToNextUnlabeledImage( 0 );
                    }
                }
            }
            else
            {
                // Just remove current sample and run training.
                await this.UsingSubjectSemaphore.WaitAsync();
                using (new CogChangedEventSuspender(this.Pattern))
                {
                    try
                    {
                        await RootViewModel.RunLongOperation(async () =>
                        {
                            // Captured before removal so the next selection lands at the same
                            // position, which then holds the image that followed.
                            int lastSelectedImageIndex = LabeledImages.IndexOf(SelectedLabeledImage);
                            foreach (var trainData in SelectedLabeledImages.Select(item => item.TrainData).ToList())
                            {
                                Pattern.ActiveTrainData.Remove(trainData);
                            }

                            SelectedLabeledImages.Clear();
                            
                            AdvanceToNextLabeledImage( lastSelectedImageIndex );

                            // Training runs only if labeled images remain; with none left,
                            // AdvanceToNextLabeledImage has already moved the selection to the
                            // unlabeled filmstrip.
                            if (LabeledImages.Count > 0)
                            {
                                await this.RunTrainingTask();
                            }
                        } );
                    }
                    finally
                    {
                        this.UsingSubjectSemaphore.Release();
                    }
                }
            }
        }

        public ICommand RemoveUnlabeledImageCommand => _removeUnlabeledImageCommand ?? (_removeUnlabeledImageCommand = new CogRelayCommand(
            RemoveUnlabeledImage,
            () => this.Pattern?.ReserveTrainData != null && SelectedUnlabeledImage != null && !this.IsLabeling));

        private void RemoveUnlabeledImage()
        {
            if (this.Pattern?.ReserveTrainData == null)
            {
                return;
            }
            // The wait cursor is reset after the try block, so it is cleared whether or not
            // removal throws.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // The index of the primary selection is taken before removal;
                // AdvanceToNextUnlabeledImage reuses it, falling back to the first image when the
                // list has become shorter than that index.
                var lastIndex = UnlabeledImages.IndexOf(SelectedUnlabeledImage);
                foreach (var trainData in SelectedUnlabeledImages.Select(item => item.TrainData).ToList())
                {
                    Pattern.ReserveTrainData.Remove(trainData);
                }

                SelectedUnlabeledImages.Clear();
                AdvanceToNextUnlabeledImage( lastIndex );
            }
            catch (Exception e)
            {
                // Any exception from removal is shown to the user instead of escaping the command.
                this.RootViewModel.ShowErrorDialog(e);
            }
            Mouse.OverrideCursor = null;
        }

        public bool IsLabeling
        {
            get => _isLabeling;
            set
            {
                SetBackingField(ref _isLabeling, value);
                // Labeling and drawing mode are kept equal on every assignment, including the many
                // places that set false to end a session.
                DrawingControlViewModel.InDrawingMode = _isLabeling;
            }
        }

        public ICommand StartLabelingCommand => _startLabelingCommand ?? (_startLabelingCommand = new CogRelayCommand(
            StartLabeling,
            () => this.SelectedTrainData != null));

        private void StartLabeling()
        {
            IsLabeling = true;
            // The display switches to a new CogELSegmentTrainData built from the selected one, so
            // drawing touches that object and SelectedTrainData is only changed if AcceptLabels
            // copies the regions back.
            TrainDataInView = new CogTrainDataViewModel(new CogELSegmentTrainData(SelectedTrainData.TrainData));
        }

        public ICommand CancelLabelingCommand => _cancelLabelingCommand ?? (_cancelLabelingCommand = new CogRelayCommand(
            CancelLabeling));
        private void CancelLabeling()
        {
            IsLabeling = false;
            // Cancelling just points the display back at the untouched selection; the edited
            // object is dropped.
            TrainDataInView = SelectedTrainData;
            // Leaving labeling with the selection tool active would leave no usable tool, so the
            // pencil is restored.
            if (DrawingControlViewModel.IsSelectionToolSelected)
            {
                DrawingControlViewModel.ToolType = CogDrawingToolType.Pencil;
            }
        }

        public ICommand AcceptLabelsCommand => _acceptLabelsCommand ?? (_acceptLabelsCommand = new CogRelayCommand(
             () => AcceptLabels(true),
            CanAcceptLabels));

        public bool CanAcceptLabels()
        {
            // Accepting is also blocked while a shape is still being drawn, so a half-finished
            // shape is never committed.
            return CanTrainAfterAccepting && !IsDrawingToolDrawing;
        }

        private bool CanTrainAfterAccepting
        {
            get
            {
                // Training needs at least one region somewhere: in another labeled image, or among
                // the regions just completed in the drawing control. Example: the only labeled
                // image is the selected one and nothing new was drawn, so this is false.
                return LabeledImages.Where( x => x != SelectedTrainData )
                                    .Any( x => x.Regions.Count > 0 )
                       || this.DrawingControlViewModel.CompletedRegions.Count > 0;
            }
        }

        /// <summary>
        /// Called with true from the accept command and Alt+A to move on afterward, and with false
        /// from the selection setters, where the user has already chosen the next image.
        /// </summary>
        public async void AcceptLabels(bool selectNextImage)
        {
            if (!CanTrainAfterAccepting)
            {
                RootViewModel.ShowErrorDialog(Properties.Resources.TrainTab_CannotTrainMessage, "Error");
                return;
            }

            if (IsDrawingToolDrawing)
            {
                return;
            }

            // The worker is stopped first because the train data and model are about to change;
            // training later clears and regenerates all maps.
            _ScoreMapGenerationTaskTokenSource.Cancel(); // cancel existing task
            // The kind and index of the selection are read before the image moves between lists,
            // since AcceptLabels later uses them to pick the next image.
            var isUnlabeledImageSelected = SelectedUnlabeledImage != null;
            var selectedImageIndex = isUnlabeledImageSelected ? UnlabeledImages.IndexOf( SelectedUnlabeledImage ) : LabeledImages.IndexOf(SelectedLabeledImage);
            DrawingControlViewModel.CompletedRegions.Clear();

            using (new CogChangedEventSuspender(this.Pattern))
            {
                // The selected image's regions are replaced outright by those in the labeling
                // object, so shapes erased during labeling are removed too.
                this.SelectedTrainData.TrainData.ClassRegionsCollection.Clear();

                foreach (var trainData in TrainDataInView.TrainData.ClassRegionsCollection)
                {
                    foreach (var shape in trainData.Shapes.Cast<ICogGraphicInteractive>())
                    {
                        // Committed shapes are made non-selected and non-interactive so they can
                        // no longer be edited from the filmstrip display.
                        shape.Selected = false;
                        shape.Interactive = false;
                    }

                    this.SelectedTrainData.TrainData.ClassRegionsCollection.Add(trainData);
                }

                this.SelectedTrainData.TriggerRedraw();

                var isPatternTrainingRequired = true;
              
                // A newly labeled image moves from reserve to active data; Remove returning false
                // means it was not in reserve, and then nothing is added.
                if (isUnlabeledImageSelected)
                {
                    var trainData = this.SelectedTrainData.TrainData;
                    if (this.Pattern.ReserveTrainData.Remove(trainData))
                    {
                        this.Pattern.ActiveTrainData.Add(trainData);
                    }
                }
                
                else
                {
                    // check for empty perimeter regions
                    if (this.Pattern.ActiveTrainData.Any(trainData => TrainDataContainsPerimeterRegion(trainData.ClassRegionsCollection)) == false)
                    {
                        // move all images back to reserve data.
                        foreach (var activeTrainData in this.Pattern.ActiveTrainData.ToList())
                        {
                            this.Pattern.ActiveTrainData.Remove( activeTrainData );
                            this.Pattern.ReserveTrainData.Add( activeTrainData );
                        }
                        
                        // change training state
                        isPatternTrainingRequired = false;
                    }
                }

                if ( isPatternTrainingRequired )
                {

                    await this.UsingSubjectSemaphore.WaitAsync();
                    try
                    {
                        await RootViewModel.RunLongOperation(async () =>
                        {
                            await this.RunTrainingTask();
                        });
                    }
                    finally
                    {
                        // Runs in finally so the pattern's held-back change notification is raised
                        // and the semaphore released even if training throws.
                        this.Pattern.ResumeAndRaiseChangedEvent();
                        this.UsingSubjectSemaphore.Release();
                    }
                }
                else
                {
                    this.Pattern.ResumeAndRaiseChangedEvent();
                }

                this.IsLabeling = false;
                if (selectNextImage)
                {
                    if (isUnlabeledImageSelected)
                    {
                        // The same index is reused: once the accepted image is gone from the
                        // unlabeled list, that index holds the image that followed it. Example:
                        // accepting C in [A,B,C,D] leaves [A,B,D], and index 2 selects D.
                        this.AdvanceToNextUnlabeledImage( selectedImageIndex );
                    }
                    else
                    {
                        this.AdvanceToNextLabeledImage( selectedImageIndex );
                    }
                }
            }
        }
        
        private async Task RunTrainingTask()
        {
            // The dialog is created on the calling UI thread and is then only opened and closed
            // through queued UI actions.
            var dialog = new CogTrainingDialog(true);
            dialog.SetWindowOwner(this.Owner, this.Visual);

            await Task.Run(() =>
            {
                // The modal dialog is queued rather than shown inline, because ShowDialog blocks
                // until closed and training must carry on meanwhile.
                BeginInvokeAction(() =>
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    dialog.ShowDialog();
                });
                Exception error = null;
                try
                {
                    this.Pattern?.Train();
                    // Maps are cleared and requeued on the UI thread since that reads the bound
                    // UnlabeledImages collection; a map from the old model would be stale.
                    this.CurrentDispatcher.Invoke(() =>
                    {
                        this.ClearAllScoreMapData();
                        this.GenerateAllScoreMaps();
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                    this.IsPatternInUntrainedState = false;
                }
                catch (Exception e)
                {
                    // A failed Train marks the pattern untrained, and the error is kept so it can
                    // be shown once the dialog has closed.
                    this.IsPatternInUntrainedState = true;
                    error = e;
                }
                finally
                {
                    // Closing, resetting the cursor and reporting the error all happen in one
                    // queued UI action, so the error dialog is not hidden behind the training
                    // dialog.
                    BeginInvokeAction(() =>
                    {
                        Mouse.OverrideCursor = null;
                        dialog.Close();
                        if (error != null)
                        {
                            this.RootViewModel.ShowErrorDialog(error);
                        }
                    });
                }
            });
        }

        /// <summary>
        /// An index inside the list selects that image; an index out of range selects the first.
        /// When the list is empty, selection falls to the first labeled image, or is fully cleared.
        /// Example: index 3 with 3 images left selects index 0.
        /// </summary>
        private void AdvanceToNextUnlabeledImage(int index)
        {
            if (index >= 0 && index < UnlabeledImages.Count)
            {
                SelectedUnlabeledImage = UnlabeledImages[index];
            }
            else if (index >= 1 && index < UnlabeledImages.Count - 1)
            {
                SelectedUnlabeledImage = UnlabeledImages[index - 1];
            }
            else if (UnlabeledImages.Count > 0)
            {
                SelectedUnlabeledImage = UnlabeledImages[0];
            }
            else
            {
                SelectedUnlabeledImage = null;
                if (LabeledImagesCount > 0)
                {
                    // no more images to label, so select the first labeled image.
                    this.SelectedLabeledImage = LabeledImages[0];
                }
                else
                {
                    // Both are cleared so no stale image stays shown once both filmstrips are
                    // empty.
                    this.SelectedTrainData = null;
                    this.SelectedLabeledImage = null;
                }
            }
        }

        /// <summary>
        /// Mirrors AdvanceToNextUnlabeledImage; an empty labeled list hands over to the unlabeled
        /// filmstrip at index 0.
        /// </summary>
        private void AdvanceToNextLabeledImage(int index)
        {
            if (index >= 0 && index < LabeledImages.Count)
            {
                SelectedLabeledImage = LabeledImages[index];
            }
            else if (index >= 1 && index < LabeledImages.Count - 1)
            {
                SelectedLabeledImage = LabeledImages[index - 1];
            }
            else if (LabeledImages.Count > 0)
            {
                SelectedLabeledImage = LabeledImages[0];
            }
            else
            {
                AdvanceToNextUnlabeledImage( 0);
            }
        }

        public double? ModelHealth
        {
            get => _modelHealth;
            set => SetBackingField(ref _modelHealth, value);
        }

        private void UpdateConfidence()
        {
            // The model health is scaled to a percentage, and a missing pattern gives 0. Example:
            // 0.87 becomes 87.
            var val = (Pattern?.ModelHealth ?? 0.0) * 100;

            // Infinite or NaN results show as 0, so this method always stores a number, never
            // null.
            ModelHealth = double.IsInfinity(val) || double.IsNaN(val) ? 0.0 : val;
            
            // One labeled image is enough to treat the health value as meaningful.
            SufficientDataForModelHealth = this.LabeledImages.Count >= 1;
        }

        public bool SufficientDataForModelHealth
        {
            get => _sufficientDataForModelHealth;
            set => SetBackingField( ref _sufficientDataForModelHealth, value );
        }

        public bool IsPatternInUntrainedState
        {
            get => _isPatternInUntrainedState;
            set => SetBackingField(ref _isPatternInUntrainedState, value);
        }

        public override void OnHotkeyPressed(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // With Alt held, WPF reports the letter in SystemKey rather than Key, which is why the
            // Alt shortcuts switch on SystemKey.
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Alt)
            {
                switch (e.SystemKey)
                {
                    case Key.A:
                        // Alt+A accepts and moves to the next image, under the same drawing guard
                        // as CanAcceptLabels.
                        if (IsLabeling && !IsDrawingToolDrawing)
                        {
                            AcceptLabels(true);
                        }
                        break;

                    case Key.C:
                        if (IsLabeling)
                        {
                            CancelLabeling();
                        }
                        break;

                    case Key.L:
                        // Alt+L mirrors StartLabelingCommand's condition and also refuses to
                        // restart a session already in progress.
                        if (!IsLabeling && SelectedTrainData is not null)
                        {
                            StartLabeling();
                        }
                        break;
                }
            }
            else
            {
                switch (e.Key)
                {
                    case Key.Escape:
                        DrawingControlViewModel.CancelDrawing();
                        break;

                    case Key.Delete:
                        // Delete is ignored while labeling, so it never removes the image being
                        // edited.
                        if (!IsLabeling)
                        {
                            RemoveSelectedImage();
                        }
                        break;
                }
            }
        }

        private void GenerateAllScoreMaps()
        {
            foreach (var item in this.UnlabeledImages)
            {
                // Queues each unlabeled image that has no map for the selected class and is not
                // already waiting; Contains scans a snapshot of the queue.
                if (!item.ScoreMaps.ContainsKey(SelectedClass) && !_ScoreMapGenerationQueue.Contains(item))
                {
                    _ScoreMapGenerationQueue.Enqueue(item);
                }
            }

            // A worker that is still running drains the new entries itself, so a new one starts
            // only when there is none or the last was cancelled or finished. The new token source
            // is created before StartNew so the worker reads it.
            if (_generateScoreMapsTask == null ||
                _ScoreMapGenerationTaskTokenSource.IsCancellationRequested ||
                _generateScoreMapsTask.IsCompleted ||
                _generateScoreMapsTask.IsCanceled)
            {
                _ScoreMapGenerationTaskTokenSource = new CancellationTokenSource();
                _generateScoreMapsTask = Task.Factory.StartNew(this.GenerateScoreMaps, _ScoreMapGenerationTaskTokenSource.Token);
            }
        }

        private void GenerateScoreMaps()
        {
            // The source is read once, so a later replacement from GenerateAllScoreMaps does not
            // stop this loop; only cancelling this source does.
            var tokenSource = _ScoreMapGenerationTaskTokenSource;
            while (!_ScoreMapGenerationQueue.IsEmpty)
            {
                if (tokenSource.IsCancellationRequested)
                {
                    break;
                }

                // The semaphore is taken before the lock, in the same order every time, so subject
                // access waits for training and filmstrip syncs to finish.
                this.UsingSubjectSemaphore.Wait();
                lock (_generateScoreMapLock)
                {
                    try
                    {
                        if (_ScoreMapGenerationQueue.TryDequeue(out CogTrainDataViewModel trainDataViewModel))
                        {
                            // Dequeued items that fail these checks are dropped: the pattern is
                            // untrained, or the image has since been labeled or removed from
                            // reserve data.
                            if (this.Subject?.Pattern != null && 
                                this.Subject.Pattern.Trained &&
                                trainDataViewModel != null &&
                                this.Subject.Pattern.ReserveTrainData.Contains(trainDataViewModel.TrainData))
                            {
                                foreach (var elClass in this.Subject.Pattern.Classes)
                                {
                                    // Maps are made for every class and keyed by class, while
                                    // queuing checks only the selected class.
                                    trainDataViewModel.ScoreMaps[elClass] = this.Subject.GenerateScoreMapGraphicForTrainData(trainDataViewModel.TrainData, elClass.ID);
                                }

                                trainDataViewModel.TriggerRedraw();
                            }
                        }
                    }
                    finally
                    {
                        this.UsingSubjectSemaphore.Release();
                    }
                }
            }
        }
        
        public void ClearAllScoreMapData()
        {
            // Clearing under the lock cannot land halfway through an image's maps, and emptying
            // the queue stops the worker from rebuilding maps for the old model.
            lock (_generateScoreMapLock)
            {
                _ScoreMapGenerationQueue.Clear();
                foreach (var item in this.UnlabeledImages)
                {
                    item.ScoreMaps.Clear();
                }
            }
        }
        
        public override bool IsLocalDisplayVisibleDefaultValue => false;

        /// <summary>
        /// True only if the region matched by name to the selected class has at least one shape; a
        /// null collection or no matching region gives false.
        /// </summary>
        private bool TrainDataContainsPerimeterRegion(CogELClassRegionsCollection trainData)
        {
            var region = trainData?.FirstOrDefault(region => region.Class.Name == this.SelectedClass.Name);
            return region?.Shapes?.Count > 0;
        }
    }
}
