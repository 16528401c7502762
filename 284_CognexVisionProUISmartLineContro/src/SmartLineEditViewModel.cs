/*
 * Connects a SmartLine tool to its WPF edit control. It exposes the tool's LineMax, segmenter and
 * line-selector settings, its record-display flags, results and training database as bindable
 * properties, and offers commands to add training or verification images, train, verify, remove
 * and rerun training data. Most setters write straight to the tool's nested objects, and most
 * change notifications come back through Changed handlers that turn each object's state bits into
 * property names. Private cached properties hold the current operators, database, edge parameters,
 * line normal and input image so their events can be moved when they are replaced, which
 * SetSubject, OnSubjectValuesChanged and Dispose rely on. The long-running commands share one
 * semaphore and show a modal training dialog with a wait cursor while their work runs on a
 * background task.
 */
using EventArgs = System.EventArgs;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.Utils;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.LineMax;
using Cognex.VisionProUI.LineMax.Controls;
using Cognex.VisionProUI.SmartLine.Controls.ViewModels;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;
using MivaNix.LineMax;
using MivaNix.SmartLine;

namespace Cognex.VisionProUI.SmartLine.Controls
{
    /// <summary>
    /// View model for SmartLine tool edit control
    /// </summary>
    public class SmartLineEditViewModel : ToolEditBaseViewModel<SmartLineTool>
    {
        #region Member Variables

        /// <summary>
        /// Capacity of one. AddImageToDatabaseAsync, TrainAsync, RunTrainDataAsync and VerifyAsync
        /// each wait on it before touching the tool and release it in a finally block, so these
        /// commands run one after another on the tool rather than overlapping.
        /// </summary>
        private readonly SemaphoreSlim _subjectChangingSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Image Mask View Model object
        /// </summary>
        private readonly ImageMaskEditorViewModel _imageMaskEditorViewModel;

        /// <summary>
        /// Image Mask Toggle Button object
        /// </summary>
        private readonly ToolBarToggleButtonViewModel _imageMaskEditorToggleButton;

        /// <summary>
        /// Bool to track the status of the Image Mask Editor
        /// </summary>
        private bool _showImageMaskEditor;

        /// <summary>
        /// Class-to-shape assignments for the current image. A new empty collection replaces it
        /// whenever the private InputImage or SegmentOperator is reassigned, and IsTrainDataReady
        /// enables the add-image commands only while it holds at least one entry. It stays null in
        /// the designer.
        /// </summary>
        private ClassItemToShapeAssignmentCollection _classItemToShapeAssignments;

        /// <summary>
        /// Rebuilt by UpdateCoordinateSpaceAngleToShapeAdapter on a new subject, on a new input
        /// image and on a new expected line normal. It pairs the operator's expected line normal
        /// with the matching shape from the tool's current record.
        /// </summary>
        private CoordinateSpaceAngleToShapeAdapter _coordinateSpaceAngleToShapeAdapter;

        /// <summary>
        /// Record path the display should show. RunTrainDataAsync sets it to "LastRun.InputImage"
        /// and OnLoadData sets it to "Current.TrainingDataImage".
        /// </summary>
        private string _selectedRecordKey;       

        /// <summary>
        /// This field and the other command fields below are filled on the first read of the
        /// matching command property and then kept, so bindings keep getting the same command
        /// instance.
        /// </summary>
        private ICommand _addAsTrainingImageCommand;

        private ICommand _addAsVerificationImageCommand;

        /// <summary>
        /// Multi-selection from the training-data list. RemoveCommand removes these items and is
        /// enabled only while the collection is non-empty.
        /// </summary>
        private ObservableCollection<TrainData> _selectedTrainingDataItems = new ObservableCollection<TrainData>();

        private ICommand _removeCommand;

        private ICommand _trainCommand;

        private ICommand _runTrainDataCommand;

        private ICommand _verifyCommand;

        private ICommand _loadDataCommand;

        /// <summary>
        /// Reference to the image the tool last reported as its input. It is kept so
        /// InputImage_Changed can be detached from the old image when a new one arrives.
        /// </summary>
        private IImage _inputImage;

        /// <summary>
        /// This field and the cached references that follow mirror the tool's current sub-objects
        /// for the same reason. Each matching private property setter detaches handlers from the
        /// old object before it stores the new one.
        /// </summary>
        private LineMaxOperator _lineMaxOperator;

        private SmartLineSegmentOperator _segmentOperator;

        private TrainDataDatabase _trainDataDatabase;

        private LineMaxEdgeDetectionParams _edgeDetectionParams;

        private CoordinateSpaceAngle _expectedLineNormal;

        private SmartLineLineSelectorOperator _lineSelectorOperator;

        #endregion

        #region Constructor
        /// <summary>
        /// Creates the mask editor and its toolbar toggle, then fills the toolbar from the base
        /// class's standard buttons.
        /// </summary>
        public SmartLineEditViewModel()
        {
            _imageMaskEditorViewModel = new ImageMaskEditorViewModel();
            // Subscribed here and detached in Dispose through
            // UnsubscribeFromImageMaskEditorEvents. Closing the editor window resets the toggle
            // and disposes the editor view model.
            _imageMaskEditorViewModel.ImageMaskEditorWindowClosed +=
                ImageMaskEditorWindowClosed;

            // The string argument is the name of the ShowImageMaskEditor property below, so the
            // two names must stay in step. The command set here is replaced later with a new one
            // from GetImageMaskEditorState.
            _imageMaskEditorToggleButton = new ToolBarToggleButtonViewModel(
                this, "ShowImageMaskEditor")
            {
                IconPath = CreateImageUri("MaskEditor.png"),
                ToolTip = Resources.RkImageMaskTipOpenImageMask,
                Command = GetImageMaskEditorState()
            };

            // The toolbar shows the buttons in the order they are added here, with the mask toggle
            // placed between Reset and the second separator.
            ToolBarItems.Add(RunToolBarButton);
            ToolBarItems.Add(ElectricModeToolBarToggleButton);
            ToolBarItems.Add(LocalDisplayToolBarToggleButton);
            ToolBarItems.Add(FloatingDisplayToolBarButton);
            ToolBarItems.Add(ToolBarSeparator);
            ToolBarItems.Add(OpenToolBarButton);
            ToolBarItems.Add(SaveToolBarButton);
            ToolBarItems.Add(SaveAsToolBarButton);
            ToolBarItems.Add(ResetToolBarButton);
            ToolBarItems.Add(_imageMaskEditorToggleButton);
            ToolBarItems.Add(ToolBarSeparator);
            ToolBarItems.Add(ShowFloatingResultsToolBarButton);
            ToolBarItems.Add(ShowObjectEditorToolBarButton);
            ToolBarItems.Add(ShowToolTipsToolBarToggleButton);
            ToolBarItems.Add(HelpToolBarButton);

            // In the WPF designer the assignments collection stays null, so IsTrainDataReady
            // returns false and both add-image commands stay disabled.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                ClassItemToShapeAssignments = new ClassItemToShapeAssignmentCollection();
            }
        }
        #endregion

        #region Properties for image mask button
        /// <summary>
        /// Tracks the status for Image Mask Editor Button.
        /// </summary>
        public bool ShowImageMaskEditor
        {
            get => _showImageMaskEditor;
            set => SetBackingField(ref _showImageMaskEditor, value);
        }

        /// <summary>
        /// Each call returns a new command. Assigning it to the toggle button, when the input image
        /// or SubjectInUse changes, lets the button check again whether the mask editor's
        /// prerequisites are ready.
        /// </summary>
        private RelayCommand GetImageMaskEditorState()
        {
            void OpenImageMaskEditor(object o)
            {
                // Passes the toggle's current checked state and the tooltip setting. The editor
                // view model decides from these what to do with its window.
                _imageMaskEditorViewModel.HandleImageMaskEditorWindow(
                        ShowImageMaskEditor, ShowToolTips);
            }
            bool CanOpenImageMaskEditor(object o)
            {
                return _imageMaskEditorViewModel.ArePrerequisitesReadyForImageMaskEditor();
            }
            return new RelayCommand(OpenImageMaskEditor, CanOpenImageMaskEditor);
        }
        #endregion

        #region LineMax Properties
        /// <summary>
        /// Like most setters in this region, this one writes to the operator without raising
        /// PropertyChanged itself. The notification arrives when the operator reports polarityFlag
        /// and LineMaxOperator_Changed raises it. Without a subject or operator, reads fall back to
        /// DontCare and writes are dropped.
        /// </summary>
        public LineMaxPolarityConstants SelectedPolarity
        {
            get
            {
                return Subject?.LineMaxOperator?.Polarity ?? LineMaxPolarityConstants.DontCare;
            }
            set
            {
                if (Subject?.LineMaxOperator != null)
                {
                    Subject.LineMaxOperator.Polarity = value;
                }
            }
        }

