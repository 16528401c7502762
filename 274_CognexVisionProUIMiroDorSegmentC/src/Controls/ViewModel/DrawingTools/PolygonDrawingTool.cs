using MivaNix;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel.DrawingTools {
    /// <summary>
    /// Click-by-click polygon tool. The first click inside the image sets the start point and
    /// places a handle circle, and each further click adds a vertex. A click within the start
    /// radius, with more than two vertices, closes the polygon and hands it on.
    /// </summary>
    public class PolygonDrawingTool : DrawingTool {
        // Radius of circle displayed as the start point of a drawn polygon
        protected const int _startPointVisualRadius = 5;
        // Radius of circle used to determine when the user 'selected' the start point of the Polygon
        protected const int _startPointInteractionRadius = 10;

        // The point the user clicked at to create the start of the Polygon
        protected Point _startDrawingPoint;
        // The point the user clicked at to create his most recent Line Segment
        protected Point _previousDrawingPoint;
        // The shapes that represent the in-progress Polygon creation
        protected List<IShape> _cachedShapes = new List<IShape>();
        // The vertices of the Polygon
        protected List<Point> _polygonVertices = new List<Point>();

        public PolygonDrawingTool(RenderSettings defaultRenderSettings)
            : base(defaultRenderSettings) { }

        // While drawing, updates the preview of the polygon to follow the user's cursor.
        protected override void MouseMoveInternal(Point cursorPoint) {
            if (IsDrawing) {
                UpdateInProgressShapes(cursorPoint);
            }
        }

        // Handles a left mouse click: starts a new polygon, adds a vertex, or completes the polygon when the start point is clicked.
        protected override void MouseDownInternal(Point cursorPoint) {
            // If the location was already marked, skip the duplicate action
            if (DrawingUtilities.PointDistance(_previousDrawingPoint, cursorPoint) < 0.0001) {
                return;
            }

            // If not currently drawing, the user is attempting to create the starting point of a new Polygon
            if (!IsDrawing) {
                // Drawing is not started when the user clicks outside the image.
                if (!DrawingUtilities.IsPointInImage(cursorPoint, CanvasImage)) {
                    return;
                }

                _polygonVertices.Add(cursorPoint);
                _startDrawingPoint = cursorPoint;

                // Start drawing a Polygon:
                // Create and add a circle at the start point of the Polygon as a handle for the user to select the point
                var pixelPoint = cursorPoint;
                // The circle is built at the clicked point, then moved into the "#" space. Its
                // 5-unit radius is therefore drawn in that space.
                var circle = DrawingUtilities.CreateCircle(PrimaryRenderSettings, pixelPoint, _startPointVisualRadius);
                if (PixelFromImageSsnTransform != null) {
                    circle.SelectedSpaceName = "#";
                    double transformedX, transformedY;
                    PixelFromImageSsnTransform.MapPoint(circle.CenterX,
                        circle.CenterY, out transformedX, out transformedY);
                    circle.CenterX = transformedX;
                    circle.CenterY = transformedY;
                }
                AddShape(circle);

                // Cached so that the preview refresh keeps the start handle on the canvas.
                _cachedShapes.Add(circle);

                IsDrawing = true;
            }
            else {
                // If already drawing, then the user is attempting to do one of the following:
                // 1. Complete the Polygon, by selecting the starting point
                if (DrawingUtilities.PointDistance(DrawingUtilities.MapPointUsingTransform(_startDrawingPoint,
                        PixelFromImageSsnTransform), DrawingUtilities.MapPointUsingTransform(cursorPoint, PixelFromImageSsnTransform)) < _startPointInteractionRadius) {
                    // With two or fewer vertices, a click near the start adds nothing. The return
                    // also leaves _previousDrawingPoint unchanged.
                    if (_polygonVertices.Count > 2) {
                        // Add a LineSegment between the last created point and the starting point, before completing the Polygon.
                        var lineSegment = DrawingUtilities.CreateLineSegment(PrimaryRenderSettings, _previousDrawingPoint,
                            _startDrawingPoint);
                        AddShape(lineSegment);

                        CompletePolygon();
                        IsDrawing = false;
                        _cachedShapes.Clear();
                    }
                    return;
                }
                else {
                    // 2. Otherwise, create a LineSegment between the last created point and the current point.
                    // A point outside the image is clamped to the image's bounds.
                    if (!DrawingUtilities.IsPointInImage(cursorPoint, CanvasImage)) {
                        // A click outside the image still becomes a vertex, placed on the image
                        // border.
                        DrawingUtilities.ClampPointToImageBounds(ref cursorPoint, CanvasImage);
                    }

                    _polygonVertices.Add(cursorPoint);

                    var lineSegmentFinal = DrawingUtilities.CreateLineSegment(PrimaryRenderSettings, _previousDrawingPoint,
                        cursorPoint);
                    AddShape(lineSegmentFinal);

                    _cachedShapes.Add(lineSegmentFinal);
                }
            }

            // Reached after starting a polygon or adding a vertex, but never after the closing
            // click.
            _previousDrawingPoint = cursorPoint;
        }

        protected override void OnCancelDrawing() {
            // Only the vertex and cache lists are cleared. _startDrawingPoint and
            // _previousDrawingPoint keep their values.
            _polygonVertices.Clear();
            _cachedShapes.Clear();
        }

        // This function handles the display of the shape's preview before the user adds the shape.
        protected void UpdateInProgressShapes(Point cursorPoint) {
            // If the cursor is outside the image, clamp it to the image's bounds.
            if (!DrawingUtilities.IsPointInImage(cursorPoint, CanvasImage)) {
                DrawingUtilities.ClampPointToImageBounds(ref cursorPoint, CanvasImage);
            }

            // Remove the previous preview shapes, keeping the shapes already placed.
            RemoveShapes(DrawnShapes.Except(_cachedShapes));

            // The preview polygon uses the primary colors with a stroke thickness of zero.
            var inProgressRenderSettings = new RenderSettings();
            inProgressRenderSettings.Color = PrimaryRenderSettings.Color;
            inProgressRenderSettings.FillColor = PrimaryRenderSettings.FillColor;
            inProgressRenderSettings.StrokeThickness = 0;

            // Create and add the preview Polygon, including the cursor point as a temporary vertex.
            _polygonVertices.Add(cursorPoint);
            // CreatePolygon copies the coordinates, so taking the cursor vertex out again does not
            // change the preview. It leaves _polygonVertices holding only placed vertices.
            var polygon = DrawingUtilities.CreatePolygon(inProgressRenderSettings, _polygonVertices);
            AddShape(polygon);

            _polygonVertices.Remove(cursorPoint);

            // Add a LineSegment between the last created point and the cursor point.
            var lineSegment = DrawingUtilities.CreateLineSegment(PrimaryRenderSettings, _previousDrawingPoint,
                cursorPoint);
            AddShape(lineSegment);
        }

        protected void CompletePolygon() {
            // Preview shapes, segments and the start handle are all removed first, so the
            // completed event carries only the final polygon.
            RemoveShapes(DrawnShapes);

            var polygon = DrawingUtilities.CreatePolygon(PrimaryRenderSettings, _polygonVertices);
            AddShape(polygon);

            CompleteDrawing();
            // Cleared after CompleteDrawing has handed the polygon on and removed it, so the next
            // drawing starts with no vertices.
            _polygonVertices.Clear();
        }
    }
}
