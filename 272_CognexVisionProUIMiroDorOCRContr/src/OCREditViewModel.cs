/*
 * Drives the edit panel of an OCR tool in a WPF editor. It exposes the tool's images, region,
 * character size, fielding mode, training database and result options as bindable properties and
 * commands. Change events from the subject tool and from its operator carry bit flags, which are
 * turned into property notifications and command requeries. Training items are added from the
 * input image or from files, then labelled with suggested characters taken from trained or
 * pretrained unlabeled results. Labels are checked against the item region before the operator is
 * trained on a pool thread behind a modal dialog. A single SemaphoreSlim serializes operator
 * swaps, training runs and bulk loading.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;
using MivaNix.Utility;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.Utils;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Controls;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Properties;
using MivaNix.Implementation;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls
{
    /// <summary>
    /// Holds the tool subject through its base class and keeps the current operator in _operator,
    /// so the change handler can be detached from the old operator after the subject or operator is
    /// replaced.
    /// </summary>
    public class OCREditViewModel : ToolEditBaseViewModel<OCRTool>
    {
        /// <summary>
        /// Bit masks tested against the StateFlags of the subject's Changed events in
        /// OnSubjectValuesChanged; each one selects the properties that must be announced again.
        /// </summary>
        private const long InputImageFlag = 128L;
        private const long TrainImageFlag = 256L;
        private const long OperatorFlag = 1024L;
        private const long TrainingDataFlag = 32768L;
        private const long TrainingAssignmentFlag = 512L;
        private const long ResultsFlag = 2048L;

        /// <summary>
        /// Bit masks tested against the operator's Changed events in OnOperatorValuesChanged.
        /// ModelHealthFlag has the same value as TrainImageFlag; the two groups are checked against
        /// different event sources, so they do not clash.
        /// </summary>
        private const long CharacterWidthFlag = 1L;
        private const long CharacterHeightFlag = 2L;
        private const long TrainedFlag = 16L;
        private const long FieldingModeFlag = 32L;
        private const long ModelHealthFlag = 256L;

        /// <summary>
        /// Unlabeled result caches for the current operator, one built from the trained model and
        /// one from the pretrained model; both are disposed and rebuilt whenever OnOperatorChanged
        /// runs.
        /// </summary>
        private UnlabeledResults _unlabeledResults;
        private UnlabeledResults _unlabeledPretrainedResults;
        /// <summary>
        /// Picks the next training item to label; it is rebuilt together with the pretrained
        /// results it is given.
        /// </summary>
        private NextImageProvider _nextImageProvider;

        /// <summary>
        /// Operator that the Changed handler is attached to, kept apart from the Operator property
        /// so the handler can still be removed from the old instance once the subject points at a
        /// new one.
        /// </summary>
        private OCROperator _operator;
        private Point _lastLocation;
        private double _trainingDuration;

        private ICommand _openCharacterSizeWindowCommand;
        private ICommand _loadAndSuggestCharactersCommand;

        /// <summary>
        /// Single-slot lock shared by subject changes, operator swaps, training runs and bulk image
        /// loading. It is not reentrant: when code that holds it calls one of the async void
        /// methods that wait on it, that method only starts, and its body resumes after the
        /// release.
        /// </summary>
        private readonly SemaphoreSlim _subjectChangingSemaphore = new SemaphoreSlim(1, 1);
        private IRegion _region;
        /// <summary>
        /// Last outcome written by IsValid; AcceptCharactersToolTip is derived from it.
        /// </summary>
        private InvalidClass _isClassValid;
        private ICommand _trainCommand;
        private ICommand _removeCommand;
        private ICommand _rerunItemCommand;
        private ICommand _addCharacterCommand;
        private ICommand _removeCharacterCommand;
        private ICommand _clearCharactersCommand;
        private ICommand _grabTrainImageCommand;
        private ICommand _loadImagesCommand;
        private ICommand _suggestImageCommand;
        private int _selectedFieldingIndex;
        private ICharacterAssignment _selectedTrainingCharacter;
        private IList<ICharacterAssignment> _selectedTrainingCharacters;
        private FieldingChangeObserver _fieldingChangeObserver = new FieldingChangeObserver();
        private ObservableCollection<TrainData> _selectedTrainingDataItems = new ObservableCollection<TrainData>();
        private int _viewSelectionIndex;

        /// <summary>
        /// Replaced by ResetCancellationTokenIfNeeded once it has been cancelled.
        /// </summary>
        private CancellationTokenSource _cancellationSource = new CancellationTokenSource();

        public OCREditViewModel()
        {
            // Items appear on the toolbar in the order they are added; the same separator is added
            // twice to divide the groups.
            ToolBarItems.Add(RunToolBarButton);
            ToolBarItems.Add(ElectricModeToolBarToggleButton);
            ToolBarItems.Add(LocalDisplayToolBarToggleButton);
            ToolBarItems.Add(FloatingDisplayToolBarButton);
            ToolBarItems.Add(ToolBarSeparator);
            ToolBarItems.Add(OpenToolBarButton);
            ToolBarItems.Add(SaveToolBarButton);
            ToolBarItems.Add(SaveAsToolBarButton);
            ToolBarItems.Add(ResetToolBarButton);
            ToolBarItems.Add(ToolBarSeparator);
            ToolBarItems.Add(ShowFloatingResultsToolBarButton);
            ToolBarItems.Add(ShowToolTipsToolBarToggleButton);
            ToolBarItems.Add(HelpToolBarButton);

            // The license is checked once here; CheckLicense only reads this stored result.
            HasLicense = LicenseHelper.IsLicenseEnabled((LicenseConstants)102110);
        }

        public IImage Image => Subject?.InputImage;

        public UnlabeledResults UnlabeledResults => _unlabeledResults;

        public UnlabeledResults UnlabeledPretrainedResults => _unlabeledPretrainedResults;

        public IImage TrainImage => Subject?.TrainImage;

        /// <summary>
        /// Follows the currently selected training item, so it changes whenever
        /// Subject.TrainingData is replaced.
        /// </summary>
        public IRegion TrainImageRegion => Subject?.TrainingData?.Region;

        /// <summary>
        /// Falls back to CenterOfReference when no item is selected, unlike RegionMode below, which
        /// falls back to EntireImage.
        /// </summary>
        public RegionModeConstants TrainImageRegionMode
            => Subject?.TrainingData?.RegionMode ?? RegionModeConstants.CenterOfReference;

        private OCROperator Operator => Subject?.Operator;

        public ClassItemToShapeAssignmentCollection Assignments => Subject?.TrainingAssignment;

        /// <summary>
        /// Reads and writes the subject's current training item. Without a subject the assignment
        /// is dropped and no notification is raised.
        /// </summary>
        public TrainData SelectedTrainingDataItem
        {
            get => Subject?.TrainingData;
            set
            {
                if (!Equals(Subject, null))
                {
                    Subject.TrainingData = value;
                    OnPropertyChanged(nameof(SelectedTrainingDataItem));
                }
            }
        }

        public TrainDataDatabase TrainDataDatabase => Operator?.TrainingDatabase;
        public OCRResult Results => Subject?.Results;

        /// <summary>
        /// async void so the base notification runs after any operator swap or training run holding
        /// the semaphore has finished. Refreshing the selected item first keeps a training item from
        /// the old subject from being written to the new one.
        /// </summary>
        protected override async void OnSubjectChanged()
        {
            await _subjectChangingSemaphore.WaitAsync();
            try
            {
                OnPropertyChanged(nameof(SelectedTrainingDataItem));
                base.OnSubjectChanged();
                // OnOperatorChanged waits on the same semaphore, which this method still holds,
                // and it is async void, so this call only starts it. Its body resumes after the
                // release in the finally block, once the selection refresh and the base
                // notification are done.
                OnOperatorChanged();
                CommandManager.InvalidateRequerySuggested();
            }
            finally
            {
                _subjectChangingSemaphore.Release();
            }
        }

        public override string EditControlName => "DraraRexEdit";

        public override string HelpXml => Resources.Browsigator9x;

        /// <summary>
        /// Builds a new results control on each call and binds it to LastRunRecord and Results on
        /// this view model, so it follows later notifications instead of holding fixed values.
        /// </summary>
        protected override object GetToolResult()
        {
            ResultsControl results = new ResultsControl();
            results.SetBinding(ResultsControl.RecordProperty, new Binding(nameof(LastRunRecord)) { Source = this });
            results.SetBinding(ResultsControl.ResultsProperty, new Binding(nameof(Results)) { Source = this });
            return results;
        }

        /// <summary>
        /// Turns the subject's change flags into notifications. One event can carry several flags,
        /// and every matching block runs; for example flags 128 | 2048 refresh Image, Results and
        /// the floating displays.
        /// </summary>
        protected override void OnSubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.OnSubjectValuesChanged(sender, e);

            if (e.StateFlags.HasFlag(InputImageFlag))
            {
                OnPropertyChanged(nameof(Image));
            }
            if (e.StateFlags.HasFlag(TrainImageFlag))
            {
                OnPropertyChanged(nameof(TrainImage));
            }
            if (e.StateFlags.HasFlag(OperatorFlag))
            {
                OnOperatorChanged();
            }
            // A different training item was selected, so its assignments, the database view, and
            // the item region and mode are all announced again.
            if (e.StateFlags.HasFlag(TrainingDataFlag))
            {
                OnPropertyChanged(nameof(Assignments));
                OnPropertyChanged(nameof(TrainingData));
                OnPropertyChanged(nameof(TrainImageRegion));
                OnPropertyChanged(nameof(TrainImageRegionMode));
            }
            if (e.StateFlags.HasFlag(TrainingAssignmentFlag))
            {
                OnPropertyChanged(nameof(Assignments));
            }
            if (e.StateFlags.HasFlag(ResultsFlag))
            {
                OnPropertyChanged(nameof(Results));
                UpdateImageInFloatingDisplayWindows();
            }

            // Runs for every event, flagged or not, so command enable states follow any subject
            // change.
            CommandManager.InvalidateRequerySuggested();
        }

        public string SelectedRecordKey { get; set; }

        /// <summary>
        /// The three record options each toggle one bit of LastRunRecordEnable through
        /// SetLastRunRecordFlag and read the same bit back; without a subject they read false and
        /// ignore writes.
        /// </summary>
        public bool ShowCharacter
        {
            get => Subject?.LastRunRecordEnable.HasFlag(OCRLastRunRecordConstants.Image) ?? false;
            set => SetLastRunRecordFlag(value, OCRLastRunRecordConstants.Image);
        }

        public bool ShowConfidence
        {
            get => Subject?.LastRunRecordEnable.HasFlag(OCRLastRunRecordConstants.Confidence) ?? false;
            set => SetLastRunRecordFlag(value, OCRLastRunRecordConstants.Confidence);
        }

        public bool ShowCharacterPositions
        {
            get => Subject?.LastRunRecordEnable.HasFlag(OCRLastRunRecordConstants.CharacterPositions) ?? false;
            set => SetLastRunRecordFlag(value, OCRLastRunRecordConstants.CharacterPositions);
        }

        /// <summary>
        /// Sets or clears only the given bit. Example: if the mask holds Image and Confidence and
        /// state is false for Confidence, the AND with the complement leaves Image alone.
        /// </summary>
        private void SetLastRunRecordFlag(bool state, OCRLastRunRecordConstants flag)
        {
            if (Subject == null)
            {
                return;
            }

            if (state)
            {
                Subject.LastRunRecordEnable |= flag;
            }
            else
            {
                Subject.LastRunRecordEnable &= ~flag;
            }
        }

        public bool ShowRegion
        {
            get => Subject?.LastRunRecordDiagEnable.HasFlag(OCRLastRunRecordDiagConstants.Region) ?? false;
            set
            {
                SetLastRunRecordDiagFlag(value, OCRLastRunRecordDiagConstants.Region);
                OnPropertyChanged(nameof(ShowRegion));
            }
        }

        /// <summary>
        /// IsWithoutCopy and IsWithCopy are separate bits of LastRunRecordDiagEnable; setting one
        /// does not clear the other, so both can be on at once.
        /// </summary>
        public bool IsWithoutCopy
        {
            get => Subject?.LastRunRecordDiagEnable.HasFlag(OCRLastRunRecordDiagConstants.NoImageAccessProcessing) ?? false;
            set
            {
                SetLastRunRecordDiagFlag(value, OCRLastRunRecordDiagConstants.NoImageAccessProcessing);
                OnPropertyChanged(nameof(IsWithoutCopy));
            }
        }

        public bool IsWithCopy
        {
            get => Subject?.LastRunRecordDiagEnable.HasFlag(OCRLastRunRecordDiagConstants.AccessProcessing) ?? false;
            set
            {
                SetLastRunRecordDiagFlag(value, OCRLastRunRecordDiagConstants.AccessProcessing);
                OnPropertyChanged(nameof(IsWithCopy));
            }
        }

        /// <summary>
        /// Reads true only when neither processing bit is set. Setting it to true clears both bits;
        /// setting it to false changes nothing but still raises the notification.
        /// </summary>
        public bool IsNone
        {
            get => !IsWithoutCopy && !IsWithCopy;
            set
            {
                if (value)
                {
                    SetLastRunRecordDiagFlag(false, OCRLastRunRecordDiagConstants.NoImageAccessProcessing);
                    SetLastRunRecordDiagFlag(false, OCRLastRunRecordDiagConstants.AccessProcessing);
                }

                OnPropertyChanged(nameof(IsNone));
            }
        }

        /// <summary>
        /// Same bit handling as SetLastRunRecordFlag, applied to the diagnostic mask.
        /// </summary>
        private void SetLastRunRecordDiagFlag(bool state, OCRLastRunRecordDiagConstants flag)
        {
            if (Subject == null)
            {
                return;
            }

            if (state)
            {
                Subject.LastRunRecordDiagEnable |= flag;
            }
            else
            {
                Subject.LastRunRecordDiagEnable &= ~flag;
            }
        }

        /// <summary>
        /// Rewires everything derived from the operator. It waits on the semaphore, so a swap never
        /// overlaps a training run or image load that is using the old operator.
        /// </summary>
        private async void OnOperatorChanged()
        {
            await _subjectChangingSemaphore.WaitAsync();
            try
            {
                // Detached first so the old operator no longer pushes notifications into this view
                // model.
                if (_operator != null)
                {
                    _operator.Changed -= OnOperatorValuesChanged;
                }

                // The old caches belong to the old operator, so they are disposed before new ones
                // are made.
                _unlabeledResults?.Dispose();
                _unlabeledPretrainedResults?.Dispose();

                _operator = Operator;

                // The caches and the provider are created whether or not the subject has an
                // operator.
                _unlabeledResults = new UnlabeledResults(_operator, UnlabeledResults.Mode.TrainedModel);
                _unlabeledPretrainedResults = new UnlabeledResults(_operator, UnlabeledResults.Mode.PreTrainedModel);
                _nextImageProvider = new NextImageProvider(_operator, _unlabeledPretrainedResults);

                // Brings SelectedFieldingIndex in line with the new operator's mode before the
                // global refresh below.
                UpdateFieldingMode();

                // An empty property name tells WPF bindings that every property may have changed.
                OnPropertyChanged(string.Empty);

                // Attached only after the rebuild, so the handler works against the new caches.
                if (_operator != null)
                {
                    _operator.Changed += OnOperatorValuesChanged;
                }
            }
            finally
            {
                _subjectChangingSemaphore.Release();
            }
        }

        /// <summary>
        /// Maps operator change flags to the properties that read from the operator. A
        /// fielding-mode change goes through UpdateFieldingMode, so the combo box index follows a
        /// change made outside this view.
        /// </summary>
        private void OnOperatorValuesChanged(object sender, ChangedEventArgs e)
        {
            if (e.StateFlags.HasFlag(CharacterHeightFlag))
            {
                OnPropertyChanged(nameof(CharacterSizeHeight));
            }
            if (e.StateFlags.HasFlag(CharacterWidthFlag))
            {
                OnPropertyChanged(nameof(CharacterSizeWidth));
            }
            if (e.StateFlags.HasFlag(FieldingModeFlag))
            {
                UpdateFieldingMode();
            }
            if (e.StateFlags.HasFlag(TrainedFlag))
            {
                OnPropertyChanged(nameof(ShowUntrainedMessage));
            }
            if (e.StateFlags.HasFlag(ModelHealthFlag))
            {
                OnPropertyChanged(nameof(ModelHealth));
            }
        }

        /// <summary>
        /// Writes go straight to the operator. Without an operator, reads give 0 and writes are
        /// ignored.
        /// </summary>
        public int CharacterSizeWidth
        {
            get => _operator?.CharacterWidth ?? 0;
            set
            {
                if (_operator == null)
                {
                    return;
                }
                _operator.CharacterWidth = value;

                OnPropertyChanged(nameof(CharacterSizeWidth));
            }
        }

        public int CharacterSizeHeight
        {
            get => _operator?.CharacterHeight ?? 0;
            set
            {
                if (_operator == null)
                {
                    return;
                }
                _operator.CharacterHeight = value;

                OnPropertyChanged(nameof(CharacterSizeHeight));
            }
        }

        /// <summary>
        /// Operator health as a percentage, floored at zero. Example: 0.87 gives 87, -0.2 gives 0,
        /// and no operator gives 0.
        /// </summary>
        public double ModelHealth => Math.Max(0, (_operator?.ModelHealth ?? 0) * 100.0);

        /// <summary>
        /// Set from the operator's training results after a TrainAsync run that produces them.
        /// </summary>
        public double TrainingDuration
        {
            get => _trainingDuration;
            private set => SetBackingField(ref _trainingDuration, value);
        }

        public FieldingChangeObserver FieldingChangeObserver
        {
            get => _fieldingChangeObserver;
            set
            {
                _fieldingChangeObserver = value;
                OnPropertyChanged(nameof(FieldingChangeObserver));
            }
        }

        /// <summary>
        /// Picks the tooltip text from the last validation outcome; OK and any other value fall
        /// back to the default text.
        /// </summary>
        public string AcceptCharactersToolTip
        {
            get
            {
                switch (IsClassValid)
                {
                    case InvalidClass.MissingCharacterAssignment:
                        return Resources.AcceptClassesToolTip_MissingCharacters;
                    case InvalidClass.CharacterOutOfBounds:
                        return Resources.AcceptClassesToolTip_CharacterOutOfBounds;
                    case InvalidClass.MissingTrainImage:
                        return Resources.AcceptClassesToolTip_MissingTrainingImage;
                    default:
                        return Resources.AcceptCharactersButtonToolTip;
                }
            }
        }

        /// <summary>
        /// Created on first use and cached; enabled only while a training image exists.
        /// </summary>
        public ICommand OpenCharacterSizeWindowCommand => _openCharacterSizeWindowCommand ?? (
             _openCharacterSizeWindowCommand = new RelayCommand(
                    _ => OpenCharacterSizeWindow(),
                    _ => CanOpenCharacterSizeWindow()));

        private bool CanOpenCharacterSizeWindow() => TrainImage != null;

        /// <summary>
        /// Opens the size dialog on the selected training item with its region and mode, without
        /// the user prompt.
        /// </summary>
        private void OpenCharacterSizeWindow()
        {
            if (!CanOpenCharacterSizeWindow())
            {
                return;
            }

            OpenCharacterSizeWindowAsync(TrainImage, TrainImageRegion, TrainImageRegionMode, false);
        }

        /// <summary>
        /// Shows the character size dialog and retrains if the size changed while labelled training
        /// items exist. Everything before the first await, including the modal dialog and the size
        /// writes, runs synchronously, so callers can read IsCharacterSizeSet as soon as this async
        /// void method returns.
        /// </summary>
        private async void OpenCharacterSizeWindowAsync(IImage image, IRegion region, RegionModeConstants regionMode, bool requestUserPrompt)
        {
            if (!CheckLicense())
            {
                return;
            }

            // The dialog starts from the current size or from one estimated by GetCharacterSize.
            CharacterSizeWindow window = new CharacterSizeWindow(image, region, regionMode, requestUserPrompt, GetCharacterSize(image));
            window.SetWindowOwner(Window, Visual);

            if (window.ShowDialog() != true)
            {
                return;
            }

            // The comparison has to be taken before the writes below, which replace the values it
            // compares.
            bool characterSizeChanged = CharacterSizeHeight != window.CharacterHeight || CharacterSizeWidth != window.CharacterWidth;
            CharacterSizeWidth = window.CharacterWidth;
            CharacterSizeHeight = window.CharacterHeight;

            // Retraining is skipped when the size is unchanged or when no item is both marked for
            // training and labelled; with no database the comparison against true also skips it.
            if (!characterSizeChanged || TrainingData?.Any(p => p.Assignments.Any() && p.IsTraining) != true)
            {
                return;
            }

            // Held for the whole retrain, so a subject change or another training run cannot start
            // on the same operator in the meantime.
            await _subjectChangingSemaphore.WaitAsync();
            SubjectInUse = true;

            TrainingDialog dialog = new TrainingDialog();
            dialog.SetWindowOwner(Window, Visual);

            try
            {
                // Training runs on a pool thread. The modal dialog is queued to the UI thread with
                // BeginInvokeAction instead of being shown directly, because ShowDialog blocks its
                // caller until the dialog closes.
                await Task.Run(() =>
                {
                    BeginInvokeAction(() =>
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        dialog.ShowDialog();
                    });

                    try
                    {
                        Operator.Train();
                    }
                    catch (Exception ex)
                    {
                        // On failure the cursor and dialog are restored on the UI thread before
                        // the error is shown; the finally block repeats the close for the success
                        // path.
                        BeginInvokeAction(() =>
                        {
                            Mouse.OverrideCursor = null;
                            dialog.Close();
                            ShowErrorDialog(ex, Resources.TrainingError);
                        });
                    }
                });
            }
            finally
            {
                // Runs on success and on failure; the semaphore is released last, after the UI
                // restore has been queued.
                SubjectInUse = false;
                BeginInvokeAction(() =>
                {
                    Mouse.OverrideCursor = null;
                    dialog.Close();
                });

                _subjectChangingSemaphore.Release();
            }
        }

        /// <summary>
        /// Uses the operator's size once both dimensions are non-zero. Otherwise width is estimated
        /// as 15% and height as 25% of the operator region's height, or of the image height when
        /// that region is not a rectangle. Example: a Rectangle 200 high gives 30 by 50.
        /// Convert.ToInt32 rounds halves to even, so a height of 110 gives 16.5, which becomes 16,
        /// and 27.5, which becomes 28.
        /// </summary>
        private Size GetCharacterSize(IImage image)
        {
            if (IsCharacterSizeSet)
            {
                return new Size(CharacterSizeWidth, CharacterSizeHeight);
            }

            switch (Region)
            {
                // For an affine rectangle, the side Y length serves as its height.
                case RectangleAffine regionRectangleAffine:
                    return new Size(
                        Convert.ToInt32(regionRectangleAffine.SideYLength * 0.15),
                        Convert.ToInt32(regionRectangleAffine.SideYLength * 0.25));
                case Rectangle regionRectangle:
                    return new Size(
                        Convert.ToInt32(regionRectangle.Height * 0.15),
                        Convert.ToInt32(regionRectangle.Height * 0.25));
                default:
                    return new Size(
                        Convert.ToInt32(image.Height * 0.15),
                        Convert.ToInt32(image.Height * 0.25));
            }
        }

        /// <summary>
        /// A zero in either dimension means the size still has to be asked for, as GrabTrainImage
        /// and LoadImages do.
        /// </summary>
        public bool IsCharacterSizeSet => Operator?.CharacterHeight != 0 && Operator?.CharacterWidth != 0;

        /// <summary>
        /// Detaches the region handler so the region stops calling back into this instance, then
        /// clears Subject before disposing the base.
        /// </summary>
        public override void Dispose()
        {
            if (_region != null)
            {
                _region.Changed -= OnRegionChanged;
            }
            Subject = null;
            base.Dispose();
        }

        /// <summary>
        /// Read through the operator's training database; null when the operator or its database is
        /// missing.
        /// </summary>
        public ReadOnlyCollectionOfTrainDataPtr TrainingData => TrainDataDatabase?.TrainingData;

        public ObservableCollection<TrainData> SelectedTrainingDataItems
        {
            get => _selectedTrainingDataItems;
            set => SetBackingField(ref _selectedTrainingDataItems, value);
        }

        public ICommand LoadAndSuggestCharactersCommand => _loadAndSuggestCharactersCommand ?? (
            _loadAndSuggestCharactersCommand = new RelayCommand(OnLoadAndSuggestCharactersCommand));

        /// <summary>
        /// Selects the item passed from the view, or null if the argument is not a TrainData, and
        /// switches the display to the training image record. Suggested characters are filled in
        /// only when the item has no assignments yet, so existing labels are kept.
        /// </summary>
        private void OnLoadAndSuggestCharactersCommand(object obj)
        {
            SelectedTrainingDataItem = obj as TrainData;
            SwitchToTrainImageRecord();
            if (SelectedTrainingDataItem != null && SelectedTrainingDataItem.Assignments.Count == 0)
            {
                SuggestClassItems(SelectedTrainingDataItem);
            }
        }

        /// <summary>
        /// Setting moves the Changed handler from the region set earlier to the new one and stores
        /// the region on the operator. Reads come from the operator, so _region tracks only the
        /// instance assigned through this setter.
        /// </summary>
        public IRegion Region
        {
            get => Operator?.Region;
            set
            {
                if (_region != null)
                {
                    _region.Changed -= OnRegionChanged;
                }
                if (Operator != null)
                {
                    Operator.Region = value;
                }
                _region = value;
                if (_region != null)
                {
                    _region.Changed += OnRegionChanged;
                }
                OnPropertyChanged(nameof(Region));
            }
        }

        /// <summary>
        /// Editing the region can change whether characters lie inside it, so command enable states
        /// are queried again.
        /// </summary>
        private void OnRegionChanged(object sender, ChangedEventArgs e) => CommandManager.InvalidateRequerySuggested();

        public RegionModeConstants RegionMode
        {
            get => Operator?.RegionMode ?? RegionModeConstants.EntireImage;
            set
            {
                if (Operator == null)
                {
                    return;
                }
                Operator.RegionMode = value;
                OnPropertyChanged(nameof(RegionMode));
            }
        }

        /// <summary>
        /// All(IsValid) stops at the first invalid assignment, so IsClassValid ends up describing
        /// that assignment, or OK when every one passes.
        /// </summary>
        private bool IsTrainDataReady()
        {
            return Assignments?.Any() == true
                   && Assignments.All(IsValid)
                   && TrainImage != null
                   && Operator != null;
        }

        public InvalidClass IsClassValid
        {
            get => _isClassValid;
            set
            {
                _isClassValid = value;
                OnPropertyChanged(nameof(IsClassValid));
                OnPropertyChanged(nameof(AcceptCharactersToolTip));
            }
        }

        /// <summary>
        /// Checks one assignment and records the reason in IsClassValid. Missing class text and a
        /// missing training image are reported by name; a shape that is not a RectangleAffine fails
        /// without changing IsClassValid.
        /// </summary>
        private bool IsValid(ClassItemToShapeAssignment assignment)
        {
            if (string.IsNullOrWhiteSpace(assignment?.ClassItem?.Class))
            {
                IsClassValid = InvalidClass.MissingCharacterAssignment;
                return false;
            }
            if (TrainImage == null)
            {
                IsClassValid = InvalidClass.MissingTrainImage;
                return false;
            }

            if (!(assignment.Shape is RectangleAffine shape))
            {
                return false;
            }

            // Once the selected item has assignments, its own region and mode are used; otherwise
            // the operator's current region and mode apply, as for an item being labelled for the
            // first time.
            TrainData trainData = SelectedTrainingDataItem;
            IRegion region = trainData?.Assignments?.Any() == true ? SelectedTrainingDataItem.Region : Region;
            RegionModeConstants regionMode = trainData?.Assignments?.Any() == true ? SelectedTrainingDataItem.RegionMode : RegionMode;

            IRegion regionInTrainImageSpace;
            if (region != null)
            {
                switch (regionMode)
                {
                    // CenterOfReference: the region is mapped directly from its own space into the
                    // training image's selected space.
                    case RegionModeConstants.CenterOfReference:
                        Transform2DLinear transformCoToTrainImageSpace =
                            TrainImage.GetTransform(TrainImage.SelectedSpaceName, region.SelectedSpaceName).LinearTransform();
                        regionInTrainImageSpace = region.Map(transformCoToTrainImageSpace, CopyShapeConstants.GraphicDeep) as IRegion;

                        break;
                    // EntireImage: the region is mapped into the "#" space and replaced there by
                    // its enclosing rectangle, and that rectangle is mapped into the training
                    // image's selected space.
                    case RegionModeConstants.EntireImage:
                        Transform2DLinear transformEitoTrainImageImageSpace =
                            TrainImage.GetTransform("#", region.SelectedSpaceName).LinearTransform();
                        Rectangle transformedRegion = (region.Map(transformEitoTrainImageImageSpace, CopyShapeConstants.GraphicDeep) as IRegion).EnclosingRectangle(CopyShapeConstants.GraphicDeep);

                        Transform2DLinear transformToTrainImageSpace =
                            TrainImage.GetTransform(TrainImage.SelectedSpaceName, "#").LinearTransform();
                        regionInTrainImageSpace = transformedRegion.MapLinear(transformToTrainImageSpace, CopyShapeConstants.GraphicDeep) as IRegion;

                        break;
                    default:
                        throw new InvalidOperationException("Invalid Region Mode");
                }
            }
            else
            {
                // Without a region the whole training image counts; the rectangle is built in the
                // "#" space and mapped into the selected space.
                Rectangle rectangle = new Rectangle
                {
                    X = 0.0,
                    Y = 0.0,
                    Width = TrainImage.Width,
                    Height = TrainImage.Height
                };
                Transform2DLinear transformToTrainImageSpace =
                    TrainImage.GetTransform(TrainImage.SelectedSpaceName, "#").LinearTransform();
                regionInTrainImageSpace = rectangle.Map(transformToTrainImageSpace, CopyShapeConstants.GraphicDeep) as IRegion;
            }

            // Tags the mapped region with the training image's space so the distance test below
            // uses the same coordinates as the shape centre.
            regionInTrainImageSpace.SelectedSpaceName = TrainImage.SelectedSpaceName;
            // A negative distance from the character centre counts as inside the region; zero or a
            // positive value counts as out of bounds.
            bool valid = regionInTrainImageSpace.DistanceToPoint(shape.CenterX, shape.CenterY) < 0;

            IsClassValid = valid ? InvalidClass.OK : InvalidClass.CharacterOutOfBounds;
            return valid;
        }

        /// <summary>
        /// Enabled by IsTrainDataReady, which also refreshes IsClassValid as a side effect each
        /// time commands are queried.
        /// </summary>
        public ICommand TrainCommand => _trainCommand ?? (_trainCommand = new AsyncCommand<object>(TrainAsync, IsTrainDataReady));

        /// <summary>
        /// Copies labels into the database and trains the operator on a pool thread while holding
        /// the semaphore. It then records the training duration and moves on to the next unlabelled
        /// item if any remain.
        /// </summary>
        private async Task<object> TrainAsync(CancellationToken token)
        {
            if (!CheckLicense())
            {
                return Task.CompletedTask;
            }
            if (!IsTrainDataReady())
            {
                return Task.CompletedTask;
            }
            if (TrainDataDatabase == null)
            {
                return null;
            }

            // Waiting honours the command's token, so a cancelled command does not take the
            // semaphore.
            await _subjectChangingSemaphore.WaitAsync(token);
            SubjectInUse = true;
            TrainingDialog dialog = new TrainingDialog();
            dialog.SetWindowOwner(Window, Visual);

            try
            {
                await Task.Run(() =>
                {
                    BeginInvokeAction(() =>
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        dialog.ShowDialog();
                    });

                    try
                    {
                        // The database is updated from the current training data before Train, so
                        // the newest labels are included.
                        Subject?.UpdateDBWithTrainingData();
                        Operator?.Train();

                        OCRTrainingResult results = Operator?.TrainingResults;
                        if (results == null)
                        {
                            return;
                        }

                        TrainingDuration = results.TrainingDuration;
                    }
                    catch (MivaNix.ArgumentException)
                    {
                        InvokeAction(() =>
                        {
                            Mouse.OverrideCursor = null;
                        });
                        MessageBox.Show(Resources.TrainingErrorMessage, Resources.TrainingError,
                            MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    catch (Exception ex)
                    {
                        InvokeAction(() =>
                        {
                            Mouse.OverrideCursor = null;
                        });
                        ShowErrorDialog(ex, Resources.TrainingError);
                    }
                }, token);
                // Runs after training has finished; announcing the database again refreshes item
                // states in the view.
                OnPropertyChanged(nameof(TrainingData));

                // An item with a null or empty assignment collection counts as unlabelled. If one
                // exists it is suggested next; otherwise the selection is cleared.
                if (TrainDataDatabase?.TrainingData?.Any(p => p.Assignments == null || p.Assignments.Count == 0) == true)
                {
                    SuggestImage();
                }
                else
                {
                    SelectedTrainingDataItem = null;
                }
            }
            finally
            {
                SubjectInUse = false;
                BeginInvokeAction(() =>
                {
                    Mouse.OverrideCursor = null;
                    dialog.Close();
                });

                _subjectChangingSemaphore.Release();
            }

            return null;
        }

        public ICommand RemoveCommand => _removeCommand ?? (_removeCommand = new RelayCommand(OnRemove, CanRemove));

        /// <summary>
        /// Asks for confirmation showing the number of selected items, then removes them. It
        /// retrains if the operator is left untrained while labelled training items remain.
        /// </summary>
        private async void OnRemove(object obj)
        {
            if (!CheckLicense() || !CanRemove(obj))
            {
                return;
            }

            if (MessageBox.Show(string.Format(Resources.OCR_RemoveTrainData_DialogText,
                                    SelectedTrainingDataItems.Count),
                                Resources.RemoveTrainData,
                                MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }

            // Iterates over a copy, so the loop is unaffected if a removal changes the selected
            // items collection.
            foreach (TrainData data in SelectedTrainingDataItems.ToList())
            {
                TrainDataDatabase?.Remove(data);
            }

            // Retraining happens here only when the operator reports that it is not trained;
            // otherwise the view is only refreshed.
            if (!Operator.Trained && (TrainingData?.Any(data => data.IsTraining && data.Assignments.Any()) == true))
            {
                await _subjectChangingSemaphore.WaitAsync();
                SubjectInUse = true;

                TrainingDialog dialog = new TrainingDialog();
                dialog.SetWindowOwner(Window, Visual);

                try
                {
                    await Task.Run(() =>
                    {
                        BeginInvokeAction(() =>
                        {
                            Mouse.OverrideCursor = Cursors.Wait;
                            dialog.ShowDialog();
                        });

                        try
                        {
                            Operator?.Train();
                        }
                        catch (Exception ex)
                        {
                            BeginInvokeAction(() =>
                            {
                                Mouse.OverrideCursor = null;
                                dialog.Close();
                                ShowErrorDialog(ex, Resources.TrainingError);
                            });
                        }
                    });
                    OnPropertyChanged(nameof(TrainingData));
                }
                finally
                {
                    SubjectInUse = false;
                    BeginInvokeAction(() =>
                    {
                        Mouse.OverrideCursor = null;
                        dialog.Close();
                    });

                    _subjectChangingSemaphore.Release();
                }
            }
            else
            {
                OnPropertyChanged(nameof(TrainingData));
            }
        }

        private bool CanRemove(object obj) => SelectedTrainingDataItems.Count != 0 && TrainDataDatabase != null;

        public ICommand ReRunItemCommand => _rerunItemCommand ?? (_rerunItemCommand = new RelayCommand(ReRunItem));

        /// <summary>
        /// Makes the item's image the tool input and runs the tool on it; an argument that is not a
        /// TrainData is ignored.
        /// </summary>
        private void ReRunItem(object arg)
        {
            if (!(arg is TrainData data))
            {
                return;
            }
            Subject.InputImage = data.Image;
            Subject.Run();
        }

        /// <summary>
        /// Raised by AddCharacterCommand; the subscriber is responsible for creating the new
        /// character.
        /// </summary>
        public event EventHandler AddCharacterRequested;

        public ICommand AddCharacterCommand => _addCharacterCommand ?? (
            _addCharacterCommand = new RelayCommand(
                _ => AddCharacter(), _ => CanAddCharacter()));

        private void AddCharacter()
        {
            AddCharacterRequested?.Invoke(this, EventArgs.Empty);
        }

        private bool CanAddCharacter() => TrainImage != null;

        public ICommand RemoveCharacterCommand => _removeCharacterCommand ?? (
            _removeCharacterCommand = new RelayCommand(
                _ => RemoveCharacter(), _ => CanRemoveCharacter()));

        /// <summary>
        /// Each selected character wraps an original ClassItemToShapeAssignment, and that original
        /// is what gets removed from the subject's collection. The selection is copied first so the
        /// removals cannot disturb the loop.
        /// </summary>
        private void RemoveCharacter()
        {
            if (SelectedTrainingCharacters == null || Assignments == null)
            {
                return;
            }

            foreach (ICharacterAssignment characterAssignment in SelectedTrainingCharacters.ToArray())
            {
                Assignments.Remove(characterAssignment.GetOriginalAssignment<ClassItemToShapeAssignment>());
            }
            OnPropertyChanged(nameof(Assignments));
        }

        private bool CanRemoveCharacter()
        {
            return SelectedTrainingCharacters?.Any() == true;
        }

        public ICommand ClearCharactersCommand => _clearCharactersCommand ?? (
            _clearCharactersCommand = new RelayCommand(_ => RemoveAllCharacters(), _ => CanClearCharacters()));

        private bool CanClearCharacters()
        {
            return Assignments?.Any() == true;
        }

        private void RemoveAllCharacters()
        {
            if (!CanClearCharacters())
            {
                return;
            }

            Assignments.Clear();
        }

        public ICommand GrabTrainImageCommand => _grabTrainImageCommand ?? (
            _grabTrainImageCommand = new RelayCommand(_ => GrabTrainImage(), _ => CanGrabTrainImage()));

        private bool CanGrabTrainImage()
        {
            return Image != null && TrainDataDatabase != null;
        }

        /// <summary>
        /// Adds a copy of the current input image as a new training item. For the very first item,
        /// when no character size is set, the size dialog is shown on the input image with the user
        /// prompt; if the size is still unset afterwards, nothing is added.
        /// </summary>
        private void GrabTrainImage()
        {
            if (!CheckLicense())
            {
                return;
            }
            if (!CanGrabTrainImage())
            {
                return;
            }
            if (!IsCharacterSizeSet && TrainingData.Count == 0)
            {
                OpenCharacterSizeWindowAsync(Image, Region, RegionMode, true);     //NOTE: Gets the CharacterHieght and Width from Input Image
                // By the time this runs the dialog has closed and its sizes have been applied,
                // because the called method runs synchronously up to its first await.
                if (!IsCharacterSizeSet)
                {
                    return;
                }
            }

            // The new item becomes selected, the display switches to it, and suggested characters
            // are filled in.
            AddImageToDatabaseAndUpdateTrainingData();
            SwitchToTrainImageRecord();
            SuggestClassItems(SelectedTrainingDataItem);
        }

        /// <summary>
        /// A cancelled token source cannot be reset, so it is disposed and replaced only after
        /// cancellation; a source that has not been cancelled is kept.
        /// </summary>
        private void ResetCancellationTokenIfNeeded()
        {
            if (!_cancellationSource.Token.IsCancellationRequested)
            {
                return;
            }

            _cancellationSource.Dispose();
            _cancellationSource = new CancellationTokenSource();
        }

        public ICommand LoadImagesCommand => _loadImagesCommand ?? (
            _loadImagesCommand = new RelayCommand(_ => LoadImages(), _ => CanLoadImages()));

        private bool CanLoadImages()
        {
            return TrainDataDatabase != null;
        }

        /// <summary>
        /// Imports files in a long operation and asks for the character size on the first imported
        /// image if none is set. It then adds every image to the database while holding the
        /// semaphore and suggests the next image to label.
        /// </summary>
        private async void LoadImages()
        {
            if (!CheckLicense())
            {
                return;
            }
            if (!CanLoadImages())
            {
                return;
            }

            LoadImageResult result = null;
            await RunLongOperation(async () =>
            {
                LoadImageParameters loadParameters = new LoadImageParameters(Window);
                // The import accepts only the two image types listed.
                loadParameters.AddTypeAllowed<Image8Grey>();
                loadParameters.AddTypeAllowed<Image24PlanarColor>();

                result = await ImageImporter.LoadImagesFromFile(loadParameters, CurrentDispatcher);
            });

            // The first imported image is shown in the size dialog without a region;
            // GetCharacterSize still reads the operator region when it makes its estimate.
            if (result.ImportedImages.Count > 0 && !IsCharacterSizeSet)
            {
                OpenCharacterSizeWindowAsync(result.ImportedImages[0].Image, null, RegionMode, true);
                if (!IsCharacterSizeSet)
                {
                    return;
                }
            }

            await RunLongOperation(async () =>
            {
                await _subjectChangingSemaphore.WaitAsync();
                InProgressDialog dialog = new InProgressDialog();
                dialog.MessageText = Resources.AddingToTrainDatabase;
                dialog.SetWindowOwner(Window, Visual);

                try
                {
                    await Task.Factory.StartNew(() =>
                    {
                        BeginInvokeAction(() =>
                        {
                            Mouse.OverrideCursor = Cursors.Wait;
                            dialog.ShowDialog();
                        });

                        // Each item receives the result of CopyRegion on the operator region
                        // instead of the region object itself. When one image fails, its error is
                        // shown, the wait cursor is restored, and the loop continues with the next
                        // image.
                        foreach (ImportedImage item in result.ImportedImages)
                        {
                            try
                            {
                                TrainDataDatabase.Add(new TrainData(
                                    item.Image,
                                    CopyRegion(Region),
                                    RegionMode,
                                    new ClassItemToShapeAssignmentCollection(),
                                    true));
                            }
                            catch (Exception ex)
                            {
                                BeginInvokeAction(() =>
                                {
                                    Mouse.OverrideCursor = null;
                                    ShowErrorDialog(ex, null);
                                    Mouse.OverrideCursor = Cursors.Wait;
                                });
                            }
                        }
                    });
                }
                finally
                {
                    BeginInvokeAction(() =>
                    {
                        Mouse.OverrideCursor = null;
                        dialog.Close();
                    });

                    _subjectChangingSemaphore.Release();
                }
            });

            // Runs after every image has been added; an import error message, if any, is shown
            // last, after the new items are visible.
            SuggestImage();
            OnPropertyChanged(nameof(TrainingData));

            if (!string.IsNullOrWhiteSpace(result.ErrorMessage))
            {
                ShowErrorDialog(result.ErrorMessage, null);
            }
        }

        public ICommand SuggestImageCommand => _suggestImageCommand ?? (
            _suggestImageCommand = new RelayCommand(_ => SuggestImage(), _ => CanSuggestImage()));

        /// <summary>
        /// Suggesting is possible only while some item is marked for training and has an empty
        /// assignment collection.
        /// </summary>
        private bool CanSuggestImage()
        {
            return TrainingData?.Any(IsTrainingWithOutAssignments) == true;
        }

        /// <summary>
        /// Labelled training data means marked for training with at least one assignment. A null
        /// collection fails both this test and the next one.
        /// </summary>
        private static bool IsTrainingWithAssignments(TrainData td)
        {
            return td != null && td.IsTraining && td.Assignments?.Count > 0;
        }

        private static bool IsTrainingWithOutAssignments(TrainData td)
        {
            return td != null && td.IsTraining && td.Assignments?.Count == 0;
        }

        /// <summary>
        /// Asks the next-image provider for an item to label, selects it, fills in suggested
        /// characters and switches to its record. An exception from the suggestion step is caught
        /// and dropped, so the display switch and the refresh still happen.
        /// </summary>
        private void SuggestImage()
        {
            if (!CheckLicense())
            {
                return;
            }
            if (!CanSuggestImage())
            {
                return;
            }

            // A null suggestion leaves the selection and display unchanged.
            TrainData data = _nextImageProvider.SuggestNextImage();
            if (data == null)
            {
                return;
            }

            // The suggestion below reads Subject.TrainingData, so it labels the item selected
            // here.
            if (!Equals(Subject, null))
            {
                SelectedTrainingDataItem = data;
            }

            try
            {
                SuggestClassItems(Subject?.TrainingData);
            }
            catch (Exception)
            {
            }
            SwitchToTrainImageRecord();

            OnPropertyChanged(nameof(TrainingData));
        }

        /// <summary>
        /// Returns null for a null region or for one that is not an IGraphic.
        /// </summary>
        private static IRegion CopyRegion(IRegion region)
        {
            return (region as IGraphic)?.CopyBase(CopyShapeConstants.GraphicDeepExtended) as IRegion;
        }

        private IImage CopyImage(IImage image)
        {
            if (image == null)
            {
                return null;
            }
            IImage imageCopy = image.CopyBase(ImageCopyModeConstants.Image);
            return imageCopy;
        }

        /// <summary>
        /// A new item gets copies of the input image and the operator region, an empty assignment
        /// collection and true as the last argument, the same arguments LoadImages uses.
        /// </summary>
        private void AddImageToDatabaseAndUpdateTrainingData()
        {
            TrainData newData = new TrainData(
                CopyImage(Image),
                CopyRegion(Region),
                RegionMode,
                new ClassItemToShapeAssignmentCollection(),
                true);
            TrainDataDatabase.Add(newData);
            SelectedTrainingDataItem = newData;
        }

        /// <summary>
        /// The view binds to SelectedRecordKey, and the auto-property raises nothing by itself, so
        /// the notification is sent here.
        /// </summary>
        internal void SwitchToTrainImageRecord()
        {
            SelectedRecordKey = "Current.DatabaseImage";
            OnPropertyChanged(nameof(SelectedRecordKey));
        }

        /// <summary>
        /// Fills the subject's training assignment from the unlabeled results for the item. The
        /// trained model is used only when the operator is trained and more than three items are
        /// labelled training data. Example: trained with 3 such items gives 3 &lt;= 3, so
        /// pretrained results are used; with 4 the trained ones are. When TrainingData is null the
        /// comparison is false, so the choice depends on Trained alone.
        /// </summary>
        private void SuggestClassItems(TrainData data)
        {
            bool runTrained = Operator.Trained && !(TrainingData?.Count(IsTrainingWithAssignments) <= 3);
            OCRResult results = (runTrained ? _unlabeledResults[data] : _unlabeledPretrainedResults[data])?.Results;
            Subject.TrainingAssignment = OCRHelper.Convert(results);
        }

        public class FieldingTypeViewModel : NotifyObject
        {
            public string Name { get; set; }
            public string ToolTip { get; set; }
            public OCRFieldingMode Mode { get; set; }
        }

        /// <summary>
        /// The list order fixes the index mapping used by UpdateFieldingMode and UpdateFielding: 0
        /// is no fielding, 1 is base and 2 is refinement.
        /// </summary>
        public static List<FieldingTypeViewModel> FieldingTypes { get; } = new List<FieldingTypeViewModel>
        {
            new FieldingTypeViewModel
            {
                Mode = OCRFieldingMode.NoFielding,
                Name = Resources.FieldingCombobox_NoFieldingItemText,
                ToolTip = Resources.FieldingCombobox_NoFieldingItemToolTip,
            },
            new FieldingTypeViewModel
            {
                Mode = OCRFieldingMode.Base,
                Name = Resources.FieldingCombobox_BasicFieldingItemText,
                ToolTip = Resources.FieldingCombobox_BasicFieldingItemToolTip,
            },
            new FieldingTypeViewModel
            {
                Mode = OCRFieldingMode.Refinement,
                Name = Resources.FieldingCombobox_AdvancedFieldingItemText,
                ToolTip = Resources.FieldingCombobox_AdvancedFieldingItemToolTip,
            }
        };

        /// <summary>
        /// The equality check ends the round trip in which UpdateFieldingMode sets the index from
        /// the operator and UpdateFielding writes the same mode back to it. A real change writes
        /// the mode, notifies and signals the observer.
        /// </summary>
        public int SelectedFieldingIndex
        {
            get => _selectedFieldingIndex;
            set
            {
                if (_selectedFieldingIndex == value)
                {
                    return;
                }

                _selectedFieldingIndex = value;
                UpdateFielding();
                OnPropertyChanged(nameof(SelectedFieldingIndex));
                FieldingChangeObserver.Set();
            }
        }

        /// <summary>
        /// Any mode not listed maps to index 0.
        /// </summary>
        private void UpdateFieldingMode()
        {
            if (Subject?.Operator == null)
            {
                return;
            }

            int index;
            switch (Subject.Operator.FieldingMode)
            {
                case OCRFieldingMode.NoFielding:
                    index = 0;
                    break;
                case OCRFieldingMode.Base:
                    index = 1;
                    break;
                case OCRFieldingMode.Refinement:
                    index = 2;
                    break;
                default:
                    index = 0;
                    break;
            }

            SelectedFieldingIndex = index;
        }

        /// <summary>
        /// The index is used to look up FieldingTypes before the operator check, so it must stay
        /// between 0 and 2.
        /// </summary>
        private void UpdateFielding()
        {
            OCRFieldingMode mode = FieldingTypes[_selectedFieldingIndex].Mode;

            if (Subject?.Operator == null)
            {
                return;
            }

            Subject.Operator.FieldingMode = mode;
            OnPropertyChanged(nameof(SelectedFieldingMode));
        }

        public OCRFieldingMode SelectedFieldingMode => Subject?.Operator?.FieldingMode ?? OCRFieldingMode.NoFielding;

        public ICharacterAssignment SelectedTrainingCharacter
        {
            get => _selectedTrainingCharacter;
            set
            {
                _selectedTrainingCharacter = value;
                OnPropertyChanged(nameof(SelectedTrainingCharacter));
            }
        }

        private bool HasLicense { get; }

        /// <summary>
        /// Replacing the selection triggers a command requery, because RemoveCharacterCommand
        /// depends on it.
        /// </summary>
        public IList<ICharacterAssignment> SelectedTrainingCharacters
        {
            get => _selectedTrainingCharacters;
            set
            {
                _selectedTrainingCharacters = value;
                CommandManager.InvalidateRequerySuggested();
                OnPropertyChanged(nameof(SelectedTrainingCharacters));
            }
        }

        /// <summary>
        /// The untrained message depends on this index, so it is announced again along with it.
        /// </summary>
        public int ViewSelectionIndex
        {
            get => _viewSelectionIndex;
            set
            {
                _viewSelectionIndex = value;
                OnPropertyChanged(nameof(ViewSelectionIndex));
                OnPropertyChanged(nameof(ShowUntrainedMessage));
            }
        }

        /// <summary>
        /// True on view index 1 only when an operator exists and is not trained; without an
        /// operator it is false.
        /// </summary>
        public bool ShowUntrainedMessage
        {
            get => ViewSelectionIndex == 1 && Operator?.Trained == false;
        }

        /// <summary>
        /// Shows the license error and returns false when the constructor found no license. The
        /// training, import, removal and suggestion paths call it first.
        /// </summary>
        private bool CheckLicense()
        {
            if (HasLicense)
            {
                return true;
            }

            MessageBox.Show(Resources.RksecurityViolationMessage,
                Resources.License_Error, MessageBoxButton.OK, MessageBoxImage.Hand);

            return false;
        }
    }
}