        public double EdgeAngleTolerance
        {
            get
            { 
                // Fallback shown when there is no operator. It is never written to the tool.
                return Subject?.LineMaxOperator?.EdgeAngleTolerance ?? 0.261799;
            }
            set
            {
                // Writes only when the new value differs from the stored one by more than 1e-8.
                // For example, a stored 0.5 and an incoming 0.500000001 differ by 1e-9, so nothing
                // is written and no Changed event follows.
                if (Subject?.LineMaxOperator != null && 
                    !Subject.LineMaxOperator.EdgeAngleTolerance.IsApproximatelyEqualsTo(value, 1e-8))
                {
                    Subject.LineMaxOperator.EdgeAngleTolerance = value;
                }
            }
        }

        public double LengthThreshold
        {
            get
            { 
                // Reads fall back to 0.0 without an operator, and writes are dropped. MaxNumLines
                // and Assurance below behave the same way with their own fallbacks.
                return Subject?.LineMaxOperator?.LengthThreshold ?? 0.0;
            }
            set
            {
                if (Subject?.LineMaxOperator != null)
                {
                    Subject.LineMaxOperator.LengthThreshold = value;
                }
            }
        }

        public int MaxNumLines
        {
            get
            {
                return Subject?.LineMaxOperator?.MaxNumLines ?? 1;
            }
            set
            {
                if (Subject?.LineMaxOperator != null)
                {
                    Subject.LineMaxOperator.MaxNumLines = value;
                }
            }
        }

        public double Assurance
        {
            get
            {
                return Subject?.LineMaxOperator?.Assurance ?? 0.9999;
            }
            set
            {
                if (Subject?.LineMaxOperator != null)
                {
                    Subject.LineMaxOperator.Assurance = value;
                }
            }
        }

        /// <summary>
        /// Reports RANSAC when there is no operator. The setter raises notifications for both mode
        /// buttons and for itself even without an operator, so the button pair always redraws.
        /// </summary>
        public LineMaxFittingModeConstants FittingMode
        {
            get
            {
                if (Subject?.LineMaxOperator != null)
                {
                    return Subject.LineMaxOperator.FittingMode;
                }
                else
                {
                    return LineMaxFittingModeConstants.RANSAC;
                }
            }
            set
            {
                if (Subject?.LineMaxOperator != null)
                {
                    Subject.LineMaxOperator.FittingMode = value;
                }

                OnPropertyChanged(nameof(RansacModeButtonSelected));
                OnPropertyChanged(nameof(ExhaustiveModeButtonSelected));
                OnPropertyChanged(nameof(FittingMode));
            }
        }

        /// <summary>
        /// One of a radio-style pair with RansacModeButtonSelected. Setting it to true switches
        /// FittingMode. Setting it to false only raises the notification again, so unchecking one
        /// button never changes the mode; the mode changes when the other button is set to true.
        /// </summary>
        public bool ExhaustiveModeButtonSelected
        {
            get
            {
                return FittingMode == LineMaxFittingModeConstants.Exhaustive;
            }
            set
            {
                if (value)
                {
                    FittingMode = LineMaxFittingModeConstants.Exhaustive;
                }

                OnPropertyChanged(nameof(ExhaustiveModeButtonSelected));
            }
        }

        public bool RansacModeButtonSelected
        {
            get
            {
                return FittingMode == LineMaxFittingModeConstants.RANSAC;
            }
            set
            {
                if (value)
                {
                    FittingMode = LineMaxFittingModeConstants.RANSAC;
                }

                OnPropertyChanged(nameof(RansacModeButtonSelected));
            }
        }
        #endregion LineMax Properties

        #region SmartLineSegmenterOperator Properties

        /// <summary>
        /// Uses the cached SegmentOperator rather than Subject.SegmentOperator. That cache is
        /// updated by SetSubject and by OnSubjectValuesChanged on segmenterMask, and
        /// SegmentOperator_Changed raises this name again on lineSegmentPaddingFlag.
        /// </summary>
        public double LineSegmentPaddingInPixels
        {
            get
            { 
                return SegmentOperator?.LineSegmentPaddingInPixels ?? 0.0;
            }
            set
            {
                if (SegmentOperator != null)
                {
                    SegmentOperator.LineSegmentPaddingInPixels = value;
                    OnPropertyChanged(nameof(LineSegmentPaddingInPixels));
                }
            }
        }
        /// <summary>
        /// Classes and TrainingData come from the cached segment operator and database, not from
        /// the subject. TrainingData is announced again after database adds and removes and after
        /// the train and verify commands.
        /// </summary>
        public ClassItemCollection Classes => _segmentOperator?.Classes;
        public ReadOnlyCollectionOfTrainDataPtr TrainingData => TrainDataDatabase?.TrainingData;

        public ObservableCollection<TrainData> SelectedTrainingDataItems
        {
            get => _selectedTrainingDataItems;
            set => SetBackingField(ref _selectedTrainingDataItems, value);
        }

        /// <summary>
        /// Single selected training item, stored on the tool itself. RunTrainDataCommand is enabled
        /// only while it is set. OnLoadData sets it and AddImageToDatabaseAsync clears it.
        /// </summary>
        public SmartLineTrainData SelectedTrainingDataItem
        {
            get => Subject?.SelectedTrainingData;
            set
            {
                if (Subject != null)
                {
                    Subject.SelectedTrainingData = value;
                    OnPropertyChanged(nameof(SelectedTrainingDataItem));
                }
            }
        }

