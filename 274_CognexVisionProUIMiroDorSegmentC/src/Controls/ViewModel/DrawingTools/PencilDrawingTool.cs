using MivaNix;
using System.Timers;
using System.Windows;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel.DrawingTools {
    // The PencilDrawingTool derives from the PolygonDrawingTool, to allow users to draw a polygon freehand while holding the mouse button.
    //
    // As the cursor moves, a new vertex and line segment are added once the cursor is far enough from the previous vertex:
    // either beyond the large interaction radius, or beyond the small interaction radius after the timer interval has elapsed.
    public class PencilDrawingTool : PolygonDrawingTool {
        /// <summary>
        /// Both radii are compared after mapping into the "#" space, not in the image's selected
        /// space.
        /// </summary>
        protected const int _pencilToolInteractionRadiusSmall = 2;
        protected const int _pencilToolInteractionRadiusLarge = 10;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. The handler only sets a
        /// flag, which is read on the next mouse move.
        /// </summary>
        Timer timer = new Timer();

        private bool _drawingIntervalElapsed;

        public PencilDrawingTool(RenderSettings defaultRenderSettings)
            : base(defaultRenderSettings) {
            // The timer fires once per interval and is restarted after each added
            // vertex.
            timer.Interval = 100;
            timer.AutoReset = false;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e) {
            _drawingIntervalElapsed = true;
        }

        private void ResetTimer() {
            // Stopping and starting restarts the 100 ms count, so a slow stroke waits a full
            // interval after each vertex.
            timer.Stop();
            timer.Start();
        }

        // Updates the shape preview while drawing, and adds a new vertex and line segment when the cursor has moved far enough.
        protected override void MouseMoveInternal(Point cursorPoint) {
            if (!IsDrawing) {
                return;
            }

            // The preview is refreshed before a vertex is added, so the segment added below stays
            // cached and survives the next refresh.
            UpdateInProgressShapes(cursorPoint);

            if (!DrawingUtilities.IsPointInImage(cursorPoint, CanvasImage)) {
                DrawingUtilities.ClampPointToImageBounds(ref cursorPoint, CanvasImage);
            }

            // The interaction radii are given in pixel coordinates, so the points are mapped to pixel space before measuring the distance.
            Point previousPointInImageCoordinates = DrawingUtilities.MapPointUsingTransform(_previousDrawingPoint, PixelFromImageSsnTransform);
            Point currentPointInImageCoordinates = DrawingUtilities.MapPointUsingTransform(cursorPoint, PixelFromImageSsnTransform);

            // If the cursor moved 11 units, a vertex is added at once. At 5 units, one is added
            // only once 100 ms have passed since the last vertex. At 2 units or less, no vertex is
            // ever added.
            bool _isCursorOutsideSmallRadius = (DrawingUtilities.PointDistance(previousPointInImageCoordinates, currentPointInImageCoordinates) > _pencilToolInteractionRadiusSmall);
            bool _isNewImageRegionBeingDrawnOver = (DrawingUtilities.PointDistance(previousPointInImageCoordinates, currentPointInImageCoordinates) > _pencilToolInteractionRadiusLarge);
            if (_isNewImageRegionBeingDrawnOver || (_isCursorOutsideSmallRadius && _drawingIntervalElapsed)) {
                _polygonVertices.Add(cursorPoint);

                var lineSegment = DrawingUtilities.CreateLineSegment(PrimaryRenderSettings, _previousDrawingPoint,
                    cursorPoint);
                AddShape(lineSegment);

                // Keep the segment so it is not removed when the in-progress preview is refreshed.
                _cachedShapes.Add(lineSegment);

                _previousDrawingPoint = cursorPoint;
                _drawingIntervalElapsed = false;
                ResetTimer();
            }
        }

        // On mouse up, completes the polygon if it has more than two vertices, otherwise cancels the drawing.
        protected override void MouseUpInternal(Point cursorPoint) {
            // At least three vertices are needed to enclose an area. A click without a drag, or a
            // very short stroke, cancels and removes every shape.
            if (_polygonVertices.Count > 2) {
                CompletePolygon();
                IsDrawing = false;
            }
            else {
                CancelDrawing();
            }
        }

        // On mouse down, starts a new drawing at the cursor point if it lies within the image.
        protected override void MouseDownInternal(Point cursorPoint) {
            // A press exactly on the previous drawing point is ignored.
            if (DrawingUtilities.PointDistance(_previousDrawingPoint, cursorPoint) < 0.0001) {
                return;
            }

            if (!IsDrawing) {
                // Drawing is not started when the user clicks outside the image.
                if (!DrawingUtilities.IsPointInImage(cursorPoint, CanvasImage)) {
                    return;
                }

                _polygonVertices.Add(cursorPoint);
                _startDrawingPoint = cursorPoint;
                _previousDrawingPoint = cursorPoint;

                IsDrawing = true;

                // Show the initial preview right away.
                MouseMoveInternal(cursorPoint);
            }
        }
    }
}
