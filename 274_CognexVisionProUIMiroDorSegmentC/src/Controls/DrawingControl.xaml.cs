using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MivaNix;
using MivaNix.Display;
using MivaNix.ELCore;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel.DrawingTools;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Properties;
using XAMLControlsResources = Cognex.VisionProUI.MiroDor.Segment.Controls.Properties.Resources;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls
{
  /// <summary>
  ///     Represents a drawing control designed for creating and describing segmentation tools,
  ///     providing interactive drawing and annotation capabilities for image segmentation tasks.
  /// </summary>
  public partial class DrawingControl : WpfEditBase<DrawingControlViewModel>, IDisposable
  {
    public static readonly DependencyProperty TrainDataProperty = DependencyProperty.Register(
      "TrainData",
      typeof(AffinedTrainData),
      typeof(DrawingControl),
      new PropertyMetadata(null, OnTrainDataChanged));

    public static readonly DependencyProperty ClassItemProperty = DependencyProperty.Register(
      "ClassItem",
      typeof(ClassItem),
      typeof(DrawingControl),
      new PropertyMetadata(null, OnClassItemChanged));
#region Private Members

    private bool _isNewRegionSelected;
    private const int MaxPointDistance = 7;
    private const int MaxAddVertexDistance = 50;

    private bool _disposed;
    private IShape lastSelectedShape;
    private IShape lastSelectedShapeCopy;

#endregion
#region Private Properties

    private RecordDisplay Canvas => RecordDisplayControl.RecordDisplay;

#endregion
#region Constructor

    public DrawingControl()
    {
      InitializeComponent();

      // The designer gets no view model or canvas events. The handlers below assume both are
      // present.
      if (DesignerProperties.GetIsInDesignMode(this))
      {
        return;
      }

      ViewModel = new DrawingControlViewModel();

      // wire up ViewModel events
      ViewModel.OnDrawingToolChangedEvent += ViewModel_OnDrawingToolChangedEvent;

      // wire up the Canvas events
      Canvas.Changed += RecordDisplay_Changed;
      Canvas.MouseDown += RecordDisplay_MouseDown;
      Canvas.MouseUp += RecordDisplay_MouseUp;
      Canvas.MouseMove += RecordDisplay_MouseMove;
      Canvas.ShapeClick += RecordDisplay_ShapeClick;
      Canvas.ShapeDragStop += RecordDisplay_ShapeDragStop;
    }

#endregion
#region IDisposable Implementation

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (_disposed)
      {
        return;
      }

      if (disposing)
      {
        if (ViewModel != null)
        {
          ViewModel.OnDrawingToolChangedEvent -= ViewModel_OnDrawingToolChangedEvent;
          // Clearing ViewModel also clears DataContext, which drops the bindings to the view
          // model.
          ViewModel = null;
        }

        // Event handlers are detached before the canvas is disposed, and only if it is not already
        // disposed.
        if (Canvas != null && !Canvas.IsDisposed)
        {
          Canvas.Changed -= RecordDisplay_Changed;
          Canvas.MouseMove -= RecordDisplay_MouseMove;
          Canvas.MouseUp -= RecordDisplay_MouseUp;
          Canvas.MouseDown -= RecordDisplay_MouseDown;
          Canvas.ShapeClick -= RecordDisplay_ShapeClick;
          Canvas.ShapeDragStop -= RecordDisplay_ShapeDragStop;
          Canvas.Dispose();
        }
      }

      _disposed = true;
    }

#endregion
#region Event Handling

    private void RecordDisplay_Changed(object sender, ChangedEventArgs e)
    {
      // state changed
      if (e.StateFlags.HasFlag(16384L))
      {
        ViewModel.DrawingTool.CancelDrawing();
      }
    }

    private void RecordDisplay_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // only listen the mouse down event when the mouse mode is valid for drawing
      if (!(IsMouseModeValidForDrawing()))
      {
        return;
      }

      if (ViewModel.SelectionToolSelected)
      {
        // Selected shapes get a thick outline, a translucent fill, full drag freedom and the drag
        // handler. All other shapes are deselected and get the default look back.
        foreach (ClassItemToShapeAssignment assignment in ViewModel.CachedAssignmentsList)
        {
          var shape = (IGraphicInteractive)assignment.Shape;
          shape.SelectedLineWidthInScreenPixels = 4;
          if (shape.Interactive && shape.Selected)
          {
            CheckNewRegionSelected(shape);

            shape.GraphicDOFEnableBase = GraphicDOFConstants.All;
            // Resubscribed on every mouse-down while the shape stays selected, so the handler is
            // attached once. It is removed when the shape falls into the unselected branch.
            shape.Dragging -= Shape_Dragging;
            shape.Dragging += Shape_Dragging;
            Color32 selectedColor = shape.SelectedColor;
            // Alpha 55 of 255 keeps the image visible under the selected region.
            selectedColor.A = 55;
            shape.FillColor = selectedColor;
          }
          else
          {
            // Deselect for case if VisionPro ML Segmentation UI reloaded and some 
            // shape already selected
            shape.Selected = false;

            shape.Dragging -= Shape_Dragging;

            shape.SelectedLineWidthInScreenPixels = DrawingControlViewModel.RenderSettings.StrokeThickness;
            shape.FillColor = DrawingControlViewModel.RenderSettings.FillColor;
          }
        }
      }
      else if (!ViewModel.SelectionToolSelected && e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        //reset the flag in each mouse down so that when un-selecting one graphic and selecting another, it won't be block
        _isNewRegionSelected = false;
        ViewModel.MouseClickAt(MapPointToImageSelectedSpaceFromDisplay(e.Location));
      }

      CommandManager.InvalidateRequerySuggested();
    }

    private void RecordDisplay_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // only listen the mouse up event when the mouse mode is valid for drawing
      // Remove region and add vertex don't work when dragging the region
      if (!(IsMouseModeValidForDrawing()) || e.Button != System.Windows.Forms.MouseButtons.Left || _isNewRegionSelected)
      {
        return;
      }

      // The vertex tools are checked only while SelectionToolSelected is also set. Any other state
      // falls through to the drawing tools.
      if (ViewModel.SelectionToolSelected && ViewModel.AddDeleteVertexToolSelected &&
          ViewModel.DeleteVertexToolSelected)
      {
        if (lastSelectedShape is Polygon polygon && !IsPolygonDragging(polygon))
        {
          DeleteSelectedVertex(e.Location);
        }
      }
      else if (ViewModel.SelectionToolSelected && ViewModel.AddDeleteVertexToolSelected &&
               ViewModel.AddVertexToolSelected)
      {
        if (lastSelectedShape is Polygon polygon2 && !IsPolygonDragging(polygon2) &&
            DrawingUtilities.IsPointInImage(MapPointToImageSelectedSpaceFromDisplay(e.Location), ViewModel.ImageRecord.Content))
        {
          AddVertexToShape(e.Location);
        }
      }
      else // Pencil or Polygon drawing mode, mouse up defines the end of the current drawn segment.
      {
        ViewModel.MouseUp(MapPointToImageSelectedSpaceFromDisplay(e.Location));
      }

      // Update last selected shape
      if (lastSelectedShape is Polygon)
      {
        UpdateLastSelectedShape(lastSelectedShape);
      }

      CommandManager.InvalidateRequerySuggested();
    }

    private void RecordDisplay_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      HandleMouseCursors(e.Location);

      if (!(IsMouseModeValidForDrawing()))
      {
        return;
      }

      ViewModel.MouseMove(MapPointToImageSelectedSpaceFromDisplay(e.Location));
    }

    private void HandleMouseCursors(System.Drawing.Point displayPoint)
    {
      // Drawing is turned off during the cursor and mouse-mode changes so they are applied in one
      // repaint.
      Canvas.DrawingEnabled = false;

      // Add/Delete Vertex tool selected
      if (ViewModel.SelectionToolSelected && ViewModel.AddDeleteVertexToolSelected)
      {
        // Handle cursor for Add Vertex tool
        if (ViewModel.AddVertexToolSelected)
        {
          foreach (ClassItemToShapeAssignment shapeAssignment in ViewModel.CachedAssignmentsList)
          {
            var selectedShape = (IGraphicInteractive)shapeAssignment.Shape;
            if (selectedShape.Interactive && selectedShape.Selected)
            {
              if (selectedShape is Polygon polygon)
              {
                if (FindNearestVertexOfPolygonToPoint(polygon, displayPoint) > -1)
                {
                  polygon.MouseCursor = StandardCursorConstants.Cross;
                  break; // Break out of the for loop since we already found our shape.
                }

                polygon.MouseCursor = StandardCursorConstants.Default;
                break; // Break out of the for loop since we already found our shape.
              }
            }
          }
        }

        // Handle cursor for Delete Vertex tool
        if (ViewModel.DeleteVertexToolSelected)
        {
          // While the pointer is over a handle of the selected polygon, the display switches to
          // Pan with a resize cursor. Otherwise it returns to Default. Both modes still pass
          // IsMouseModeValidForDrawing.
          if (Canvas.MouseMode == DisplayMouseModeConstants.Default ||
              Canvas.MouseMode == DisplayMouseModeConstants.Pan)
          {
            foreach (ClassItemToShapeAssignment shapeAssignment in ViewModel.CachedAssignmentsList)
            {
              var selectedShape = (IGraphicInteractive)shapeAssignment.Shape;
              if (selectedShape.Interactive && selectedShape.Selected)
              {
                var polygon = (Polygon)shapeAssignment.Shape;
                // The attention graphic may be any kind of shape; Equals matches only a wrapper
                // over the same native polygon.
                if (Equals(Canvas.AttentionGraphic, polygon) && Canvas.IsAttentionGraphicHandle)
                {
                  Canvas.UserDefinedMouseCursor = Canvas.GetStandardMouseCursor(
                    StandardCursorConstants.ScaleNWSE);
                  Canvas.MouseMode = DisplayMouseModeConstants.Pan;
                  break;
                }

                Canvas.MouseMode = DisplayMouseModeConstants.Default;
                break;
              }
            }
          }
        }
      }

      Canvas.DrawingEnabled = true;
    }

    /// <summary>
    /// Returns -1 when the point is within 1 image unit of an existing vertex, so a vertex is not
    /// stacked onto another. Otherwise returns the edge index from FindMinDistanceVertex.
    /// </summary>
    private int FindNearestVertexOfPolygonToPoint(Polygon polygon, System.Drawing.Point displayPoint)
    {
      Point selectedPointInImageSSN = MapPointToImageSelectedSpaceFromDisplay(displayPoint);
      int vertex = polygon.NearestVertex(selectedPointInImageSSN.X, selectedPointInImageSSN.Y);
      if (DrawingUtilities.PointDistance(
            new Point(polygon.GetVertexX(vertex), polygon.GetVertexY(vertex)), selectedPointInImageSSN) < 1)
      {
        return -1;
      }

      var selectedPointInDisplaySpace = new Point(displayPoint.X, displayPoint.Y);
      return FindMinDistanceVertex(polygon, selectedPointInImageSSN, selectedPointInDisplaySpace);
    }

    private void ViewModel_OnDrawingToolChangedEvent(object sender,
      DrawingTool newDrawingTool)
    {
      Canvas.MouseMode = DisplayMouseModeConstants.Default;

      foreach (ClassItemToShapeAssignment assignment in ViewModel.CachedAssignmentsList)
      {
        // Remove cursor
        ((IGraphicInteractive)assignment.Shape).MouseCursor = StandardCursorConstants.Default;
      }
    }

    private void UpdateLastSelectedShape(IShape shape)
    {
      lastSelectedShape = shape;
      // A deep copy is kept so that later edits to the live shape can be detected by comparison.
      lastSelectedShapeCopy = (IShape)Serializer.DeepCopyObject(shape);
    }

    private void RecordDisplay_ShapeClick(object sender, ShapeEventArgs e)
    {
      if (e.Shape is IShape shape)
      {
        UpdateLastSelectedShape(shape);
      }
    }

    private void HandlePolygonDragging(Polygon polygon)
    {
      ClampDraggedPolygonToImageBounds(polygon);
    }

    private void RecordDisplay_ShapeDragStop(object sender, ShapeEventArgs e)
    {
      if (e.Shape is Polygon polygon)
      {
        HandlePolygonDragging(polygon);
      }
    }