        /// <summary>
        /// The setter always raises the notification, even when the same collection is assigned
        /// again.
        /// </summary>
        public ClassItemToShapeAssignmentCollection ClassItemToShapeAssignments
        {
            get => _classItemToShapeAssignments;
            set
            { 
                _classItemToShapeAssignments = value;
                OnPropertyChanged(nameof(ClassItemToShapeAssignments));
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Writes only the tool's input. The private InputImage cache and its event hookup are
        /// updated separately, in OnSubjectValuesChanged when the tool reports operatorImageFlag.
        /// </summary>
        public IImage Image
        {
            get => Subject?.InputImage;
            set
            {
                if (Subject != null)
                {
                    Subject.InputImage = value;
                    OnPropertyChanged(nameof(Image));
                }
            }
        }

        /// <summary>
        /// The setter notifies even when there is no expected line normal, so the bound control
        /// reads the 0.0 fallback again.
        /// </summary>
        public double Angle
        {
            get => Subject?.LineMaxOperator?.ExpectedLineNormal?.Angle ?? 0.0;
            set
            {
                var subject = Subject?.LineMaxOperator?.ExpectedLineNormal;
                if (subject != null)
                {
                    subject.Angle = value;
                }

                OnPropertyChanged(nameof(Angle));
            }
        }

        /// <summary>
        /// Recomputed on every read from the subject, its input image and the LineMax operator. It
        /// is announced again when the input image changes its source rectangle, bounds or other
        /// state, when the line normal's geometry changes, and when the cached image is replaced.
        /// </summary>
        public Transform ImageFromClientTransform => LineNormalTransformHelper.GetTransform(Subject, Subject?.InputImage, Subject?.LineMaxOperator);

        public double CoverageThreshold
        {
            get => Subject?.LineMaxOperator?.CoverageThreshold ?? 0.5;
            set
            {
                if (Subject?.LineMaxOperator != null)
                {
                    Subject.LineMaxOperator.CoverageThreshold = value;
                    OnPropertyChanged(nameof(CoverageThreshold));
                }
            }
        }

        /// <summary>
        /// Uses the same 1e-8 guard as EdgeAngleTolerance. When the value is effectively unchanged,
        /// nothing is written and no notification is raised.
        /// </summary>
        public double AngleTolerance
        {
            get => Subject?.LineMaxOperator?.LineAngleTolerance ?? 0.0;
            set
            {
                if (Subject?.LineMaxOperator != null &&
                    !Subject.LineMaxOperator.LineAngleTolerance.IsApproximatelyEqualsTo(value, 1E-8))
                {
                    Subject.LineMaxOperator.LineAngleTolerance = value;
                    OnPropertyChanged(nameof(AngleTolerance));
                }
            }
        }

        public IRegion Region
        {
            get => Subject?.Region;
            set
            {
                if (Subject != null)
                {
                    Subject.Region = value;
                    OnPropertyChanged(nameof(Region));
                }
            }
        }

        /// <summary>
        /// Null when there is no operator. A null write is ignored, so clearing the control cannot
        /// unset the operator's mode.
        /// </summary>
        public RegionModeConstants? RegionMode
        {
            get => Subject?.LineMaxOperator?.RegionMode;
            set
            {
                if (Subject?.LineMaxOperator != null && value != null)
                {
                    Subject.LineMaxOperator.RegionMode = (RegionModeConstants)value;
                    OnPropertyChanged(nameof(RegionMode));
                }
            }
        }

        /// <summary>
        /// Read from the subject on every access, unlike the private TrainDataDatabase cache that
        /// the commands use.
        /// </summary>
        public TrainDataDatabase ImageDataBase => Subject?.SegmentOperator?.Database;

        /// <summary>
        /// None of the four edge-detection setters notifies. EdgeDetectionParams_Changed raises
        /// each name when the params object reports the matching flag.
        /// </summary>
        public double GradientKernelSizeInPixels
        {
            get => Subject?.LineMaxOperator?.EdgeDetectionParams?.GradientKernelSizeInPixels ?? 0.0;
            set
            {
                var subject = Subject?.LineMaxOperator?.EdgeDetectionParams;
                if (subject != null)
                {
                    subject.GradientKernelSizeInPixels = value;
                }
            }
        }

        public double ProjectionLengthInPixels
        {
            get => Subject?.LineMaxOperator?.EdgeDetectionParams?.ProjectionLengthInPixels ?? 0.0;
            set
            {
                var subject = Subject?.LineMaxOperator?.EdgeDetectionParams;
                if (subject != null)
                {
                    subject.ProjectionLengthInPixels = value;
                }
            }
        }

        public double ContrastThreshold
        {
            get => Subject?.LineMaxOperator?.EdgeDetectionParams?.ContrastThreshold ?? 0.0;
            set
            {
                var subject = Subject?.LineMaxOperator?.EdgeDetectionParams;
                if (subject != null)
                {
                    subject.ContrastThreshold = value;
                }
            }
        }

        public double NormalizedContrastThreshold
        {
            get => Subject?.LineMaxOperator?.EdgeDetectionParams?.NormalizedContrastThreshold ?? 0.0;
            set
            {
                var subject = Subject?.LineMaxOperator?.EdgeDetectionParams;
                if (subject != null)
                {
                    subject.NormalizedContrastThreshold = value;
                }
            }
        }

        public double DistanceTolerance
        {
            get => Subject?.LineMaxOperator?.DistanceTolerance ?? 0.0;
            set
            {
                if (Subject?.LineMaxOperator != null)
                {
                    // Negative input is clamped to 0, so -2.5 is stored as 0. The notification is
                    // raised either way so the control shows the stored value.
                    Subject.LineMaxOperator.DistanceTolerance = (value >= 0) ? value : 0;
                    OnPropertyChanged(nameof(DistanceTolerance));
                }
            }
        }

        public CoordinateSpaceAngleToShapeAdapter CoordinateSpaceAngleToShapeAdapter
        {
            get => _coordinateSpaceAngleToShapeAdapter;
            set
            {
                _coordinateSpaceAngleToShapeAdapter = value;
                OnPropertyChanged(nameof(CoordinateSpaceAngleToShapeAdapter));
            }
        }

        public string SelectedRecordKey
        {
            get => _selectedRecordKey;
            set
            {
                _selectedRecordKey = value;
                OnPropertyChanged(nameof(SelectedRecordKey));
            }
        }
        #region LastRunRecordEnable
        /// <summary>
        /// Each Show property in this region maps to one bit of the tool's CurrentRecordEnable or
        /// LastRunRecordEnable. The getter tests that bit and returns false without a subject; the
        /// setter sets or clears only that bit.
        /// </summary>
        public bool ShowTrainingDataImage
        {
            get => Subject?.CurrentRecordEnable
                .HasFlag(SmartLineCurrentRecordConstants.TrainingDataImage) ?? false;
            set
            {
                SetCurrentRecordFlag(value, SmartLineCurrentRecordConstants.TrainingDataImage);
                OnPropertyChanged(nameof(ShowTrainingDataImage));
            }
        }

        public bool ShowTrainingDataRegion
        {
            get => Subject?.CurrentRecordEnable
                .HasFlag(SmartLineCurrentRecordConstants.TrainingDataRegion) ?? false;
            set
            {
                SetCurrentRecordFlag(value, SmartLineCurrentRecordConstants.TrainingDataRegion);
                OnPropertyChanged(nameof(ShowTrainingDataRegion));
            }
        }

        public bool ShowTrainingDataRegionMode
        {
            get => Subject?.CurrentRecordEnable
                .HasFlag(SmartLineCurrentRecordConstants.TrainingDataRegionMode) ?? false;
            set
            {
                SetCurrentRecordFlag(value, SmartLineCurrentRecordConstants.TrainingDataRegionMode);
                OnPropertyChanged(nameof(ShowTrainingDataRegionMode));
            }
        }

        public bool ShowTrainingDataAssignments
        {
            get => Subject?.CurrentRecordEnable
                .HasFlag(SmartLineCurrentRecordConstants.TrainingDataAssignments) ?? false;
            set
            {
                SetCurrentRecordFlag(value, SmartLineCurrentRecordConstants.TrainingDataAssignments);
                OnPropertyChanged(nameof(ShowTrainingDataAssignments));
            }
        }

        public bool ShowProcessedTrainingDataImage
        {
            get => Subject?.CurrentRecordEnable
                .HasFlag(SmartLineCurrentRecordConstants.ProcessedTrainingDataImage) ?? false;
            set
            {
                SetCurrentRecordFlag(value, SmartLineCurrentRecordConstants.ProcessedTrainingDataImage);
                OnPropertyChanged(nameof(ShowProcessedTrainingDataImage));
            }
        }
        public bool ShowTrainingDataVerificationResult
        {
            get => Subject?.CurrentRecordEnable
                .HasFlag(SmartLineCurrentRecordConstants.TrainingDataVerificationResult) ?? false;
            set
            {
                SetCurrentRecordFlag(value, SmartLineCurrentRecordConstants.TrainingDataVerificationResult);
                OnPropertyChanged(nameof(ShowTrainingDataVerificationResult));
            }
        }
        public bool ShowExpectedLineNormal
        {
            get => Subject?.CurrentRecordEnable
                .HasFlag(SmartLineCurrentRecordConstants.ExpectedLineNormal) ?? false;
            set
            {
                SetCurrentRecordFlag(value, SmartLineCurrentRecordConstants.ExpectedLineNormal);
                OnPropertyChanged(nameof(ShowExpectedLineNormal));
            }
        }

        public bool ShowInputImageMask
        {
            get => Subject?.CurrentRecordEnable
                .HasFlag(SmartLineCurrentRecordConstants.InputImageMask) ?? false;
            set
            {
                SetCurrentRecordFlag(value, SmartLineCurrentRecordConstants.InputImageMask);
                OnPropertyChanged(nameof(ShowInputImageMask));
            }
        }

        /// <summary>
        /// From here on the bits come from LastRunRecordEnable instead of CurrentRecordEnable, and
        /// they are written through SetLastRunRecordFlag.
        /// </summary>
        public bool ShowInliers
        {
            get => Subject?.LastRunRecordEnable
                .HasFlag(SmartLineLastRunRecordConstants.Inliers) ?? false;
            set
            {
                SetLastRunRecordFlag(value, SmartLineLastRunRecordConstants.Inliers);
                OnPropertyChanged(nameof(ShowInliers));
            }
        }

        public bool ShowFoundLines
        {
            get => Subject?.LastRunRecordEnable
                .HasFlag(SmartLineLastRunRecordConstants.FoundLines) ?? false;
            set
            {
                SetLastRunRecordFlag(value, SmartLineLastRunRecordConstants.FoundLines);
                OnPropertyChanged(nameof(ShowFoundLines));
            }
        }

        public bool ShowFoundLineSegments
        {
            get => Subject?.LastRunRecordEnable
                .HasFlag(SmartLineLastRunRecordConstants.FoundLineSegments) ?? false;
            set
            {
                SetLastRunRecordFlag(value, SmartLineLastRunRecordConstants.FoundLineSegments);
                OnPropertyChanged(nameof(ShowFoundLineSegments));
            }
        }

        public bool ShowProcessedInputImage
        {
            get => Subject?.LastRunRecordEnable
                .HasFlag(SmartLineLastRunRecordConstants.ProcessedInputImage) ?? false;
            set
            {
                SetLastRunRecordFlag(value, SmartLineLastRunRecordConstants.ProcessedInputImage);
                OnPropertyChanged(nameof(ShowProcessedInputImage));
            }
        }

        #endregion LastRunRecordEnable

        /// <summary>
        /// ShowRegion, ShowInputImageMaskDiag, ShowOutliers and the three copy-mode properties use
        /// LastRunRecordDiagEnable bits. OnSubjectValuesChanged announces all of them again when
        /// the tool reports lastRunRecordDiagEnableMask.
        /// </summary>
        public bool ShowRegion
        {
            get => Subject?.LastRunRecordDiagEnable
                .HasFlag(SmartLineLastRunRecordDiagConstants.Region) ?? false;
            set
            {
                SetLastRunRecordDiagFlag(value, SmartLineLastRunRecordDiagConstants.Region);
                OnPropertyChanged(nameof(ShowRegion));
            }
        }

        public bool ShowInputImageMaskDiag
        {
            get => Subject?.LastRunRecordDiagEnable
                .HasFlag(SmartLineLastRunRecordDiagConstants.InputImageMask) ?? false;
            set
            {
                SetLastRunRecordDiagFlag(value, SmartLineLastRunRecordDiagConstants.InputImageMask);
                OnPropertyChanged(nameof(ShowInputImageMaskDiag));
            }
        }

        /// <summary>
        /// Backed by two bits. It reads true only when both OutliersShape and OutliersMask are set,
        /// and the setter sets or clears both together. With only OutliersShape set, for example,
        /// the checkbox shows unchecked.
        /// </summary>
        public bool ShowOutliers
        {
            get => (Subject?.LastRunRecordDiagEnable
                .HasFlag(SmartLineLastRunRecordDiagConstants.OutliersShape) ?? false) 
                && (Subject?.LastRunRecordDiagEnable.HasFlag(SmartLineLastRunRecordDiagConstants.OutliersMask) ?? false);
            set
            {
                SetLastRunRecordDiagFlag(value, SmartLineLastRunRecordDiagConstants.OutliersShape);
                SetLastRunRecordDiagFlag(value, SmartLineLastRunRecordDiagConstants.OutliersMask);
                OnPropertyChanged(nameof(ShowOutliers));
            }
        }

        /// <summary>
        /// IsWithoutCopy, IsWithCopy and IsNone are bound as a three-way choice over the
        /// WithoutCopy and WithCopy bits.
        /// </summary>
        public bool IsWithoutCopy
        {
            get => Subject?.LastRunRecordDiagEnable
                .HasFlag(SmartLineLastRunRecordDiagConstants.WithoutCopy) ?? false;
            set
            {
                SetLastRunRecordDiagFlag(value, SmartLineLastRunRecordDiagConstants.WithoutCopy);
                OnPropertyChanged(nameof(IsWithoutCopy));
            }
        }

        public bool IsWithCopy
        {
            get => Subject?.LastRunRecordDiagEnable
                .HasFlag(SmartLineLastRunRecordDiagConstants.WithCopy) ?? false;
            set
            {
                SetLastRunRecordDiagFlag(value, SmartLineLastRunRecordDiagConstants.WithCopy);
                OnPropertyChanged(nameof(IsWithCopy));
            }
        }

        /// <summary>
        /// True when neither copy bit is set. Setting it to true clears both bits. Setting it to
        /// false changes nothing and only raises the notification, leaving the choice to the other
        /// two properties.
        /// </summary>
        public bool IsNone
        {
            get => !(IsWithoutCopy || IsWithCopy);
            set
            { 
                if(value)
                {
                    SetLastRunRecordDiagFlag(false, SmartLineLastRunRecordDiagConstants.WithoutCopy);
                    SetLastRunRecordDiagFlag(false, SmartLineLastRunRecordDiagConstants.WithCopy);
                }

                OnPropertyChanged(nameof(IsNone));
            }
        }

        public override string EditControlName
        {
            get { return "SmartLineEdit"; }
        }

        public override string HelpXml
        {
            get { return Properties.Resources.Browsigator9x; }
        }

        /// <summary>
        /// Builds the results control and binds its LastRunRecord and Subject to this view model's
        /// LastRunRecord and Results by property-path strings. Renaming either property breaks
        /// these bindings without any compile error.
        /// </summary>
        protected override object GetToolResult()
        {
            var result = new Controls.SmartLineResultsEditControl();
            Binding lastRunRecordBinding = new Binding("LastRunRecord");
            lastRunRecordBinding.Source = this;
            result.SetBinding(Controls.SmartLineResultsEditControl.LastRunRecordProperty, lastRunRecordBinding);
            Binding resultsBinding = new Binding("Results");
            resultsBinding.Source = this;
            result.SetBinding(Controls.SmartLineResultsEditControl.SubjectProperty, resultsBinding);

            return result;
        }

        public SmartLineResults Results
        {
            get => Subject?.Results;
        }
        #endregion Properties

        #region Command properties
        /// <summary>
        /// Gated by IsTrainDataReady, so the command stays disabled until at least one
        /// class-to-shape assignment exists.
        /// </summary>
        public ICommand AddAsTrainingImageCommand
        {
            get
            {
                if (_addAsTrainingImageCommand == null)
                {
                    _addAsTrainingImageCommand = new AsyncCommand<object>(token => AddImageToDatabaseAsync(token, isTraining: true), IsTrainDataReady);
                }
                return _addAsTrainingImageCommand;
            }
        }

        /// <summary>
        /// Shared by the training and verification add commands, with isTraining passed on to
        /// CreateTrainDataFromLastRunRecord. It returns null on every path, and it returns before
        /// taking the semaphore when the tool has no database.
        /// </summary>
        private async Task<object> AddImageToDatabaseAsync(CancellationToken token, bool isTraining)
        {
            if (Subject?.SegmentOperator?.Database == null)
            {
                return null;
            }

            // Awaited before the try, so a cancellation here ends the method before the outer
            // finally and never releases a slot it did not take.
            await _subjectChangingSemaphore.WaitAsync(token);
            try
            {
                SubjectInUse = true;

                var dialog = new TrainingDialog();
                WindowOwnerUtils.SetWindowOwner(dialog, Window, Visual);
                
                // Passes a new collection of new assignment objects that reuse the same class
                // items and shapes. The created train data therefore does not hold the collection
                // that this view model replaces on image or operator changes.
                SmartLineTrainData smartLineTrainData = Subject.CreateTrainDataFromLastRunRecord(CopyClassItemToShapeAssignments(), isTraining);
                // Nothing is added when there are no assignments or no train data could be
                // created. The outer finally still releases the semaphore, and the dialog is never
                // shown.
                if (ClassItemToShapeAssignments == null || !ClassItemToShapeAssignments.Any() || smartLineTrainData == null)
                {
                    SubjectInUse = false;
                    return null;
                }
                try
                {
                    // The item is added before training so that Train sees it. If Train throws,
                    // the catch below removes it again, so the database does not keep an entry
                    // that failed to train.
                    Subject?.SegmentOperator?.Database.Add(smartLineTrainData);
                    await Task.Run(() =>
                    {
                        // Queued rather than run inline because ShowDialog blocks until the dialog
                        // closes. Training continues on this background task while the dialog is
                        // open.
                        BeginInvokeAction(() =>
                        {
                            Mouse.OverrideCursor = Cursors.Wait;
                            dialog.ShowDialog();
                        });

                        try
                        {
                            Subject?.SegmentOperator?.Train();
                        }
                        catch (Exception exception)
                        {
                            Subject?.SegmentOperator?.Database.Remove(smartLineTrainData);
                            BeginInvokeAction(() =>
                            {
                                Mouse.OverrideCursor = null;
                                dialog.Close();
                            });
                            // The error is shown from the background task and not rethrown, so the
                            // code after the await still runs and refreshes TrainingData.
                            ShowErrorDialog(exception, Properties.Resources.TrainingError);
                        }
                    }, token);
                    
                    
                    // Announces the list again after the add, or after its removal on failure,
                    // then clears the single selection.
                    OnPropertyChanged(nameof(TrainingData));
                    
                    SelectedTrainingDataItem = null;
                    return null;
                }
                finally
                {
                    // Closes the dialog and restores the cursor on every exit after the add,
                    // including a cancelled or failed Task.Run.
                    SubjectInUse = false;
                    BeginInvokeAction(() =>
                    {
                        Mouse.OverrideCursor = null;
                        dialog.Close();
                    });
                }
            }
            finally
            {
                // Runs on every path that took the semaphore, including the early return for
                // missing assignments.
                SubjectInUse = false;
                _subjectChangingSemaphore.Release();
            }
        }

        public ICommand AddAsVerificationImageCommand
        {
            get
            {
                if (_addAsVerificationImageCommand == null)
                {
                    _addAsVerificationImageCommand = new AsyncCommand<object>(token => AddImageToDatabaseAsync(token, isTraining: false), IsTrainDataReady);
                }
                return _addAsVerificationImageCommand;
            }
        }

        public ICommand RemoveCommand => _removeCommand ?? 
                                         (_removeCommand = new RelayCommand(OnRemove, CanRemove));

        public ICommand TrainCommand => _trainCommand ??
                                        (_trainCommand = new AsyncCommand<object>(TrainAsync, CanTrain));
        /// <summary>
        /// Retrains the cached segment operator on its current database and returns before waiting
        /// when there is no operator. The dialog is owned by the edit window, training runs on a
        /// background task, and any exception is shown in an error dialog instead of propagating.
        /// </summary>
        private async Task<object> TrainAsync(CancellationToken token)
        {
            if (SegmentOperator == null)
            {
                return null;
            }

            await _subjectChangingSemaphore.WaitAsync(token);
            SubjectInUse = true;
            var dialog = new TrainingDialog();
            WindowOwnerUtils.SetWindowOwner(dialog, Window, Visual);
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
                        SegmentOperator?.Train();
                    }
                    catch (Exception exception)
                    {
                        BeginInvokeAction(() =>
                        {
                            Mouse.OverrideCursor = null;
                            dialog.Close();
                        });
                        ShowErrorDialog(exception, Properties.Resources.TrainingError);
                    }
                }, token);
                
                
                // Announces TrainingData again after training, whether training succeeded or
                // failed.
                OnPropertyChanged(nameof(TrainingData));
                
