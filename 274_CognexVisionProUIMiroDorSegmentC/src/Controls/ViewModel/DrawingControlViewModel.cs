/*
 * Keeps the state behind a region-drawing canvas: an image record whose sub-records are the
 * graphics shown over a training image, a working list of class-to-shape assignments, and the
 * active drawing tool that receives mouse input. Assigning a train data item loads its image and
 * copies its stored assignments into the working list. Tool events then add in-progress and
 * completed shape records, and commands remove, clear or commit the working list back to the train
 * data item. Tool choice is exposed as bool properties that swap the tool instance and rewire its
 * events. Heatmaps for unlabeled images are generated one at a time on a background task, cached
 * per train data item, and shown on the UI thread only for the image on display.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;
using MivaNix.ImageProcessing.Core;
using MivaNix.MiroDor;
using Cognex.VisionProUI;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel.DrawingTools;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel
{
  /// <summary>
  /// Acts as the view model for the drawing canvas; the tool instance, the working assignment list
  /// and the image sub-records must stay in step, so most members touch all three.
  /// </summary>
  public class DrawingControlViewModel : SegmentViewModel, IDisposable
  {
    private const int _drawingStrokeThickness = 2;
    /// <summary>
    /// Cyan at full opacity, used as the outline colour of every drawn region.
    /// </summary>
    private static readonly Color32 _regionBrushNoAlpha = new Color32
    {
      R = 0,
      B = byte.MaxValue,
      G = byte.MaxValue,
      A = byte.MaxValue
    };

    /// <summary>
    /// Same cyan with alpha 55 of 255, about 22 percent opacity, so region fills stay translucent
    /// over the image.
    /// </summary>
    private static readonly Color32 _regionBrushWithAlpha = new Color32
    {
      R = 0,
      B = byte.MaxValue,
      G = byte.MaxValue,
      A = 55
    };
    /// <summary>
    /// Passed to every drawing tool constructor and reused by DisableInteractivity to restore the
    /// fill colour, so tools and reset shapes share one look.
    /// </summary>
    public static readonly RenderSettings RenderSettings = new RenderSettings
    {
      Color = DrawingControlViewModel._regionBrushNoAlpha,
      FillColor = DrawingControlViewModel._regionBrushWithAlpha,
      StrokeThickness = 2
    };
    /// <summary>
    /// Set to true when a drawing completes, a shape is removed or a non-empty stored set is
    /// cleared; reset to false only when a new train data item is assigned.
    /// </summary>
    public bool HaveRegionsOfTrainDataChanged { get; set; }

    private bool _isDrawingEnabled;
    public ClassItem ClassItem { get; set; }
    public DrawingTool DrawingTool { get; private set; }

    public event OnDrawingToolChanged OnDrawingToolChangedEvent;

    public delegate void OnDrawingToolChanged(object sender,
      DrawingTool newDrawingTool);

    /// <summary>
    /// Working copy of the assignments being edited; it is not written to the train data item until
    /// AddCachedAssignmentsListToTrainDatabase runs. Its CollectionChanged handler drives the
    /// region and selection-tool button state.
    /// </summary>
    public ObservableCollection<ClassItemToShapeAssignment> CachedAssignmentsList =
      new ObservableCollection<ClassItemToShapeAssignment>();

    public bool IsDrawingEnabled
    {
      set
      {
        // The backing field is set first so the mouse handlers see the new state even when the
        // early returns below are taken.
        base.SetBackingField(ref this._isDrawingEnabled, value, nameof (IsDrawingEnabled));
        // Turning drawing off leaves the working list untouched; only turning it on reloads it.
        if (!value)
          return;
        // Clearing raises CollectionChanged with an empty list, which marks no region specified
        // and, if the selection tool is active, falls back to the pencil tool before the reload
        // below.
        this.CachedAssignmentsList.Clear();
        if (this.AffinedTrainData == null || !Enumerable.Any<ClassItemToShapeAssignment>((IEnumerable<ClassItemToShapeAssignment>) this.AffinedTrainData.Assignments))
          return;
        foreach (ClassItemToShapeAssignment itemToShapeAssignment in (CollectionOfClassItemToShapeAssignmentPtr) this.AffinedTrainData.Assignments)
          this.CachedAssignmentsList.Add(itemToShapeAssignment);
      }
      get
      {
        return this._isDrawingEnabled;
      }
    }

    private bool _isRegionSpecified;

    public bool IsRegionSpecified
    {
      set
      {
        base.SetBackingField(ref this._isRegionSpecified, value, nameof (IsRegionSpecified));
      }
      get
      {
        return this._isRegionSpecified;
      }
    }

    private AffinedTrainData _trainData;

    public AffinedTrainData AffinedTrainData
    {
      set
      {
        // The order matters: the canvas is reset while the old tool still holds its drawing, and
        // the image content is set before UpdateDrawingToolImageProperties because that method
        // reads it.
        this._trainData = value;
        this.ResetCanvas();
        this.CachedAssignmentsList.Clear();
        // For a null train data item the content becomes null, and
        // UpdateDrawingToolImageProperties then keeps the tool's previous canvas image.
        this.ImageRecord.Content = this.AffinedTrainData?.AffinedTrainDataImage;
        this.UpdateDrawingToolImageProperties();
        if (this.AffinedTrainData != null)
        {
          foreach (ClassItemToShapeAssignment itemToShapeAssignment in (CollectionOfClassItemToShapeAssignmentPtr) this.AffinedTrainData.Assignments)
            this.CachedAssignmentsList.Add(itemToShapeAssignment);
        }
        // The selection tool only edits shapes of the previous image, so a new image always starts
        // with the pencil tool.
        if (this.SelectionToolSelected)
          this.PencilDrawingToolSelected = true;
        // Loading stored assignments is not an edit, so the change flag is cleared after the list
        // has been rebuilt.
        this.HaveRegionsOfTrainDataChanged = false;
        this.OnPropertyChanged(nameof (AffinedTrainData));
      }
      get
      {
        return this._trainData;
      }
    }

    private Record _imageRecord;

    public Record ImageRecord
    {
      set
      {
        this.SetBackingField<Record>(ref this._imageRecord, value, nameof (ImageRecord));
      }
      get
      {
        return this._imageRecord;
      }
    }

    private bool _displayDrawingEnabled;

    public bool DisplayDrawingEnabled
    {
      set
      {
        this.SetBackingField<bool>(ref this._displayDrawingEnabled, value, nameof (DisplayDrawingEnabled));
      }
      get
      {
        return this._displayDrawingEnabled;
      }
    }

    private bool _showGraphics = true;
    public bool ShowGraphics
    {
      set
      {
        this.SetBackingField<bool>(ref this._showGraphics, value, nameof (ShowGraphics));
      }
      get
      {
        return this._showGraphics;
      }
    }

    /// <summary>
    /// First class of the pattern, or null when subject, pattern or class collection is null; an
    /// empty class collection makes the index throw.
    /// </summary>
    public ClassItem CurrentClassItem
    {
      get => base.Subject?.Pattern?.Classes?[0];
    }

    /// <summary>
    /// Membership decides what ToggleGraphicsOverlay shows for an image, and GenerateAllHeatmaps
    /// queues heatmaps for every item in this list.
    /// </summary>
    public ObservableCollection<AffinedTrainData> UnlabeledImagesList = new ObservableCollection<AffinedTrainData>();
    public ObservableCollection<AffinedTrainData> LabeledImagesList = new ObservableCollection<AffinedTrainData>();

    public DrawingControlViewModel()
    {
      // The record must exist before ChangeDrawingTool runs below, because that call reads
      // ImageRecord.Content; at this point AffinedTrainData is null, so the content starts as
      // null.
      this.ImageRecord = new Record("AffinedTrainData Image", typeof (IImage), (RecordUsageConstants) 1073741824,
        false, (object) this.AffinedTrainData?.AffinedTrainDataImage, "AffinedTrainData Image");
      this.ImageRecord.Changed += new EventHandler<ChangedEventArgs>(this.ImageRecord_Changed);
      this.ImageRecord.SubRecords.Changed += new EventHandler<ChangedEventArgs>(this.ImageSubRecords_Changed);
      // Subscribed before the first tool is created, so the list handler is already wired when a
      // train data item is assigned.
      this.CachedAssignmentsList.CollectionChanged += new NotifyCollectionChangedEventHandler(this.CachedAssignmentsList_CollectionChanged);
      this.ChangeDrawingTool<PencilDrawingTool>();
      this.DisplayDrawingEnabled = true;
    }

    /// <summary>
    /// Standard dispose pattern: the managed path detaches every event handler this instance
    /// attached, and the finalizer call is suppressed.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }

    private bool _disposed;

    protected virtual void Dispose(bool disposing)
    {
      // The flag makes repeated Dispose calls no-ops.
      if (this._disposed)
        return;
      if (disposing)
      {
        this.UnsubscribeFromDrawingToolEvents();
        if (this.CachedAssignmentsList != null)
          this.CachedAssignmentsList.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.CachedAssignmentsList_CollectionChanged);
        if (this.ImageRecord?.SubRecords != null)
          this.ImageRecord.SubRecords.Changed -= new EventHandler<ChangedEventArgs>(this.ImageSubRecords_Changed);
        if (this.ImageRecord != null)
          this.ImageRecord.Changed -= new EventHandler<ChangedEventArgs>(this.ImageRecord_Changed);
      }
      this._disposed = true;
    }

    private void CachedAssignmentsList_CollectionChanged(object sender,
      NotifyCollectionChangedEventArgs e)
    {
      // Runs on every add, remove or clear. A non-empty list enables the selection tool button,
      // and an empty list dims it to half opacity.
      if (this.CachedAssignmentsList.Count > 0)
      {
        this.IsRegionSpecified = true;
        this.SelectionToolButtonOpacity = 1.0;
      }
      else
      {
        this.IsRegionSpecified = false;
        this.SelectionToolButtonOpacity = 0.5;
        // With no shapes left the selection tool has nothing to edit. The
        // PencilDrawingToolSelected setter already switches to a new pencil tool, and the explicit
        // call that follows replaces it with another fresh pencil instance.
        if (this.DrawingTool is SelectionTool)
        {
          this.MoveToolSelected = false;
          this.AddDeleteVertexToolSelected = false;
          this.PencilDrawingToolSelected = true;
          this.ChangeDrawingTool<PencilDrawingTool>();
        }
      }
    }

    private void DrawingTool_OnShapeAddedEvent(object sender, IShape addedShape)
    {
      // Shapes reported while a drawing is in progress are tagged "InProgressShape" so
      // DrawingTool_OnDrawingCompletedEvent can find and drop them later.
      Record record = new Record("InProgressShape", addedShape.GetType(),
        (RecordUsageConstants) 1073741824, false, (object) addedShape, "InProgressShape");
      this.ImageRecord.SubRecords.Add(record);
    }

    private void DrawingTool_OnShapeRemovedEvent(object sender, IShape removedShape)
    {
      // Matches are collected first and removed afterwards, because removing from SubRecords while
      // enumerating it would invalidate the enumerator.
      List<Record> recordList = new List<Record>();
      foreach (Record subRecord in this.ImageRecord.SubRecords)
      {
        // Records tagged "CompletedShape" are kept even when their content matches, so the tool
        // can only retract shapes it has not yet handed over.
        if (subRecord.Content.Equals(removedShape) && subRecord.RecordKey != "CompletedShape")
          recordList.Add(subRecord);
      }
      foreach (Record record in recordList)
        this.ImageRecord.SubRecords.Remove(record);
    }

    private void DrawingTool_OnDrawingCompletedEvent(object sender,
      IEnumerable<IShape> completedShapes)
    {
      // Every in-progress record is dropped, and each completed shape is then re-added through
      // AddShapeToCachedAssignments as a "CompletedShape" record. For example, one polygon drawn
      // with three interim records ends as one cached assignment and one completed record.
      List<Record> recordList = new List<Record>();
      foreach (Record subRecord in this.ImageRecord.SubRecords)
      {
        if (subRecord.RecordKey == "InProgressShape")
          recordList.Add(subRecord);
      }
      foreach (Record record in recordList)
        this.ImageRecord.SubRecords.Remove(record);
      foreach (IShape completedShape in completedShapes)
        this.AddShapeToCachedAssignments(completedShape);

      HaveRegionsOfTrainDataChanged = true;
    }

    private void ImageRecord_Changed(object sender, ChangedEventArgs e)
    {
      // The Record reference itself does not change, so PropertyChanged for ImageRecord is raised
      // by hand to make bound views redraw when its content changes.
      this.OnPropertyChanged(nameof (ImageRecord));
    }

    private void ImageSubRecords_Changed(object sender, ChangedEventArgs e)
    {
      // Same reason as above, for additions and removals among the overlay sub-records.
      this.OnPropertyChanged(nameof (ImageRecord));
    }

    /// <summary>
    /// Swaps the active tool in one fixed sequence: cancel and detach the old tool, build the new
    /// one, set shape interactivity, hand it the image, attach events, then notify listeners.
    /// </summary>
    public void ChangeDrawingTool<T>() where T : DrawingTool
    {
      if (this.DrawingTool != null)
      {
        this.DrawingTool.CancelDrawing();
        this.UnsubscribeFromDrawingToolEvents();
      }
      // T must have a public constructor taking RenderSettings; otherwise Activator.CreateInstance
      // throws MissingMethodException.
      this.DrawingTool =
        (DrawingTool) Activator.CreateInstance(typeof (T), (object) DrawingControlViewModel.RenderSettings);
      // SelectionToolSelected already reflects the new tool here. With the selection tool, every
      // cached shape becomes interactive; with any other tool, cached and stored shapes lose
      // interactivity and selection.
      if (this.SelectionToolSelected)
      {
        foreach (ClassItemToShapeAssignment itemToShapeAssignment in this.CachedAssignmentsList)
          ((IGraphicInteractive) itemToShapeAssignment.Shape).Interactive = true;
      }
      else
        this.ResetInteractiveShapes();
      this.UpdateDrawingToolImageProperties();
      this.SubscribeToDrawingToolEvents();
      // Drawing tools cannot remove shapes, so the remove button is dimmed. With the selection
      // tool, its opacity is left to _isRegionSelected.
      if (!this.SelectionToolSelected)
        this.RemoveButtonOpacity = 0.5;
      if (this.OnDrawingToolChangedEvent == null)
        return;
      this.OnDrawingToolChangedEvent((object) this, this.DrawingTool);
    }

    private void UpdateDrawingToolImageProperties()
    {
      // Only an actual image is passed on; a null or non-image content leaves the tool's current
      // canvas image unchanged.
      if (this.ImageRecord.Content is IImage content)
        this.DrawingTool.CanvasImage = content;
    }

    private void SubscribeToDrawingToolEvents()
    {
      this.DrawingTool.OnShapeAddedEvent += new DrawingTool.OnShapeAdded(this.DrawingTool_OnShapeAddedEvent);
      this.DrawingTool.OnShapeRemovedEvent += new DrawingTool.OnShapeRemoved(this.DrawingTool_OnShapeRemovedEvent);
      this.DrawingTool.OnDrawingCompletedEvent += new DrawingTool.OnDrawingCompleted(this.DrawingTool_OnDrawingCompletedEvent);
      this.DrawingTool.OnRedrawStartedEvent += new DrawingTool.OnRedrawStarted(this.DrawingTool_OnRedrawStartedEvent);
      this.DrawingTool.OnRedrawFinishedEvent += new DrawingTool.OnRedrawFinished(this.DrawingTool_OnRedrawCompletedEvent);
    }

    /// <summary>
    /// The drawing display is switched off while the tool redraws and switched back on when it
    /// reports completion.
    /// </summary>
    private void DrawingTool_OnRedrawStartedEvent(object sender)
    {
      this.DisplayDrawingEnabled = false;
    }

    private void DrawingTool_OnRedrawCompletedEvent(object sender)
    {
      this.DisplayDrawingEnabled = true;
    }

    /// <summary>
    /// Detaches the same five handlers SubscribeToDrawingToolEvents attached. The null guard covers
    /// Dispose and tool changes before any tool exists.
    /// </summary>
    private void UnsubscribeFromDrawingToolEvents()
    {
      if (this.DrawingTool == null)
        return;
      this.DrawingTool.OnDrawingCompletedEvent -= new DrawingTool.OnDrawingCompleted(this.DrawingTool_OnDrawingCompletedEvent);
      this.DrawingTool.OnShapeRemovedEvent -= new DrawingTool.OnShapeRemoved(this.DrawingTool_OnShapeRemovedEvent);
      this.DrawingTool.OnShapeAddedEvent -= new DrawingTool.OnShapeAdded(this.DrawingTool_OnShapeAddedEvent);
      this.DrawingTool.OnRedrawStartedEvent -= new DrawingTool.OnRedrawStarted(this.DrawingTool_OnRedrawStartedEvent);
      this.DrawingTool.OnRedrawFinishedEvent -= new DrawingTool.OnRedrawFinished(this.DrawingTool_OnRedrawCompletedEvent);
    }

    /// <summary>
    /// Mouse methods forward the point to the active tool only while drawing is enabled; otherwise
    /// the input is ignored.
    /// </summary>
    public void MouseClickAt(Point clickedPoint)
    {
      if (!this.IsDrawingEnabled)
        return;
      this.DrawingTool.MouseDown(clickedPoint);
    }

    public void MouseUp(Point cursorPoint)
    {
      if (!this.IsDrawingEnabled)
        return;
      this.DrawingTool.MouseUp(cursorPoint);
    }

    public void MouseMove(Point cursorPoint)
    {
      if (!this.IsDrawingEnabled)
        return;
      this.DrawingTool.MouseMove(cursorPoint);
    }

    private ICommand _removeShapeCommand;

    public ICommand RemoveShapeCommand
    {
      get
      {
        // Created once and cached. Evaluating CanExecute reads _isRegionSelected, which also
        // updates RemoveButtonOpacity, so the button's opacity follows each command-state query.
        return this._removeShapeCommand ?? (this._removeShapeCommand = (ICommand) new RelayCommand((Action<object>) (_ => this.RemoveShape()), (Predicate<object>) (_ => this.AffinedTrainData != null && this.SelectionToolSelected && this._isRegionSelected)));
      }
    }

    /// <summary>
    /// Removes at most one sub-record and at most one cached assignment: the first entry in each
    /// that is both interactive and selected.
    /// </summary>
    public void RemoveShape()
    {
      foreach (Record subRecord in this.ImageRecord?.SubRecords)
      {
        IGraphicInteractive content = (IGraphicInteractive) subRecord.Content;
        if (content.Interactive && content.Selected)
        {
          this.ImageRecord.SubRecords.Remove(subRecord);
          HaveRegionsOfTrainDataChanged = true;
          // Stopping right after the removal keeps the foreach from continuing over a collection
          // it has just changed.
          break;
        }
      }
      // The cached list is checked separately because its removal is what updates
      // IsRegionSpecified and the selection-button state through CollectionChanged.
      if (this.CachedAssignmentsList.Count <= 0)
        return;
      foreach (ClassItemToShapeAssignment itemToShapeAssignment in this.CachedAssignmentsList)
      {
        IGraphicInteractive shape = (IGraphicInteractive) itemToShapeAssignment.Shape;
        if (shape.Interactive && shape.Selected)
        {
          this.CachedAssignmentsList.Remove(itemToShapeAssignment);
          HaveRegionsOfTrainDataChanged = true;
          break;
        }
      }
    }

    /// <summary>
    /// Returns true when any cached shape is selected, whether or not it is interactive, and sets
    /// RemoveButtonOpacity to 1.0 or 0.5 as a side effect of every read.
    /// </summary>
    private bool _isRegionSelected
    {
      get
      {
        foreach (ClassItemToShapeAssignment itemToShapeAssignment in this.CachedAssignmentsList)
        {
          if (((IGraphicInteractive) itemToShapeAssignment.Shape).Selected)
          {
            this.RemoveButtonOpacity = 1.0;
            return true;
          }
        }
        this.RemoveButtonOpacity = 0.5;
        return false;
      }
    }

    private double _removeButtonOpacity = 0.5;

    public double RemoveButtonOpacity
    {
      set
      {
        this.SetBackingField(ref this._removeButtonOpacity, value, nameof (RemoveButtonOpacity));
      }
      get
      {
        return this._removeButtonOpacity;
      }
    }

    private double _selectionToolButtonOpacity = 0.5;

    public double SelectionToolButtonOpacity
    {
      set
      {
        this.SetBackingField(ref this._selectionToolButtonOpacity, value, nameof (SelectionToolButtonOpacity));
      }
      get
      {
        return this._selectionToolButtonOpacity;
      }
    }

    private ICommand _clearDrawingCanvasCommand;

    public ICommand ClearDrawingCanvasCommand
    {
      get
      {
        return this._clearDrawingCanvasCommand ?? (this._clearDrawingCanvasCommand = (ICommand) new RelayCommand((Action<object>) (_ => this.ClearDrawingCanvasAction()), (Predicate<object>) (_ => this.AffinedTrainData != null)));
      }
    }

    /// <summary>
    /// Runs inside the parent's long-operation wrapper and clears only when the modal confirmation
    /// returns an explicit true; a false or null result leaves everything unchanged.
    /// </summary>
    public async void ClearDrawingCanvasAction()
    {
      await this.Parent.RunLongOperation((Func<Task>) (async () =>
      {
        ConfirmationDialog confirmationDialog = new ConfirmationDialog();
        WindowOwnerUtils.SetWindowOwner((Window) confirmationDialog, this.Window, this.Visual);
        confirmationDialog.ShowDialog();
        bool? dialogResult = confirmationDialog.DialogResult;
        // The condition is equivalent to dialogResult == true.
        if (!(dialogResult.GetValueOrDefault() == true & dialogResult.HasValue))
          return;
        this.ClearTrainDataAssignments();
      }));
    }

    /// <summary>
    /// Clears the working list and the canvas, but not the stored assignments; those change only
    /// when AddCachedAssignmentsListToTrainDatabase runs.
    /// </summary>
    public void ClearTrainDataAssignments()
    {
      if (this.CachedAssignmentsList.Count > 0)
      {
        this.CachedAssignmentsList.Clear();
        // Clearing counts as a change only if the train data item still holds stored assignments;
        // when both lists are empty, the flag becomes false. When the working list was already
        // empty, the flag is left as it was.
        this.HaveRegionsOfTrainDataChanged = this.AffinedTrainData.Assignments.Count != 0;
      }
      this.ResetCanvas();
    }

    /// <summary>
    /// Replaces every sub-record, heatmap included, with one "Shape" record per assignment, with
    /// display switched off during the rebuild. A null argument returns without touching the
    /// sub-records.
    /// </summary>
    public void PopulateSubRecordsFromAssignments(
      IEnumerable<ClassItemToShapeAssignment> assignments)
    {
      this.DisplayDrawingEnabled = false;
      if (assignments == null)
        return;
      this.ImageRecord.SubRecords.Clear();
      foreach (ClassItemToShapeAssignment assignment in assignments)
      {
        Record record = new Record("Shape", ((object) assignment.Shape).GetType(), (RecordUsageConstants) 1073741824,
          false, (object) assignment.Shape, "Shape");
        this.ImageRecord.SubRecords.Add(record);
      }
      this.DisplayDrawingEnabled = true;
    }

    /// <summary>
    /// Requires AffinedTrainData to be set and the shape to implement IDiamondGraphicShape;
    /// otherwise the cast or the member access throws.
    /// </summary>
    private void AddShapeToCachedAssignments(IShape shape)
    {
      ((IDiamondGraphicShape) shape).SelectedSpaceName = this.AffinedTrainData.AffinedTrainDataImage.SelectedSpaceName;
      // Uses the externally set ClassItem, not CurrentClassItem, as the class the new region
      // belongs to.
      ClassItemToShapeAssignment itemToShapeAssignment = new ClassItemToShapeAssignment((IClassItem) this.ClassItem, shape);
      this.CachedAssignmentsList.Add(itemToShapeAssignment);
      Record record = new Record("CompletedShape", shape.GetType(), (RecordUsageConstants) 1073741824, false,
        (object) shape, "CompletedShape");
      this.ImageRecord.SubRecords.Add(record);
    }

    /// <summary>
    /// Requires a drawing tool; the constructor always creates one before any caller can reach
    /// this.
    /// </summary>
    private void ResetCanvas()
    {
      this.DrawingTool.CancelDrawing();
      this.ImageRecord.SubRecords.Clear();
    }

    /// <summary>
    /// Commits the working list by replacing the stored assignments. Change events are suspended so
    /// the clear and every add are reported as one event on resume.
    /// </summary>
    public void AddCachedAssignmentsListToTrainDatabase()
    {
      this.AffinedTrainData.TrainDataItem.Assignments.SuspendChangedEvent();
      this.AffinedTrainData.TrainDataItem.Assignments.Clear();
      // Shapes are reset before being stored, so committed regions are saved non-interactive,
      // unselected and with the standard fill.
      this.ResetInteractiveShapes();
      foreach (ClassItemToShapeAssignment item in this.CachedAssignmentsList)
        this.AffinedTrainData.TrainDataItem.Assignments.Add(item);
      // The item is flagged for training, which also makes GenerateHeatmap skip it while the flag
      // stays set.
      this.AffinedTrainData.TrainDataItem.IsTraining = true;
      this.AffinedTrainData.RegionsChanged = true;
      this.AffinedTrainData.TrainDataItem.Assignments.ResumeAndRaiseChangedEvent();
    }

    /// <summary>
    /// Discards uncommitted edits by cancelling the tool, emptying the working list and
    /// redisplaying the stored assignments.
    /// </summary>
    public void ClearTempAssignmentsList()
    {
      this.DrawingTool.CancelDrawing();
      this.CachedAssignmentsList.Clear();
      this.PopulateSubRecordsFromAssignments(this.AffinedTrainData?.Assignments);
    }

    /// <summary>
    /// Reads true only for exactly this tool type. Setting false or setting true while it is
    /// already active does nothing; otherwise the tool is swapped.
    /// </summary>
    public bool PencilDrawingToolSelected
    {
      get
      {
        return this.DrawingTool?.GetType() == typeof (PencilDrawingTool);
      }
      set
      {
        if (!value || !(this.DrawingTool.GetType() != typeof (PencilDrawingTool)))
          return;
        this.ChangeDrawingTool<PencilDrawingTool>();
        this.OnPropertyChanged(nameof (PencilDrawingToolSelected));
      }
    }

    public bool PolygonDrawingToolSelected
    {
      get
      {
        return this.DrawingTool?.GetType() == typeof (PolygonDrawingTool);
      }
      set
      {
        if (!value || !(this.DrawingTool.GetType() != typeof (PolygonDrawingTool)))
          return;
        this.ChangeDrawingTool<PolygonDrawingTool>();
        this.OnPropertyChanged(nameof (PolygonDrawingToolSelected));
      }
    }

    /// <summary>
    /// Read-only. The selection tool is entered through MoveToolSelected or
    /// AddDeleteVertexToolSelected and left by choosing a drawing tool.
    /// </summary>
    public bool SelectionToolSelected
    {
      get
      {
        return this.DrawingTool?.GetType() == typeof (SelectionTool);
      }
    }

    private bool _addDeleteVertexToolSelected;

    public bool AddDeleteVertexToolSelected
    {
      set
      {
        // Move and add/delete-vertex are mutually exclusive modes of the selection tool; turning
        // one on switches the tool if needed and turns the other off. Setting false only clears
        // this flag.
        if (value)
        {
          if (this.DrawingTool.GetType() != typeof (SelectionTool))
            this.ChangeDrawingTool<SelectionTool>();
          this.MoveToolSelected = false;
        }
        this.SetBackingField(ref this._addDeleteVertexToolSelected, value, nameof (AddDeleteVertexToolSelected));
      }
      get
      {
        return this._addDeleteVertexToolSelected;
      }
    }

    private bool _moveToolSelected;

    public bool MoveToolSelected
    {
      set
      {
        if (value)
        {
          if (this.DrawingTool.GetType() != typeof (SelectionTool))
            this.ChangeDrawingTool<SelectionTool>();
          this.AddDeleteVertexToolSelected = false;
        }
        this.SetBackingField(ref this._moveToolSelected, value, nameof (MoveToolSelected));
      }
      get
      {
        return this._moveToolSelected;
      }
    }

    private bool _addVertexToolSelected = true;

    public bool AddVertexToolSelected
    {
      // The tool instance does not change. The changed event is raised with the current tool so
      // listeners re-read the vertex mode. This flag and DeleteVertexToolSelected do not reset
      // each other.
      set
      {
        this.SetBackingField(ref this._addVertexToolSelected, value, nameof (AddVertexToolSelected));
        if (this.OnDrawingToolChangedEvent == null)
          return;
        this.OnDrawingToolChangedEvent((object) this, this.DrawingTool);
      }
      get
      {
        return this._addVertexToolSelected;
      }
    }

    private bool _deleteVertexToolSelected;

    public bool DeleteVertexToolSelected
    {
      set
      {
        this.SetBackingField(ref this._deleteVertexToolSelected, value, nameof (DeleteVertexToolSelected));
        if (this.OnDrawingToolChangedEvent == null)
          return;
        this.OnDrawingToolChangedEvent((object) this, this.DrawingTool);
      }
      get
      {
        return this._deleteVertexToolSelected;
      }
    }

    private static readonly string _defaultAddDeleteVertexToolImage =
      "pack://application:,,,/Cognex.VisionProUI.GalsaVo.Controls;component/Resources/AddVertex.bmp";

    /// <summary>
    /// Loaded once per instance when the view model is constructed, from a packed application
    /// resource.
    /// </summary>
    private ImageSource _addDeleteVertexToolImage = (ImageSource)new BitmapImage(new Uri(DrawingControlViewModel._defaultAddDeleteVertexToolImage, UriKind.Absolute));

    public ImageSource AddDeleteVertexToolImage
    {
      set
      {
        this.SetBackingField(ref this._addDeleteVertexToolImage, value, nameof (AddDeleteVertexToolImage));
      }
      get
      {
        return this._addDeleteVertexToolImage;
      }
    }

    /// <summary>
    /// The working list is filled from the stored assignments, so both lists can hold the same
    /// shape objects; both are reset so no shape stays interactive or selected.
    /// </summary>
    public void ResetInteractiveShapes()
    {
      foreach (ClassItemToShapeAssignment itemToShapeAssignment in this.CachedAssignmentsList)
        this.DisableInteractivity(itemToShapeAssignment.Shape);
      // Skips the stored set when there is no train data item, when it has no assignments, or when
      // it is empty.
      if (!(this.AffinedTrainData?.Assignments?.Count > 0))
        return;
      foreach (ClassItemToShapeAssignment assignment in this.AffinedTrainData.Assignments)
        this.DisableInteractivity(assignment.Shape);
    }

    private void DisableInteractivity(IShape shape)
    {
      IGraphicInteractive graphicInteractive = (IGraphicInteractive) shape;
      ((IGraphicInteractive) shape).Interactive = false;
      ((IGraphic) graphicInteractive).FillColor = DrawingControlViewModel.RenderSettings.FillColor;
      ((IGraphicInteractive) shape).Selected = false;
    }

    /// <summary>
    /// Cached heatmaps keyed by train data item. The background task writes them and the UI thread
    /// reads them, hence the concurrent dictionary.
    /// </summary>
    public ConcurrentDictionary<TrainData, MaskGraphic> HeatmapGraphics =
      new ConcurrentDictionary<TrainData, MaskGraphic>();

    private ICommand _toggleGraphicsOverlay;

    public ICommand ToggleGraphicsOverlayCommand
    {
      get
      {
        // No CanExecute predicate, so the command is always enabled.
        return this._toggleGraphicsOverlay ?? (this._toggleGraphicsOverlay = (ICommand) new RelayCommand((Action<object>) (_ => this.ToggleGraphicsOverlay()), (Predicate<object>) null));
      }
    }

    private void ToggleGraphicsOverlay()
    {
      // Acts on the current ShowGraphics value and does not change it itself. Unlabeled images
      // show their heatmap; labeled images show stored assignments only while not drawing; hiding
      // clears every overlay.
      if (this.ShowGraphics)
      {
        if (this.AffinedTrainData == null)
          return;
        if (this.UnlabeledImagesList.Contains(this.AffinedTrainData))
          this.ShowHeatmapGraphic();
        else if (!this.IsDrawingEnabled && this.LabeledImagesList.Any<AffinedTrainData>((Func<AffinedTrainData, bool>)(x => x == this.AffinedTrainData)))
          this.PopulateSubRecordsFromAssignments(this.AffinedTrainData.Assignments);
      }
      else this.ImageRecord.SubRecords.Clear();
    }

    public void ShowHeatmapGraphic()
    {
      // No heatmap is shown while drawing or before one has been cached for the current item.
      if (this.AffinedTrainData == null ||
          !this.HeatmapGraphics.ContainsKey(this.AffinedTrainData.TrainDataItem) || this.IsDrawingEnabled)
        return;
      MaskGraphic heatmapGraphic = this.HeatmapGraphics[this.AffinedTrainData.TrainDataItem];
      if (!this.ShowGraphics || !(heatmapGraphic != (MaskGraphic)null))
        return;
      // The heatmap replaces all other overlay records, so shapes and heatmap are never shown
      // together from this path.
      this.ImageRecord.SubRecords.Clear();
      Record record = new Record("Heatmap", heatmapGraphic.GetType(), (RecordUsageConstants)1073741824, false, (object)heatmapGraphic, "Heatmap");
      this.ImageRecord.SubRecords.Add(record);
    }

    private Task _generateHeatmapTask;
    /// <summary>
    /// Captures the dispatcher of the constructing thread, so OnHeatmapGenerated reaches the UI
    /// only if the view model is created on the UI thread.
    /// </summary>
    private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
    /// <summary>
    /// Items are processed last in, first out: the most recently queued item is generated first.
    /// </summary>
    private readonly ConcurrentStack<TrainData> _trainDataForHeatmaps = new ConcurrentStack<TrainData>();
    /// <summary>
    /// Taken around each pop and generation, and by ClearAllHeatmapData, so a clear cannot
    /// interleave with an item being generated.
    /// </summary>
    private object _generateHeatmapLock = new object();

    public void GenerateHeatmap(TrainData trainData, CancellationTokenSource tokenSource)
    {
      // Null items, items in training and items already in the cache are not queued.
      if (trainData == (TrainData)null || trainData.IsTraining || HeatmapGraphics.ContainsKey(trainData))
        return;
      this._trainDataForHeatmaps.Push(trainData);
      // When a worker is still running, the push is enough; its loop picks up the new item before
      // it checks the stack count again.
      if (this._generateHeatmapTask != null && !this._generateHeatmapTask.IsCompleted)
        return;
      this._generateHeatmapTask = Task.Factory.StartNew(() =>
      {
        while (this._trainDataForHeatmaps.Count > 0)
        {
          // Cancellation is checked once per item. A token already cancelled before start stops
          // the task from running at all.
          if (tokenSource.IsCancellationRequested)
            break;
          // The subject-changing semaphore is acquired before the lock and released in the finally
          // block, so each generation holds both while it runs.
          this.SubjectChangingSemaphore.Wait();
          lock (this._generateHeatmapLock)
          {
            try
            {
              this._trainDataForHeatmaps.TryPop(out var result);
              // The item is generated only if the pattern is trained and the item is still in its
              // training database. Items removed while waiting are dropped.
              if (this.Subject?.Pattern != (SegmentOperator)null && this.Subject.Pattern.Trained && result != (TrainData)null &&
                  Enumerable.Contains<TrainData>((IEnumerable<TrainData>)this.Subject.Pattern.Database.TrainingData, result))
              {
                // Any exception from generation, including one for a pattern with no classes, is
                // caught and ignored, and the loop moves on to the next item.
                this.HeatmapGraphics[result] =
                  this.Subject.GenerateHeatmapGraphicForTrainDataItem(result, this.CurrentClassItem.Identifier);
                this.OnHeatmapGenerated(result, this.HeatmapGraphics[result]);
              }
            }
            catch
            {
              // ignored
            }
            finally
            {
              this.SubjectChangingSemaphore.Release();
            }
          }
        }
      }, tokenSource.Token);
    }

    /// <summary>
    /// Empties the queue and cache, then queues every unlabeled image. Pushing the reversed list
    /// onto the stack restores list order: for A, B, C, the pushes are C, B, A, so A is popped and
    /// generated first.
    /// </summary>
    public void GenerateAllHeatmaps(CancellationTokenSource tokenSource)
    {
      this.ClearAllHeatmapData();
      foreach (AffinedTrainData unlabeledImages in this.UnlabeledImagesList.Reverse())
        this.GenerateHeatmap(unlabeledImages.TrainDataItem, tokenSource);
    }

    /// <summary>
    /// Both collections are cleared under the generation lock, so no heatmap written in the middle
    /// of a clear survives it.
    /// </summary>
    public void ClearAllHeatmapData()
    {
      lock (this._generateHeatmapLock)
      {
        this._trainDataForHeatmaps.Clear();
        this.HeatmapGraphics.Clear();
      }
    }

    /// <summary>
    /// This is called on the worker thread and redraws on the UI thread. It only redraws when the finished item is the image
    /// currently displayed; heatmaps for other images simply stay in the cache.
    /// </summary>
    private void OnHeatmapGenerated(TrainData trainData, MaskGraphic heatmap)
    {
      // BeginInvoke queues the check on the UI thread without blocking the worker.
      this._dispatcher.BeginInvoke((Action) (() =>
      {
        // The item is compared again on the UI thread because the displayed image may have changed
        // while the call was queued.
        if (trainData != this.AffinedTrainData?.TrainDataItem)
          return;
        this.ShowHeatmapGraphic();
      }));
    }
  }
}
