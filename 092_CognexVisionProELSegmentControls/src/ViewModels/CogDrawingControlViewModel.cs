using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ELCore;
using Cognex.VisionPro.ELSegment.Controls.SubControls;
using Cognex.VisionPro.ELSegment.Controls.ViewModels.DrawingTools;
using Cognex.VisionPro.Implementation.Commands;
using Cognex.VisionPro.Implementation.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.VisionPro.ELSegment.Controls.ViewModels {
    /// <summary>
    /// The represents the view model for <see cref="CogDrawingControl"/>.
    /// </summary>
    /// <seealso cref="CogELSegmentViewModel" />
    internal class CogDrawingControlViewModel : CogELSegmentViewModel {
        /// <summary>
        /// The default drawing render settings for completed shapes.
        /// </summary>
        public static readonly CogRenderSettings DrawingRenderSettings = new() {
            Color = CogRenderSettings.CogColorConstantsFromRGB(0, 255, 255),
            FillColor = CogRenderSettings.CogColorConstantsFromRGB(0, 255, 255),
            StrokeThickness = 2
        };

        /// <summary>
        /// Only the backing field is compared and swapped in the setter; the property is read back
        /// through TrainData after assignment.
        /// </summary>
        private CogTrainDataViewModel _TrainData;
        private ICogImage _image;
        private bool _inDrawingMode = false;
        private bool _hasRegions;

        private ICommand _removeSelectedRegionCommand;
        private ICommand _removeAllRegionsCommand;

        #region Drawing Tools

        /// <summary>
        /// Gets the collection of completed interactive regions.
        /// </summary>
        public CogGraphicInteractiveCollection CompletedRegions { get; } = [];

        /// <summary>
        /// Starts as Pencil so DrawingTool resolves to a real tool before the constructor's
        /// ToolType assignment runs.
        /// </summary>
        private CogDrawingToolType _toolType = CogDrawingToolType.Pencil;
        /// <summary>
        /// Selection tools (Move, AddVertex, DeleteVertex) and None map to null, so every use of
        /// DrawingTool must tolerate null. Pencil and Polygon instances live for the view model's
        /// lifetime, so switching back reuses the same tool and its in-progress shape.
        /// </summary>
        private readonly Dictionary<CogDrawingToolType, CogDrawingTool> _drawingTools = new() {
            { CogDrawingToolType.None, null },
            { CogDrawingToolType.Move, null },
            { CogDrawingToolType.AddVertex, null },
            { CogDrawingToolType.DeleteVertex, null },
            { CogDrawingToolType.Pencil,  new CogPencilDrawingTool(DrawingRenderSettings)},
            { CogDrawingToolType.Polygon, new CogPolygonDrawingTool(DrawingRenderSettings) }
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="CogDrawingControlViewModel"/> class.
        /// </summary>
        public CogDrawingControlViewModel() {
            // Hooked before ToolType is set so HasRegions tracks every insert and removal from the
            // start.
            CompletedRegions.InsertedItem += CompletedRegionInserted;
            CompletedRegions.RemovedItem += CompletedRegionRemoved;
            // Assigned through the property, not the field, so the Pencil tool gets subscribed and
            // its image set.
            ToolType = CogDrawingToolType.Pencil;
        }

        /// <summary>
        /// Null whenever a selection tool is active, because those tools have no entry in the
        /// dictionary.
        /// </summary>
        private CogCompositeShape InProgressRegion => DrawingTool?.DrawnShapes;

        /// <summary>
        /// Gets or sets the train data view model.
        /// </summary>
        /// <value>
        /// The train data view model.
        /// </value>
        public CogTrainDataViewModel TrainData {
            get => _TrainData;
            set {
                if (_TrainData == value) {
                    return;
                }

                if (_TrainData != null) {
                    // Unhooked from the old instance before the swap so a replaced train data no
                    // longer triggers redraws here.
                    TrainData.PropertyChanged -= TrainDataPropertyChanged;
                }

                _TrainData = value;
                // Set before ResetCanvas and AddGraphicsToDisplay so the active tool already draws
                // against the new image.
                Image = TrainData?.BoundedImage;

                // Clears graphics, completed regions and any half-drawn shape left from the
                // previous train data. Assumes InteractiveGraphics is already assigned;
                // ResetCanvas does not check it for null.
                ResetCanvas();

                if (TrainData != null) {
                    AddGraphicsToDisplay();

                    TrainData.PropertyChanged += TrainDataPropertyChanged;
                }

                // A selection tool has nothing to edit on freshly loaded data, so drawing resumes
                // with the pencil.
                if (IsSelectionToolSelected) {
                    ToolType = CogDrawingToolType.Pencil;
                }
                UpdateRemoveButtonOpacity();
                UpdateRemoveAllButtonOpacity();

                // Loading data is not a user edit, so the dirty flag is reset last, after the
                // steps above that may have set it.
                HaveRegionsChanged = false;
                OnPropertyChanged();
            }
        }

        private void TrainDataPropertyChanged(object sender, PropertyChangedEventArgs args) {
            if (args.PropertyName == nameof(CogTrainDataViewModel.RegionsChanged)) {
                // Redraws only when the flag turns true, not when it is cleared.
                if (TrainData.RegionsChanged) {
                    AddGraphicsToDisplay();
                }
            }
        }

        /// <summary>
        /// Shapes of the region whose class name matches SelectedClass; yields an empty sequence
        /// when data, regions, class or a match is missing, so callers can enumerate without null
        /// checks.
        /// </summary>
        private IEnumerable<ICogGraphicInteractive> TrainDataShapes => TrainData?.Regions?.FirstOrDefault(region => region.Class.Name == SelectedClass?.Name)?.Shapes.Cast<ICogGraphicInteractive>() ?? Enumerable.Empty<ICogGraphicInteractive>();

        public bool HaveRegionsChanged { get; set; }

        /// <summary>
        /// Gets the image selectable to draw on.
        /// </summary>
        public ICogImage Image {
            get => _image;
            private set {
                SetBackingField(ref _image, value);
                UpdateDrawingToolImageProperties();
            }
        }

        /// <summary>
        /// Gets the interactive graphics container.
        /// </summary>
        /// <value>
        /// The interactive graphics container.
        /// </value>
        public CogInteractiveGraphicsContainer InteractiveGraphics { get; set; }

        /// <summary>
        /// Event that fires when the drawing tool is changed.
        /// </summary>
        public event EventHandler OnDrawingToolChangedEvent;

        /// <summary>
        /// Gets or sets the type of the tool.
        /// </summary>
        public CogDrawingToolType ToolType {
            get => _toolType;
            set {
                InternalSetDrawingTool(value);
                // The old tool's shape was dropped from the display by CancelDrawing; the new
                // tool's in-progress shape is added back under the "InProgress" group.
                if (InProgressRegion != null) {
                    InteractiveGraphics?.Add(InProgressRegion, "InProgress", false);
                }

                OnPropertyChanged();
                OnPropertyChanged(nameof(IsDrawingToolDrawing));
            }
        }

        /// <summary>
        /// Handles logic for switching drawing tools.
        /// </summary>
        private void InternalSetDrawingTool(CogDrawingToolType type) {
            // Cancel and unsubscribe while DrawingTool still resolves to the old tool, before
            // _toolType changes.
            DrawingTool?.CancelDrawing();
            UnsubscribeFromDrawingToolEvents();

            _toolType = type;
            if (IsSelectionToolSelected) {
                // Only shapes of the selected class become editable; other classes' shapes keep
                // their current state.
                foreach (ICogGraphicInteractive shape in TrainDataShapes) {
                    shape.Interactive = true;
                }
            } else {
                DisableInteractiveShapes();
            }

            // Each pencil or polygon tool keeps its own Image, so the newly active one is
            // refreshed on every switch.
            UpdateDrawingToolImageProperties();
            SubscribeToDrawingToolEvents();
            UpdateRemoveButtonOpacity();

            OnDrawingToolChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the active drawing tool.
        /// </summary>
        /// <value>
        /// The drawing tool.
        /// </value>
        public CogDrawingTool DrawingTool => _drawingTools[ToolType];

        /// <summary>
        /// Gets a value indicating whether the drawing is in select tool.
        /// </summary>
        public bool IsMoveToolSelected => ToolType == CogDrawingToolType.Move;

        /// <summary>
        /// Gets a value indicating whether the drawing is in add vertex tool.
        /// </summary>
        public bool IsAddVertexToolSelected => ToolType == CogDrawingToolType.AddVertex;

        /// <summary>
        /// Gets a value indicating whether the drawing is in delete vertex tool.
        /// </summary>
        public bool IsDeleteVertexToolSelected => ToolType == CogDrawingToolType.DeleteVertex;

        /// <summary>
        /// Gets a value indicating whether the drawing is in pencil tool.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the drawing is in pencil tool; otherwise, <c>false</c>.
        /// </value>
        public bool IsPencilDrawingToolSelected => ToolType == CogDrawingToolType.Pencil;

        /// <summary>
        /// Gets a value indicating whether the drawing is in polygon tool.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the drawing is in polygon tool; otherwise, <c>false</c>.
        /// </value>
        public bool IsPolygonDrawingToolSelected => ToolType == CogDrawingToolType.Polygon;

        /// <summary>
        /// Gets a value indicating whether the selected tool is a selection tool.
        /// </summary>
        public bool IsSelectionToolSelected => IsMoveToolSelected || IsAddVertexToolSelected || IsDeleteVertexToolSelected;

        /// <summary>
        /// Gets a value indicating whether the selected tool is a draw tool.
        /// </summary>
        public bool IsDrawToolSelected => IsPolygonDrawingToolSelected || IsPencilDrawingToolSelected;

        /// <summary>
        /// Gets or sets the selected class.
        /// </summary>
        /// <value>
        /// The selected class.
        /// </value>
        public CogELClass SelectedClass { get; set; }

        /// <summary>
        /// Gets a value indicating whether the interactive graphics are in drawing mode.
        /// </summary>
        public bool InDrawingMode {
            get => _inDrawingMode;
            set {
                SetBackingField(ref _inDrawingMode, value);
                AddGraphicsToDisplay();
            }
        }

        public bool IsDrawingToolDrawing => DrawingTool?.IsDrawing == true;

        public bool HasRegions {
            get => _hasRegions;
            set {
                SetBackingField(ref _hasRegions, value);
                // The opacity is derived from HasRegions, so bindings are told it changed too.
                OnPropertyChanged("SelectionToolButtonOpacity");
            }
        }

        public double SelectionToolButtonOpacity => HasRegions ? 1 : 0.5;

        private bool _showGraphics = true;
        public bool ShowGraphics {
            get => _showGraphics;
            set {
                SetBackingField(ref _showGraphics, value);
                AddGraphicsToDisplay();
            }
        }

        private void CompletedRegionInserted(object sender, CogCollectionInsertEventArgs args)
            => CompletedRegionsChanged();

        private void CompletedRegionRemoved(object sender, CogCollectionRemoveEventArgs args)
            => CompletedRegionsChanged();

        /// <summary>
        /// Handles the CompletedRegions Changed event
        /// </summary>
        private void CompletedRegionsChanged() {
            HasRegions = CompletedRegions.Count > 0;
            // Once the last region is gone a selection tool has nothing to act on, so it falls
            // back to the pencil.
            if (!HasRegions && IsSelectionToolSelected) {
                ToolType = CogDrawingToolType.Pencil;
            }
        }

        private void DrawingToolCompleted(object sender, ICogShape completedShape) {
            CompleteShape(completedShape);
            HaveRegionsChanged = true;
        }

        private void DrawingToolPropertyChanged(object sender, PropertyChangedEventArgs args) {
            if (args.PropertyName == nameof(CogDrawingTool.IsDrawing)) {
                OnPropertyChanged(nameof(IsDrawingToolDrawing));
            }
        }

        /// <summary>
        /// Updates the active drawing tool image properties.
        /// </summary>
        private void UpdateDrawingToolImageProperties() {
            if (DrawingTool != null) {
                DrawingTool.Image = Image;
            }
        }

        /// <summary>
        /// Subscribes to drawing tool events.
        /// </summary>
        private void SubscribeToDrawingToolEvents() {
            if (DrawingTool != null) {
                DrawingTool.DrawingCompleted += DrawingToolCompleted;
                DrawingTool.PropertyChanged += DrawingToolPropertyChanged;
            }
        }

        /// <summary>
        /// Unsubscribes from drawing tool events.
        /// </summary>
        private void UnsubscribeFromDrawingToolEvents() {
            if (DrawingTool != null) {
                DrawingTool.DrawingCompleted -= DrawingToolCompleted;
                DrawingTool.PropertyChanged -= DrawingToolPropertyChanged;
            }
        }

        #endregion

        #region Drawing Functions

        /// <summary>
        /// Mouses the down.
        /// </summary>
        /// <param name="pointImage">The point image.</param>
        public void MouseDown(CogDrawingPoint pointImage) {
            if (InDrawingMode) {
                DrawingTool?.MouseDown(pointImage);
            }
        }

        /// <summary>
        /// Mouses up.
        /// </summary>
        /// <param name="pointImage">The point image.</param>
        public void MouseUp(CogDrawingPoint pointImage) {
            if (InDrawingMode) {
                DrawingTool?.MouseUp(pointImage);
            }
        }

        /// <summary>
        /// Mouses move.
        /// </summary>
        /// <param name="pointImage">The point image.</param>
        public void MouseMove(CogDrawingPoint pointImage) {
            if (InDrawingMode) {
                DrawingTool?.MouseMove(pointImage);
            }
        }
        #endregion

        /// <summary>
        /// Gets the command to remove the currently selected region.
        /// </summary>
        public ICommand RemoveSelectedRegionCommand => _removeSelectedRegionCommand ??=
            new CogRelayCommand(RemoveSelectedRegion,
                                () => TrainData != null && IsSelectionToolSelected && IsRegionSelected);

        /// <summary>
        /// Action to remove the currently selected region.
        /// </summary>

        public void RemoveSelectedRegion() {
            int selectedIndex = -1;
            ICogShape removedShape = null;

            // Removes only the first shape that is both selected and interactive; returns with
            // nothing removed when none matches.
            for (int i = 0; i < InteractiveGraphics.Count; i++) {
                ICogGraphicInteractive shape = InteractiveGraphics[i];
                if (shape.Selected && shape.Interactive) {
                    selectedIndex = i;
                    removedShape = shape as ICogShape;
                    break;
                }
            }
            if (selectedIndex != -1) {
                InteractiveGraphics.Remove(selectedIndex);
            }
            CogELShapeCollection shapes = TrainData?.Regions?.FirstOrDefault(region => region.Class.Name == SelectedClass?.Name)?.Shapes;
            if (removedShape != null) {
                // Assumes a region of the selected class exists whenever a shape was found.
                shapes.Remove(removedShape);
            }
            int completedIndex = -1;
            // Compares by reference; after the loop the last match wins, and nothing is removed
            // when removedShape is null.
            for (int i = 0; i < CompletedRegions.Count; i++) {
                if (CompletedRegions[i] == removedShape) {
                    completedIndex = i;
                }
            }
            if (completedIndex != -1) {
                CompletedRegions.RemoveAt(completedIndex);
            }
            UpdateRemoveAllButtonOpacity();
            HaveRegionsChanged = true;
        }

        /// <summary>
        /// Gets a value indicating whether a region of the selected class is selected.
        /// </summary>

        public bool IsRegionSelected {
            get {
                // Getter side effect: every CanExecute poll also refreshes the remove button
                // opacity.
                UpdateRemoveButtonOpacity();
                return TrainDataShapes.Any(shape => shape.Selected);
            }
        }

        private double _removeButtonOpacity = 0.25;

        public double RemoveButtonOpacity {
            get => _removeButtonOpacity;
            set => SetBackingField(ref _removeButtonOpacity, value);
        }

        /// <summary>
        /// Update the transparency of the remove button, setting it visible if something is selected
        /// </summary>
        private void UpdateRemoveButtonOpacity()
            => RemoveButtonOpacity = (IsSelectionToolSelected && TrainDataShapes.Any(shape => shape.Selected))
                    ? 1.0
                    : 0.25;

        private double _removeAllButtonOpacity = 0.25;

        public double RemoveAllButtonOpacity {
            get => _removeAllButtonOpacity;
            set => SetBackingField(ref _removeAllButtonOpacity, value);
        }

        /// <summary>
        /// Update the transparency of the remove all button, setting it visible if any region exists
        /// </summary>
        private void UpdateRemoveAllButtonOpacity() => RemoveAllButtonOpacity = TrainDataShapes.Any() ? 1.0 : 0.25;

        /// <summary>
        /// Gets the command to remove all regions.
        /// </summary>
        public ICommand RemoveAllRegionsCommand => _removeAllRegionsCommand ??=
            new CogRelayCommand(ClearDrawingCanvas, () => TrainData != null);

        /// <summary>
        /// Action to remove all regions.
        /// </summary>
        public void ClearDrawingCanvas() {
            // Clears all classes' shapes only when the dialog returns true; closing or cancelling
            // leaves data untouched.
            CogConfirmationDialog dialog = new();
            CogWindowOwnerUtils.SetWindowOwner(dialog, Owner, Visual);

            // Display the confirmation dialog
            dialog.ShowDialog();
            if (dialog.DialogResult.GetValueOrDefault()) {
                ClearTrainDataAssignments();
                // With no regions left, drawing resumes with the pencil.
                ToolType = CogDrawingToolType.Pencil;
                HaveRegionsChanged = true;
            }
        }

        private void ClearTrainDataAssignments() {
            // Every class is cleared, not only SelectedClass.
            foreach (CogELClassRegions classRegion in TrainData.Regions) {
                classRegion.Shapes.Clear();
            }
            ResetCanvas();
            UpdateRemoveAllButtonOpacity();
        }

        /// <summary>
        /// Adds the graphics to display.
        /// </summary>
        public void AddGraphicsToDisplay() {
            // If interactive graphics container is null, then return
            if (InteractiveGraphics == null) return;

            // Clear train data from the interactive graphics container
            InteractiveGraphics.Clear();

            // Check to see if train data is set and graphics are shown
            if (TrainData == null || !ShowGraphics) return;

            // Editable shapes show while drawing or when this train data is in the pattern's
            // active set; otherwise only the score map for the selected class is shown.
            if (InDrawingMode || (Pattern != null && Pattern.ActiveTrainData.Contains(TrainData.TrainData))) {
                foreach (ICogGraphicInteractive graphic in TrainDataShapes.Cast<ICogGraphicInteractive>().Where(graphic => graphic != null)) {
                    InteractiveGraphics.Add(graphic, "CompletedShapes", false);
                }

                if (InProgressRegion != null) {
                    InteractiveGraphics.Add(InProgressRegion, "InProgress", false);
                }
            } else {
                // The dictionary lookup throws if SelectedClass is null.
                if (TrainData.ScoreMaps.TryGetValue(SelectedClass, out CogMaskGraphic scoreMap)) {
                    if (scoreMap != null) {
                        InteractiveGraphics.Add(scoreMap, "ScoreMap", false);
                    }
                }
            }
        }

        private void CompleteShape(ICogShape shape) {
            // The shape is stored in the image's selected space so it lines up with the train
            // data's coordinates.
            shape.SelectedSpaceName = TrainData.BoundedImage.SelectedSpaceName;
            (shape as ICogGraphicInteractive).GraphicDOFEnableBase = CogGraphicDOFConstants.All;
            // FirstOrDefault yields null when no region matches the class; the shape is then not
            // stored in the train data.
            TrainData.Regions?
                .FirstOrDefault(region => region?.Class.Name == SelectedClass?.Name)?
                .Shapes?.Add(shape);

            // The tool's shape is removed and added back, so an emptied in-progress shape stays
            // last on the display.
            InteractiveGraphics.Remove("InProgress");

            if (InProgressRegion != null) {
                InteractiveGraphics.Add(InProgressRegion, "InProgress", false);
            }
            // Adding here fires CompletedRegionInserted, which updates HasRegions.
            CompletedRegions.Add(shape as ICogGraphicInteractive);
            InteractiveGraphics.Add(shape as ICogGraphicInteractive, "CompletedShapes", false);
            UpdateRemoveAllButtonOpacity();
        }

        /// <summary>
        /// Resets the canvas.
        /// </summary>
        public void ResetCanvas() {
            // Make sure the drawing tool isn't in the middle of drawing
            DrawingTool?.CancelDrawing();

            InteractiveGraphics.Clear();
            CompletedRegions.Clear();
            InProgressRegion?.Children.Clear();
        }

        /// <summary>
        /// Disables the interactive shapes.
        /// </summary>
        public void DisableInteractiveShapes() {
            foreach (ICogGraphicInteractive shape in TrainDataShapes) {
                shape.Interactive = false;
                shape.Selected = false;
            }
        }

        /// <summary>
        /// Cancels the current drawing tool drawing in progress.
        /// </summary>
        internal void CancelDrawing() => DrawingTool?.CancelDrawing();
    }
}