                return null;
            }
            finally
            {
                // Runs on every path, including cancellation of the background task. It ends the
                // busy state, closes the dialog, restores the cursor and releases the semaphore.
                SubjectInUse = false;
                BeginInvokeAction(() =>
                {
                    Mouse.OverrideCursor = null;
                    dialog.Close();
                });
                _subjectChangingSemaphore.Release();
            }
        }

        public ICommand RunTrainDataCommand => _runTrainDataCommand ?? 
                                (_runTrainDataCommand = new AsyncCommand<object>(RunTrainDataAsync, CanRunTrainData));

        /// <summary>
        /// Gates RunTrainDataCommand on the tool's single selected training item, not on the
        /// multi-selection.
        /// </summary>
        private bool CanRunTrainData()
        {
            return Subject?.SelectedTrainingData != null;
        }

        /// <summary>
        /// Loads the selected training item's image, region and region mode into the tool's inputs,
        /// runs the tool on a background task, then points the display at the last run's input
        /// image. The wait cursor is set and cleared with InvokeAction instead of being queued.
        /// </summary>
        private async Task<object> RunTrainDataAsync(CancellationToken token)
        {
            await _subjectChangingSemaphore.WaitAsync(token);
            try
            {
                SubjectInUse = true;

                InvokeAction(() => Mouse.OverrideCursor = Cursors.Wait);
                if (Subject != null)
                {
                    // Passes the stored image and region through CopyImage and CopyRegion instead
                    // of assigning them directly. Setting Image and Region writes the tool's
                    // inputs.
                    Image = CopyImage(SelectedTrainingDataItem.Image);
                    Region = CopyRegion(SelectedTrainingDataItem.Region);
                    RegionMode = SelectedTrainingDataItem.RegionMode;
                    await Task.Run(() => Subject.Run(), token);
                    SelectedRecordKey = "LastRun.InputImage";
                }
            }
            finally
            {
                SubjectInUse = false;
                InvokeAction(() => Mouse.OverrideCursor = null);
                _subjectChangingSemaphore.Release();
            }

            return null;
        }

        /// <summary>
        /// Enabled only while the database holds at least one item.
        /// </summary>
        public ICommand VerifyCommand => _verifyCommand ?? 
                                        (_verifyCommand = new AsyncCommand<object>(VerifyAsync, () => TrainingData != null && TrainingData.Any()));

        public ICommand ReRunItemCommand => null;

        /// <summary>
        /// Runs the database's Verify on a background task, holding the shared semaphore, with the
        /// training dialog shown. An error resets the cursor and appears in an error dialog. The
        /// finally block closes the dialog whether or not Verify succeeded. Without a database the
        /// method returns before waiting.
        /// </summary>
        private async Task<object> VerifyAsync(CancellationToken token)
        {
            if (TrainDataDatabase == null)
            {
                return null;
            }

            await _subjectChangingSemaphore.WaitAsync(token);
            SubjectInUse = true;

            var dialog = new TrainingDialog();
            WindowOwnerUtils.SetWindowOwner(dialog, Window, Visual);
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
                        TrainDataDatabase.Verify();
                    }
                    catch (Exception exception)
                    {
                        InvokeAction(() => Mouse.OverrideCursor = null);
                        ShowErrorDialog(exception, Properties.Resources.VerificationError);
                    }
                }, token);

                

                OnPropertyChanged(nameof(TrainingData));

                return null;
            }
            finally
            {
                SubjectInUse = false;
                BeginInvokeAction(() =>
                {
                    dialog.Close();
                    Mouse.OverrideCursor = null;
                });
                _subjectChangingSemaphore.Release();
            }
        }

        public ICommand LoadDataCommand => _loadDataCommand ??
                                           (_loadDataCommand = new RelayCommand(OnLoadData));
        #endregion Command properties

        /// <summary>
        /// Ignores a repeat of the current subject. After the base class switches subjects,
        /// assigning the cached properties moves every event subscription from the old tool's
        /// objects to the new tool's objects. The notifications that follow make all bound controls
        /// read again. The adapter and the mask editor are refreshed only for a non-null subject.
        /// </summary>
        protected override void SetSubject(SmartLineTool newSubject)
        {
            if (Equals(Subject, newSubject))
            {
                return;
            }

            base.SetSubject(newSubject);

            OnPropertyChanged(nameof(Image));
            // Must run after base.SetSubject so that Subject already refers to the new tool. Each
            // of these assignments detaches the old handlers first.
            LineMaxOperator = Subject?.LineMaxOperator;
            SegmentOperator = Subject?.SegmentOperator;
            LineSelectorOperator = Subject?.LineSelectorOperator;
            OnPropertyChanged(nameof(ImageDataBase));
            OnPropertyChanged(nameof(Results));
            OnPropertyChanged(nameof(Region));
            OnPropertyChanged(nameof(DistanceTolerance));
            OnPropertyChanged(nameof(IsWithCopy));
            OnPropertyChanged(nameof(IsWithoutCopy));
            OnPropertyChanged(nameof(IsNone));

            OnPropertyChanged(nameof(ShowRegion));
            OnPropertyChanged(nameof(ShowInputImageMaskDiag));
            OnPropertyChanged(nameof(ShowOutliers));

            OnPropertyChanged(nameof(ShowInliers));
            OnPropertyChanged(nameof(ShowFoundLines));
            OnPropertyChanged(nameof(ShowFoundLineSegments));
            OnPropertyChanged(nameof(ShowProcessedInputImage));

            OnPropertyChanged(nameof(ShowExpectedLineNormal));
            OnPropertyChanged(nameof(ShowInputImageMask));
            OnPropertyChanged(nameof(ShowTrainingDataImage));
            OnPropertyChanged(nameof(ShowTrainingDataRegion));
            OnPropertyChanged(nameof(ShowTrainingDataRegionMode));
            OnPropertyChanged(nameof(ShowTrainingDataAssignments));
            OnPropertyChanged(nameof(ShowProcessedTrainingDataImage));
            OnPropertyChanged(nameof(ShowTrainingDataVerificationResult));

            if (newSubject != null)
            {
                UpdateCoordinateSpaceAngleToShapeAdapter();
                SetSubjectForImageMaskEditor();
            }
        }

        /// <summary>
        /// The detach, store, attach order keeps InputImage_Changed attached only to the current
        /// image. Every assignment, even of the same image, discards the class-to-shape assignments
        /// and rebuilds the line-normal adapter.
        /// </summary>
        private IImage InputImage
        {
            get => _inputImage;
            set
            {
                UnsubscribeFromInputImageEvents();
                _inputImage = value;
                OnPropertyChanged(nameof(ImageFromClientTransform));
                OnPropertyChanged(nameof(Image));
                UpdateCoordinateSpaceAngleToShapeAdapter();
                ClassItemToShapeAssignments = new ClassItemToShapeAssignmentCollection();
                SubscribeToInputImageEvents();
            }
        }

        /// <summary>
        /// Besides announcing every LineMax-backed property again, the setter points
        /// EdgeDetectionParams and ExpectedLineNormal at the new operator's nested objects, so
        /// their subscriptions move with it. Both become null when the operator is null.
        /// </summary>
        private LineMaxOperator LineMaxOperator
        {
            get => _lineMaxOperator;
            set
            {
                UnsubscribeFromLineMaxOperatorEvents();
                _lineMaxOperator = value;

                OnPropertyChanged(nameof(LineMaxOperator));
                OnPropertyChanged(nameof(Angle));
                OnPropertyChanged(nameof(LengthThreshold));
                OnPropertyChanged(nameof(EdgeAngleTolerance));
                OnPropertyChanged(nameof(MaxNumLines));
                OnPropertyChanged(nameof(RegionMode));
                OnPropertyChanged(nameof(AngleTolerance));
                OnPropertyChanged(nameof(ExhaustiveModeButtonSelected));
                OnPropertyChanged(nameof(RansacModeButtonSelected));
                OnPropertyChanged(nameof(Assurance));
                OnPropertyChanged(nameof(Region));
                OnPropertyChanged(nameof(DistanceTolerance));
                OnPropertyChanged(nameof(CoverageThreshold));
                OnPropertyChanged(nameof(SelectedPolarity));
                OnPropertyChanged(nameof(Results));

                SubscribeToLineMaxOperatorEvents();
                EdgeDetectionParams = LineMaxOperator?.EdgeDetectionParams;
                ExpectedLineNormal = LineMaxOperator?.ExpectedLineNormal;
            }
        }

        /// <summary>
        /// Replacing the segment operator resets the assignments, asks WPF to re-query every
        /// command's CanExecute, and points the database cache at the new operator's database.
        /// </summary>
        private SmartLineSegmentOperator SegmentOperator
        {
            get => _segmentOperator;
            set
            {
                UnsubscribeFromSegmenterOperatorEvents();
                _segmentOperator = value;
                SubscribeToSegmenterOperatorEvents();
                CommandManager.InvalidateRequerySuggested();
                ClassItemToShapeAssignments = new ClassItemToShapeAssignmentCollection();
                OnPropertyChanged(nameof(Classes));

                TrainDataDatabase = _segmentOperator?.Database;
                OnPropertyChanged(nameof(LineSegmentPaddingInPixels));
            }
        }

        /// <summary>
        /// Keeps ItemAdded and ItemRemoved attached to the current database only. Both handlers
        /// just announce TrainingData again.
        /// </summary>
        private TrainDataDatabase TrainDataDatabase
        {
            get => _trainDataDatabase;
            set
            {
                UnsubscribeFromSmartTrainDataDatabase();
                _trainDataDatabase = value;
                SubscribeToSmartTrainDataDatabase();
                OnPropertyChanged(nameof(TrainingData));
            }
        }

        private LineMaxEdgeDetectionParams EdgeDetectionParams
        {
            get => _edgeDetectionParams;
            set
            {
                UnsubscribeFromEdgeDetectionParamsEvents();
                _edgeDetectionParams = value;
                OnPropertyChanged(nameof(EdgeDetectionParams));
                OnPropertyChanged(nameof(GradientKernelSizeInPixels));
                OnPropertyChanged(nameof(ProjectionLengthInPixels));
                OnPropertyChanged(nameof(ContrastThreshold));
                OnPropertyChanged(nameof(NormalizedContrastThreshold));
                SubscribeToEdgeDetectionParamsEvents();
            }
        }

        /// <summary>
        /// A null value detaches the old normal but skips both the adapter rebuild and the
        /// resubscription.
        /// </summary>
        private CoordinateSpaceAngle ExpectedLineNormal
        {
            get => _expectedLineNormal;
            set
            {
                UnsubscribeFromExpectedLineNormalEvents();
                _expectedLineNormal = value;
                if(_expectedLineNormal != null)
                {
                    UpdateCoordinateSpaceAngleToShapeAdapter();
                    SubscribeToExpectedLineNormalEvents();
                }
            }
        }

        /// <summary>
        /// The new selector's threshold is announced before the handler is attached, so
        /// ScoreThreshold reads the new selector right away.
        /// </summary>
        private SmartLineLineSelectorOperator LineSelectorOperator
        {
            get => _lineSelectorOperator;
            set
            {
                UnsubscribeFromLineSelectorOperatorEvents();
                _lineSelectorOperator = value;
                OnPropertyChanged(nameof(ScoreThreshold));
                SubscribeToLineSelectorOperatorEvents();
            }
        }

        public double ScoreThreshold
        {
            get => LineSelectorOperator?.Threshold ?? 0.0;
            set
            {
                if (LineSelectorOperator != null)
                {
                    LineSelectorOperator.Threshold = value;
                    OnPropertyChanged(nameof(ScoreThreshold));
                }
            }
        }

        public TrainData TrainDataToRun { get; set; }

        /// <summary>
        /// Each Subscribe and Unsubscribe helper checks for null, so it can run with nothing
        /// cached, as on the first assignment and in Dispose.
        /// </summary>
        private void UnsubscribeFromInputImageEvents()
        {
            if (InputImage != null)
            {
                InputImage.Changed -= InputImage_Changed;
            }
        }

        private void SubscribeToInputImageEvents()
        {
            if (InputImage != null)
            {
                InputImage.Changed += InputImage_Changed;
            }
        }

        private void UnsubscribeFromLineMaxOperatorEvents()
        {
            if (LineMaxOperator != null)
            {
                LineMaxOperator.Changed -= LineMaxOperator_Changed;
            }
        }

        private void SubscribeToLineMaxOperatorEvents()
        {
            if (LineMaxOperator != null)
            {
                LineMaxOperator.Changed += LineMaxOperator_Changed;
            }
        }

        private void UnsubscribeFromSegmenterOperatorEvents()
        {
            if (SegmentOperator != null)
            {
                SegmentOperator.Changed -= SegmentOperator_Changed;
            }
        }

        private void SubscribeToSegmenterOperatorEvents()
        {
            if (SegmentOperator != null)
            {
                SegmentOperator.Changed += SegmentOperator_Changed;
            }
        }

        /// <summary>
        /// Reads the field directly and detaches exactly the two handlers that
        /// SubscribeToSmartTrainDataDatabase attached.
        /// </summary>
        private void UnsubscribeFromSmartTrainDataDatabase()
        {
            if (_trainDataDatabase != null)
            {
                _trainDataDatabase.ItemAdded -= TrainDataDatabase_ItemAdded;
                _trainDataDatabase.ItemRemoved -= TrainDataDatabase_ItemRemoved;
            }
        }

        private void SubscribeToSmartTrainDataDatabase()
        {
            if (_trainDataDatabase != null)
            {
                _trainDataDatabase.ItemAdded += TrainDataDatabase_ItemAdded;
                _trainDataDatabase.ItemRemoved += TrainDataDatabase_ItemRemoved;
            }
        }
        private void UnsubscribeFromExpectedLineNormalEvents()
        {
            if (_expectedLineNormal != null)
            {
                _expectedLineNormal.Changed -= ExpectedLineNormal_Changed;
            }
        }

        private void SubscribeToExpectedLineNormalEvents()
        {
            if (_expectedLineNormal != null)
            {
                _expectedLineNormal.Changed += ExpectedLineNormal_Changed;
            }
        }

        private void UnsubscribeFromEdgeDetectionParamsEvents()
        {
            if (EdgeDetectionParams != null)
            {
                EdgeDetectionParams.Changed -= EdgeDetectionParams_Changed;
            }
        }

        private void SubscribeToEdgeDetectionParamsEvents()
        {
            if (EdgeDetectionParams != null)
            {
                EdgeDetectionParams.Changed += EdgeDetectionParams_Changed;
            }
        }

        private void UnsubscribeFromLineSelectorOperatorEvents()
        {
            if (LineSelectorOperator != null)
            {
                LineSelectorOperator.Changed -= LineSelectorOperator_Changed;
            }
        }

        private void SubscribeToLineSelectorOperatorEvents()
        {
            if (LineSelectorOperator != null)
            {
                LineSelectorOperator.Changed += LineSelectorOperator_Changed;
            }
        }

        /// <summary>
        /// Looks up the shape for the expected line normal in a newly created current record, under
        /// the sub-record "InputImage" and then "ExpectedLineNormal". If any level is missing or
        /// the content is not a CompositeShape, the adapter gets a null shape. Every call replaces
        /// the adapter with a new one.
        /// </summary>
        private void UpdateCoordinateSpaceAngleToShapeAdapter()
        {
            CompositeShape shape = null;
            var inputImageRecord = Subject?.CreateCurrentRecord()?.SubRecords?.GetRecord("InputImage");
            if (inputImageRecord?.SubRecords != null)
            {
                shape = inputImageRecord.SubRecords.ContainsKey("ExpectedLineNormal") ? inputImageRecord.SubRecords.GetRecord("ExpectedLineNormal")?.Content as CompositeShape : null;
            }
            CoordinateSpaceAngleToShapeAdapter = new CoordinateSpaceAngleToShapeAdapter(Subject?.LineMaxOperator?.ExpectedLineNormal, shape);
        }
        
        /// <summary>
        /// Builds a new collection with one new ClassItemToShapeAssignment per entry, reusing the
        /// same ClassItem and Shape objects. A null source gives an empty collection.
        /// </summary>
        private ClassItemToShapeAssignmentCollection CopyClassItemToShapeAssignments()
        {
            var newClassItemToShapeAssignments = new ClassItemToShapeAssignmentCollection();
            if (ClassItemToShapeAssignments != null)
            {
                foreach (var assignment in ClassItemToShapeAssignments)
                {
                    newClassItemToShapeAssignments.Add(new ClassItemToShapeAssignment(assignment.ClassItem, assignment.Shape));
                }
            }

            return newClassItemToShapeAssignments;
        }

        /// <summary>
        /// Returns null when the region is null or is not an IGraphic, because an as-cast then
        /// yields null.
        /// </summary>
        private IRegion CopyRegion(IRegion region)
        {
            return (region as IGraphic)?.CopyBase(CopyShapeConstants.All) as IRegion;
        }

        /// <summary>
        /// A null image gives null; otherwise CopyBase is called with CopyNone.
        /// </summary>
        private IImage CopyImage(IImage image)
        {
            if (image == null)
            {
                return null;
            }

            return image.CopyBase(ImageCopyModeConstants.CopyNone);
        }

        /// <summary>
        /// Does nothing without a subject. For example, with LastRunRecordEnable equal to Inliers |
        /// FoundLines, clearing FoundLines computes (Inliers | FoundLines) &amp; ~FoundLines, which
        /// is Inliers, and every other bit is untouched. Setting a bit uses OR in the same way. The
        /// two helpers below follow the same pattern for their own flag sets.
        /// </summary>
        private void SetLastRunRecordFlag(bool state, 
            SmartLineLastRunRecordConstants flag)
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

        private void SetCurrentRecordFlag(bool state,
            SmartLineCurrentRecordConstants flag)
        {
            if (Subject == null)
            {
                return;
            }

            if (state)
            {
                Subject.CurrentRecordEnable |= flag;
            }
            else
            {
                Subject.CurrentRecordEnable &= ~flag;
            }
        }

        private void SetLastRunRecordDiagFlag(bool state, 
            SmartLineLastRunRecordDiagConstants flag)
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
        /// CanExecute for both add-image commands. It is false while the assignments are null, as
        /// in the designer, or empty.
        /// </summary>
        private bool IsTrainDataReady()
        {
            return ClassItemToShapeAssignments != null && ClassItemToShapeAssignments.Any();
        }
        /// <summary>
        /// Asks for confirmation, with the number of selected items placed in the message, and then
        /// removes each selected item from the database. Declining the dialog leaves everything
        /// unchanged.
        /// </summary>
        private void OnRemove(object obj)
        {
            if (TrainDataDatabase != null)
            {
                if (MessageBox.Show(
                    string.Format(Cognex.VisionProUI.SmartLine.Controls.Properties.Resources.SmartLine_RemoveTrainData_DialogText, SelectedTrainingDataItems.Count),
                    Properties.Resources.RemoveTrainData,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Iterates over a snapshot, so the loop is not disturbed if the selection
                    // collection changes while items leave the database.
                    foreach (var trainData in SelectedTrainingDataItems.ToList())
                    {
                        TrainDataDatabase?.Remove(trainData);                        
                    }
                    
                    OnPropertyChanged(nameof(TrainingData));
                }
            }
        }
        private bool CanRemove(object obj)
        {
            return SelectedTrainingDataItems.Count > 0;
        }
        /// <summary>
        /// With no segment operator, !null is null and null == true is false, so the command is
        /// disabled without reading TrainingData. With an operator, it is enabled only when the
        /// operator is not yet trained and at least one training item exists.
        /// </summary>
        private bool CanTrain()
        {
            return !SegmentOperator?.Trained == true && TrainingData.Count > 0;
        }        

        /// <summary>
        /// The parameter should be a SmartLineTrainData; anything else selects null. The display
        /// then switches to the current record's training-data image.
        /// </summary>
        private void OnLoadData(object obj)
        {
            if (Subject == null) return;
            SelectedTrainingDataItem = obj as SmartLineTrainData;
            SelectedRecordKey = "Current.TrainingDataImage";
        }

        /// <summary>
        /// Turns each state bit of the LineMax operator's Changed event into a property
        /// notification. These bit values must match the bits the operator raises. Several bits can
        /// arrive in one event, and each is handled on its own.
        /// </summary>
        private void LineMaxOperator_Changed(object sender, ChangedEventArgs e)
        {
            const long regionModeFlag = 0x0000_0000_0000_0001;
            const long edgeDetectionParamsFlag = 0x0000_0000_0000_0004;
            const long coverageThresholdFlag = 0x0000_0000_0000_0100;
            const long distanceToleranceFlag = 0x0000_0000_0000_0080;
            const long angleToleranceFlag = 0x0000_0000_0000_0020;
            const long assuranceFlag = 0x0000_0000_0000_0800;
            const long fittingModeFlag = 0x0000_0000_0000_0400;
            const long maxNumLinesFlag = 0x0000_0000_0000_0008;
            const long lengthThresholdFlag = 0x0000_0000_0000_0200;
            const long edgeAngleToleranceFlag = 0x0000_0000_0000_0040;
            const long polarityFlag = 0x0000_0000_0000_0010;
            const long expectedLineNormalFlag = 0x0000_0000_0000_0002;

            if (e.StateFlags.HasFlag(regionModeFlag))
            {
                OnPropertyChanged(nameof(RegionMode));
            }

            if (e.StateFlags.HasFlag(edgeDetectionParamsFlag))
            {
                // Points the cache at the operator's params object, so the edge-detection handlers
                // follow a replaced object and its four properties are announced again.
                EdgeDetectionParams = LineMaxOperator?.EdgeDetectionParams;
            }

            if (e.StateFlags.HasFlag(coverageThresholdFlag))
            {
                OnPropertyChanged(nameof(CoverageThreshold));
            }

            if (e.StateFlags.HasFlag(distanceToleranceFlag))
            {
                OnPropertyChanged(nameof(DistanceTolerance));
            }
            
            if (e.StateFlags.HasFlag(angleToleranceFlag))
            {
                OnPropertyChanged(nameof(AngleTolerance));
            }

            if (e.StateFlags.HasFlag(fittingModeFlag))
            {
                // Goes through the FittingMode setter so that both mode buttons refresh. This
                // writes the operator's own value back to it.
                FittingMode = Subject.LineMaxOperator.FittingMode;
            }

            if (e.StateFlags.HasFlag(assuranceFlag))
            {
                OnPropertyChanged(nameof(Assurance));
            }

            if (e.StateFlags.HasFlag(maxNumLinesFlag))
            {
                OnPropertyChanged(nameof(MaxNumLines));
            }

            if (e.StateFlags.HasFlag(lengthThresholdFlag))
            {
                OnPropertyChanged(nameof(LengthThreshold));
            }

            if (e.StateFlags.HasFlag(edgeAngleToleranceFlag))
            {
                OnPropertyChanged(nameof(EdgeAngleTolerance));
            }

            if (e.StateFlags.HasFlag(polarityFlag))
            {
                OnPropertyChanged(nameof(SelectedPolarity));
            }

            if (e.StateFlags.HasFlag(expectedLineNormalFlag))
            {
                // Points the cache at the operator's line normal, which moves the Changed
                // subscription and rebuilds the adapter when the normal is not null.
                ExpectedLineNormal = LineMaxOperator?.ExpectedLineNormal;
            }
        }

        /// <summary>
        /// A trainDataFlag change asks WPF to re-query CanExecute, which updates commands such as
        /// Train whose state depends on the training data.
        /// </summary>
        private void SegmentOperator_Changed(object sender, ChangedEventArgs e)
        {
            const long trainDataFlag = 0x0000_0000_0000_0001;
            const long lineSegmentPaddingFlag = 0x0000_0000_0000_0002;

            if (e.StateFlags.HasFlag(trainDataFlag))
            {
                CommandManager.InvalidateRequerySuggested();
            }

            if (e.StateFlags.HasFlag(lineSegmentPaddingFlag))
            {
                OnPropertyChanged(nameof(LineSegmentPaddingInPixels));
            }
        }

        private void TrainDataDatabase_ItemRemoved(object sender, DatabaseItemsChangedEventArgs e)
        {
            OnPropertyChanged(nameof(TrainingData));
        }

        private void TrainDataDatabase_ItemAdded(object sender, DatabaseItemsChangedEventArgs e)
        {
            OnPropertyChanged(nameof(TrainingData));
        }

        /// <summary>
        /// Each bit raises the name of the one edge-detection property it belongs to. The bit
        /// values must match the bits the params object raises.
        /// </summary>
        private void EdgeDetectionParams_Changed(object sender, ChangedEventArgs e)
        {
            const long gradientKernelSizeFlag = 0x0000_0000_0000_0001;
            const long projectionLengthFlag = 0x0000_0000_0000_0002;
            const long contrastThresholdFlag = 0x0000_0000_0000_0004;
            const long normalizedContrastThresholdFlag = 0x0000_0000_0000_0008;

            if (e.StateFlags.HasFlag(gradientKernelSizeFlag))
            {
                OnPropertyChanged(nameof(GradientKernelSizeInPixels));
            }

            if (e.StateFlags.HasFlag(contrastThresholdFlag))
            {
                OnPropertyChanged(nameof(ContrastThreshold));
            }

            if (e.StateFlags.HasFlag(projectionLengthFlag))
            {
                OnPropertyChanged(nameof(ProjectionLengthInPixels));
            }
            if (e.StateFlags.HasFlag(normalizedContrastThresholdFlag))
            {
                OnPropertyChanged(nameof(NormalizedContrastThreshold));
            }
        }

        /// <summary>
        /// Only the threshold bit is handled; it raises ScoreThreshold.
        /// </summary>
        private void LineSelectorOperator_Changed(object sender, ChangedEventArgs e)
        {
            const long thresholdMask = 0x01;

            if (e.StateFlags.HasFlag(thresholdMask))
            {
                OnPropertyChanged(nameof(ScoreThreshold));
            }
        }

        /// <summary>
        /// Runs the base handling first, then acts on each tool-level bit. Sub-object bits replace
        /// the cached operator, segmenter or selector so their subscriptions follow. The mask
        /// editor is handed the subject after every change, whatever bits were reported.
        /// </summary>
        protected override void OnSubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.OnSubjectValuesChanged(sender, e);
            const long operatorImageFlag = 0x0000_0000_0000_0080;
            const long onRunMaskFlag = 0x0000_0000_0000_0100;
            const long operatorMask = 0x0001_0000;
            const long segmenterMask = 0x0002_0000;
            const long lineSelectorMask = 0x0004_0000;
            const long resultsMask = 0x0000_8000;
            const long lastRunRecordDiagEnableMask = 0x0000_4000;
            const long currentRecordEnableMask = 0x0000_1000;
            const long lastRunRecordEnableMask = 0x0000_2000;

            if (e.StateFlags.HasFlag(operatorImageFlag))
            {
                // Reassigning the cache resets the assignments and rebuilds the adapter. The mask
                // toggle gets a new command so that its CanExecute is checked again against the
                // new image.
                InputImage = Subject.InputImage;
                _imageMaskEditorToggleButton.Command = GetImageMaskEditorState();
            }

            if (e.StateFlags.HasFlag(onRunMaskFlag))
            {
                OnPropertyChanged(nameof(RegionMode));
                OnPropertyChanged(nameof(Region));
            }

            if (e.StateFlags.HasFlag(operatorMask))
            {
                LineMaxOperator = Subject.LineMaxOperator;
            }

            if (e.StateFlags.HasFlag(segmenterMask))
            {
                SegmentOperator = Subject.SegmentOperator;
            }
            
            if (e.StateFlags.HasFlag(lineSelectorMask))
            {
                LineSelectorOperator = Subject.LineSelectorOperator;
            }

            if (e.StateFlags.HasFlag(resultsMask))
            {
                OnPropertyChanged(nameof(Results));
            }

            if (e.StateFlags.HasFlag(lastRunRecordDiagEnableMask))
            {
                OnPropertyChanged(nameof(IsWithCopy));
                OnPropertyChanged(nameof(IsWithoutCopy));
                OnPropertyChanged(nameof(IsNone));
                OnPropertyChanged(nameof(ShowRegion));
                OnPropertyChanged(nameof(ShowInputImageMaskDiag));
                OnPropertyChanged(nameof(ShowOutliers));
            }

            if (e.StateFlags.HasFlag(currentRecordEnableMask))
            {
                OnPropertyChanged(nameof(ShowExpectedLineNormal));
                OnPropertyChanged(nameof(ShowInputImageMask));
                OnPropertyChanged(nameof(ShowTrainingDataImage));
                OnPropertyChanged(nameof(ShowTrainingDataRegion));
                OnPropertyChanged(nameof(ShowTrainingDataRegionMode));
                OnPropertyChanged(nameof(ShowTrainingDataAssignments));
                OnPropertyChanged(nameof(ShowProcessedTrainingDataImage));
                OnPropertyChanged(nameof(ShowTrainingDataVerificationResult));
            }

            if (e.StateFlags.HasFlag(lastRunRecordEnableMask))
            {
                OnPropertyChanged(nameof(ShowInliers));
                OnPropertyChanged(nameof(ShowFoundLines));
                OnPropertyChanged(nameof(ShowFoundLineSegments));
                OnPropertyChanged(nameof(ShowProcessedInputImage));
            }
            
            SetSubjectForImageMaskEditor();
        }

        /// <summary>
        /// Only Image8Grey images are handled. Any of the three bits raises the same
        /// ImageFromClientTransform notification.
        /// </summary>
        private void InputImage_Changed(object sender, ChangedEventArgs e)
        {
            if (InputImage is Image8Grey)
            {
                const long sourceRectangleFlag = 0x0000_0000_0000_0001;
                const long otherFlag = 0x0000_0000_0000_0004;
                const long boundsFlag = 0x0000_0000_0000_0002;
                if (e.StateFlags.HasFlag(sourceRectangleFlag))
                {
                    OnPropertyChanged(nameof(ImageFromClientTransform));
                }

                if (e.StateFlags.HasFlag(otherFlag))
                {
                    OnPropertyChanged(nameof(ImageFromClientTransform));
                }

                if (e.StateFlags.HasFlag(boundsFlag))
                {
                    OnPropertyChanged(nameof(ImageFromClientTransform));
                }
            }
        }

        /// <summary>
        /// An angle change refreshes Angle. A geometry change refreshes only the display transform.
        /// </summary>
        private void ExpectedLineNormal_Changed(object sender, ChangedEventArgs e)
        {
            const long angleflag = 0x0000_0000_0000_0002;
            const long geometryFlag = 0x0000_0000_0000_0001;

            if (e.StateFlags.HasFlag(angleflag))
            {
                OnPropertyChanged(nameof(Angle));
            }

            if (e.StateFlags.HasFlag(geometryFlag))
            {
                OnPropertyChanged(nameof(ImageFromClientTransform));
            }
        }

        /// <summary>
        /// Called from SetSubject for a non-null subject and at the end of every
        /// OnSubjectValuesChanged, so the editor keeps pointing at the current tool.
        /// </summary>
        private void SetSubjectForImageMaskEditor()
        {
            if (_imageMaskEditorViewModel == null)
            {
                return;
            }

            _imageMaskEditorViewModel.Subject = Subject;
        }

        /// <summary>
        /// Passes the busy state on to the mask editor and gives the toggle a new command, so the
        /// toggle's enabled state is checked again whenever a command starts or ends.
        /// </summary>
        protected override void UpdateSubjectInUseForComponents()
        {
            base.UpdateSubjectInUseForComponents();
            _imageMaskEditorViewModel.SubjectInUse = SubjectInUse;
            _imageMaskEditorToggleButton.Command = GetImageMaskEditorState();
        }
        
        /// <summary>
        /// Unchecks the toggle when the editor window closes and then disposes the editor view
        /// model.
        /// </summary>
        private void ImageMaskEditorWindowClosed(object sender, EventArgs e)
        {
            ShowImageMaskEditor = false;
            _imageMaskEditorViewModel?.Dispose();
        }

        private void UnsubscribeFromImageMaskEditorEvents()
        {
            if (_imageMaskEditorViewModel != null)
            {
                _imageMaskEditorViewModel.ImageMaskEditorWindowClosed -=
                    ImageMaskEditorWindowClosed;
            }
        }

        /// <summary>
        /// Detaches handlers from every cached object so that the tool's objects keep no reference
        /// to this view model. It also resets the cursor in case a command's wait cursor is still
        /// applied. The mask editor is disposed after the base class.
        /// </summary>
        public override void Dispose()
        {
            UnsubscribeFromLineMaxOperatorEvents();
            UnsubscribeFromSmartTrainDataDatabase();
            UnsubscribeFromExpectedLineNormalEvents();
            UnsubscribeFromEdgeDetectionParamsEvents();
            UnsubscribeFromImageMaskEditorEvents();
            UnsubscribeFromInputImageEvents();
            UnsubscribeFromSegmenterOperatorEvents();
            UnsubscribeFromLineSelectorOperatorEvents();
            
            Mouse.OverrideCursor = null;
            base.Dispose();
            _imageMaskEditorViewModel?.Dispose();
        }
    }
}