#region Prepare Drawing Tools Control

    /// <summary>
    /// Hides the toolbar overflow button and removes the main panel margin. Both template parts are
    /// optional.
    /// </summary>
    private void DrawToolBar_Loaded(object sender, RoutedEventArgs e)
    {
      //remove the overflow button that appears within the Drawing Toolbar
      var mytoolBar = sender as ToolBar;
      if (mytoolBar.Template.FindName("OverflowGrid", mytoolBar) is FrameworkElement overflowGrid)
      {
        overflowGrid.Visibility = Visibility.Collapsed;
      }

      if (mytoolBar.Template.FindName("MainPanelBorder", mytoolBar) is FrameworkElement mainPanelBorder)
      {
        mainPanelBorder.Margin = new Thickness();
      }
    }

#endregion
#region Drawing Handling

    /// <summary>
    /// Clamps the polygon on every drag step and again at drag stop. In both cases the regions are
    /// marked as changed.
    /// </summary>
    void Shape_Dragging(object sender, DraggingEventArgs e)
    {
      if (e.DragGraphic is Polygon polygon)
      {
        HandlePolygonDragging(polygon);
      }

      ViewModel.HaveRegionsOfTrainDataChanged = true;
    }

    /// <summary>
    /// Compares the polygon against the snapshot taken at the last click or edit. Any changed
    /// vertex means the mouse-up ended a drag rather than a click, so no vertex is added or
    /// deleted. The loop reads the snapshot by index and assumes it has at least as many vertices
    /// as the current polygon, which holds because the snapshot is retaken after every vertex add
    /// and delete.
    /// </summary>
    private bool IsPolygonDragging(Polygon polygon)
    {
      // Check if the vertex has moved
      if (lastSelectedShapeCopy is Polygon lastPolygon)
      {
        for (int i = 0; i < polygon.NumVertices; i++)
        {
          double vX, vY;
          polygon.GetVertex(i, out vX, out vY);
          double vXOld, vYOld;
          lastPolygon.GetVertex(i, out vXOld, out vYOld);
          if (vX != vXOld || vY != vYOld)
          {
            // Dragged, no need to check further
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Moves every vertex that changed since the last snapshot back by the largest overshoot, so
    /// the dragged polygon keeps its shape. For example, a vertex dragged to x = 105 on an image
    /// 100 wide clamps to 100, giving deltaX = 5, and every moved vertex then shifts left by 5.
    /// </summary>
    private void ClampDraggedPolygonToImageBounds(Polygon polygon)
    {
      // Clamp polygon vertics to image after dragging.
      if (lastSelectedShapeCopy is Polygon lastPolygon)
      {
        double deltaX = 0;
        double deltaY = 0;
        IImage image = ViewModel.ImageRecord.Content;
        for (int i = 0; i < polygon.NumVertices; i++)
        {
          double vX, vY;
          polygon.GetVertex(i, out vX, out vY);
          var vertex = new Point(vX, vY);
          if (!DrawingUtilities.IsPointInImage(vertex, image))
          {
            var vertexClamped = new Point(vX, vY);
            DrawingUtilities.ClampPointToImageBounds(ref vertexClamped, image);
            double vDeltaX = vertex.X - vertexClamped.X;
            double vDeltaY = vertex.Y - vertexClamped.Y;
            // The deltas are tracked per axis by largest absolute value, so one shift brings the
            // worst vertex back inside on each axis. Vertices that overshoot by less also end up
            // inside.
            if (Math.Abs(vDeltaX) > Math.Abs(deltaX))
            {
              deltaX = vDeltaX;
            }

            if (Math.Abs(vDeltaY) > Math.Abs(deltaY))
            {
              deltaY = vDeltaY;
            }
          }
        }

        for (int i = 0; i < polygon.NumVertices; i++)
        {
          double vX, vY;
          polygon.GetVertex(i, out vX, out vY);
          double vXOld, vYOld;
          lastPolygon.GetVertex(i, out vXOld, out vYOld);
          // Only vertices that differ from the snapshot are shifted. The vertices of an untouched
          // polygon stay where they are.
          if (vX != vXOld || vY != vYOld)
          {
            polygon.SetVertex(i, vX - deltaX, vY - deltaY);
          }
        }
      }
    }

    private void DeleteSelectedVertex(System.Drawing.Point point)
    {
      foreach (ClassItemToShapeAssignment shapeAssignment in ViewModel.CachedAssignmentsList)
      {
        var selectedShape = (IGraphicInteractive)shapeAssignment.Shape;
        if (selectedShape.Interactive && selectedShape.Selected)
        {
          var polygon = (Polygon)shapeAssignment.Shape;

          // A polygon needs at least three vertices, so a triangle keeps all three and the user
          // gets a warning.
          if (polygon.NumVertices <= 3)
          {
            MessageBox.Show(XAMLControlsResources.DrawingControl_DeleteVertexTriangleWarning_Message, "Warning",
              MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
          }

          Point selectedPointInImageSSN = MapPointToImageSelectedSpaceFromDisplay(point);
          int vertex = polygon.NearestVertex(selectedPointInImageSSN.X, selectedPointInImageSSN.Y);
          var vertexPointInImageSSN = new Point(polygon.GetVertexX(vertex), polygon.GetVertexY(vertex));
          Point vertexPointInDisplay = MapPointToDisplayFromImageSelectedSpace(vertexPointInImageSSN);
          // A vertex is deleted only when the click lands within MaxPointDistance (7) display
          // pixels of it. Clicks farther away are ignored.
          if (DrawingUtilities.PointDistance(new Point(point.X, point.Y), vertexPointInDisplay) < MaxPointDistance)
          {
            polygon.RemoveVertex(vertex);

            // Update last selected shape
            UpdateLastSelectedShape(polygon);
          }

          // Stops at the first selected polygon, whether or not a vertex was removed.
          break; // Assuming that there is only maximum 1 selected shape
        }
      }
    }

    private void AddVertexToShape(System.Drawing.Point displayPoint)
    {
      foreach (ClassItemToShapeAssignment shapeAssignment in ViewModel.CachedAssignmentsList)
      {
        var selectedShape = (IGraphicInteractive)shapeAssignment.Shape;
        if (selectedShape.Interactive && selectedShape.Selected)
        {
          if (selectedShape is Polygon polygon)
          {
            int closestVertex = FindNearestVertexOfPolygonToPoint(polygon, displayPoint);
            if (closestVertex <= -1)
            {
              break;
            }

            Point vertexPointInImageSSN = MapPointToImageSelectedSpaceFromDisplay(displayPoint);
            // Inserting at closestVertex + 1 places the new vertex between the two ends of edge
            // (closestVertex, closestVertex + 1).
            polygon.AddVertex(vertexPointInImageSSN.X, vertexPointInImageSSN.Y, closestVertex + 1);

            // Update last selected shape
            UpdateLastSelectedShape(polygon);

            break; // Found selected Polygon, break and exit loop.
          }
        }
      }
    }

    /// <summary>
    /// Returns the index i of the edge (i, i+1) nearest the point, wrapping from the last vertex
    /// back to 0, or -1 when the point is more than MaxAddVertexDistance display pixels from that
    /// edge. The nearest edge is found in image space, but the distance limit is checked in display
    /// space, so the limit does not change with zoom.
    /// </summary>
    private int FindMinDistanceVertex(Polygon polygonShape,
      Point selectedPointInImageSSN, Point selectedPointInDisplaySpace)
    {
      int offsetCounter = -1;
      int numberOfVertices = polygonShape.NumVertices;
      IImage image = ViewModel.ImageRecord.Content;
      double minDistance = double.MaxValue;
      var polyLine = new LineSegment();
      for (int i = 0; i < numberOfVertices; ++i)
      {
        //  N - number of vertices, i - is the current vertex, 
        //  N - 1 is the previous vertex, 0 the next vertex in the polygon
        if (i == (numberOfVertices - 1))
        {
          // Don't add the last point since we manually added the first point.
          polyLine.SetStartEnd(polygonShape.GetVertexX(i), polygonShape.GetVertexY(i),
            polygonShape.GetVertexX(0), polygonShape.GetVertexY(0));
        }
        else
        {
          polyLine.SetStartEnd(polygonShape.GetVertexX(i), polygonShape.GetVertexY(i),
            polygonShape.GetVertexX(i + 1), polygonShape.GetVertexY(i + 1));
        }

        double distance = polyLine.DistanceToPoint(selectedPointInImageSSN.X, selectedPointInImageSSN.Y);
        if (distance < minDistance)
        {
          minDistance = distance;
          offsetCounter = i;
        }
      }

      // The point selected for deleting should not be too far away from polyShape
      if (offsetCounter == -1)
      {
        return offsetCounter;
      }

      // For the last vertex the edge closes back to vertex 0.
      int nextVertexIndex = offsetCounter == (numberOfVertices - 1) ? 0 : (offsetCounter + 1);

      var currPointInImageSSN = new Point(polygonShape.GetVertexX(offsetCounter), polygonShape.GetVertexY(offsetCounter));
      var nextPointInImageSSN = new Point(polygonShape.GetVertexX(nextVertexIndex), polygonShape.GetVertexY(nextVertexIndex));
      Point curPointInDisplay = MapPointToDisplayFromImageSelectedSpace(currPointInImageSSN);
      Point nextPointInDisplay = MapPointToDisplayFromImageSelectedSpace(nextPointInImageSSN);
      // "*" puts this segment in the display space, so DistanceToPoint compares display pixels.
      var polyLine2 = new LineSegment {SelectedSpaceName = "*"};
      polyLine2.SetStartEnd(curPointInDisplay.X, curPointInDisplay.Y, nextPointInDisplay.X, nextPointInDisplay.Y);

      if (polyLine2.DistanceToPoint(selectedPointInDisplaySpace.X, selectedPointInDisplaySpace.Y) > MaxAddVertexDistance)
      {
        offsetCounter = -1;
      }

      return offsetCounter;
    }

    private void CheckNewRegionSelected(IGraphicInteractive shape)
    {
      // Avoid the first if condition to select the new region which leads to delete the 
      // vertex with click.
      _isNewRegionSelected = shape.FillColor == DrawingControlViewModel.RenderSettings.FillColor;

      if (shape is IShape shape2)
      {
        UpdateLastSelectedShape(shape2);
      }
    }

#endregion

#endregion
#region Properties

    /// <summary>
    ///     Gets or sets the view model associated with the control.
    ///     This property serves as the DataContext for the control, facilitating the separation
    ///     of business logic and UI elements. The view model encapsulates application logic,
    ///     handles user interactions, and handles data binding between the UI and underlying data
    ///     structures. This design supports the Model-View-ViewModel (MVVM) pattern, enhancing
    ///     maintainability and testability of the control.
    /// </summary>
    public sealed override DrawingControlViewModel ViewModel
    {
      get { return DataContext as DrawingControlViewModel; }
      set { DataContext = value; }
    }

    private bool IsMouseModeValidForDrawing()
    {
      return Canvas.MouseMode == DisplayMouseModeConstants.Default ||
             Canvas.MouseMode == DisplayMouseModeConstants.Pan;
    }

    /// <summary>
    /// Without an affined train image the display point is returned unchanged. Otherwise it is
    /// mapped from display space "*" into the image's selected space.
    /// </summary>
    private Point MapPointToImageSelectedSpaceFromDisplay(System.Drawing.Point pixelSpaceLocation)
    {
      if (ViewModel.AffinedTrainData?.AffinedTrainDataImage == null)
      {
        return new Point(pixelSpaceLocation.X, pixelSpaceLocation.Y);
      }

      string imageTransformSpace = ViewModel.AffinedTrainData.AffinedTrainDataImage.SelectedSpaceName;
      ITransform2D transformFromImageSpaceToBaseSpaceFromImageSpace =
        Canvas.GetTransform(imageTransformSpace, "*");

      // Map the coordinates
      return DrawingUtilities.MapPointUsingTransform(new Point(pixelSpaceLocation.X, pixelSpaceLocation.Y),
        transformFromImageSpaceToBaseSpaceFromImageSpace);
    }

    /// <summary>
    /// Inverse of MapPointToImageSelectedSpaceFromDisplay. The fallback is again the identity.
    /// </summary>
    private Point MapPointToDisplayFromImageSelectedSpace(Point pixelSpaceLocation)
    {
      if (ViewModel.AffinedTrainData?.AffinedTrainDataImage == null)
      {
        return new Point(pixelSpaceLocation.X, pixelSpaceLocation.Y);
      }

      string imageTransformSpace = ViewModel.AffinedTrainData.AffinedTrainDataImage.SelectedSpaceName;
      ITransform2D transformToImageSpaceFromBaseSpace = Canvas.GetTransform("*", imageTransformSpace);

      // Map the coordinates
      return DrawingUtilities.MapPointUsingTransform(new Point(pixelSpaceLocation.X, pixelSpaceLocation.Y),
        transformToImageSpaceFromBaseSpace);
    }
#endregion
#region DependencyProperties

    /// <summary>
    ///     Gets or sets the training data used for affine transformations within the drawing control.
    /// </summary>
    public AffinedTrainData TrainData
    {
      get => (AffinedTrainData)GetValue(TrainDataProperty);
      set => SetValue(TrainDataProperty, value);
    }

    private static void OnTrainDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (d is DrawingControl controller)
      {
        // Dependency property changes are forwarded to the view model. A value of the wrong type
        // becomes null.
        controller.ViewModel.AffinedTrainData = e.NewValue as AffinedTrainData;
      }
    }

    /// <summary>
    ///     Gets or sets the class item associated with the drawing control.
    ///     Changes to this property are handled by the OnClassItemChanged static event handler,
    ///     which updates the view model accordingly.
    /// </summary>
    public ClassItem ClassItem
    {
      get => (ClassItem)GetValue(ClassItemProperty);
      set => SetValue(ClassItemProperty, value);
    }

    private static void OnClassItemChanged(DependencyObject d,
                                           DependencyPropertyChangedEventArgs e)
    {
      if (d is DrawingControl controller)
      {
        controller.ViewModel.ClassItem = e.NewValue as ClassItem;
      }
    }

    #endregion

    #region Event Handlers
    private void AddDeleteVertexToolButtonClicked(object sender, RoutedEventArgs e)
    {
      // Open the context menu when the add/delete vertex button clicked.
      if (sender is RadioButton rb)
      {
        // Clicking the vertex tool opens its mode menu below the button.
        rb.ContextMenu.PlacementTarget = rb;
        rb.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
        rb.ContextMenu.IsOpen = true;
      }
    }

    /// <summary>
    /// The button image follows the current vertex mode. The menu closes after a choice.
    /// </summary>
    private void RadioButton_Clicked(object sender, RoutedEventArgs e)
    {
      string pathPrefix = "pack://application:,,,/Cognex.VisionProUI.GalsaVo.Controls;component/Resources/";
      if (ViewModel.AddVertexToolSelected)
      {
        // Update the add vertex image.
        ViewModel.AddDeleteVertexToolImage =
          new BitmapImage(new Uri(pathPrefix + "AddVertex.bmp"));
      }
      else
      {
        // Update the remove vertex image.
        ViewModel.AddDeleteVertexToolImage =
          new BitmapImage(new Uri(pathPrefix + "RemoveVertex.bmp"));
      }

      if (SelectionTypeContextMenu != null)
      {
        SelectionTypeContextMenu.IsOpen = false;
      }
    }
    #endregion
  }
}
