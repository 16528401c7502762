/*
 * Builds a polygon click by click. The first click inside the image stores the point twice: a
 * fixed vertex and a trailing vertex that mouse moves drag along with the last line segment. Each
 * later click fixes the trailing vertex and starts a new one. A click within
 * StartPointInteractionRadius of the first vertex closes the polygon, once enough vertices exist.
 * CompletePolygon builds the final polygon, resets the state and raises DrawingCompleted. The
 * static helpers create the shapes and style them from a CogRenderSettings.
 */
using Cognex.VisionPro.Implementation;

using System;
using System.Drawing;
using System.Windows.Media;

namespace Cognex.VisionPro.ELSegment.Controls.ViewModels.DrawingTools
{
    /// <summary>
    /// Manual drawing tool used to draw a new polygon.
    /// </summary>
    internal class CogPolygonDrawingTool: CogDrawingTool
    {
        /// <summary>
        /// The side length and interaction radius are compared against distances in the "#" space;
        /// the circle radius is passed to CreateCircle.
        /// </summary>
        protected const double MinimumSideLengthPixels = 1.0;
        protected const int StartPointCircleRadius = 5;
        protected const int StartPointInteractionRadius = 10;
        protected CogPolygon InProgressPolygon;
        private CogRenderSettings _inProgressPolygonRenderSettings;
        /// <summary>
        /// In this tool, while drawing, the last entry is the trailing point that follows the
        /// cursor, and every earlier entry is a fixed vertex.
        /// </summary>
        protected readonly System.Collections.Generic.List<CogDrawingPoint> Vertices = new();
        public override CogCompositeShape DrawnShapes { get; set; } = new CogCompositeShape() { SelectedSpaceName = "." };
        public CogPolygonDrawingTool(CogRenderSettings defaultRenderSettings) : base(defaultRenderSettings)
        {
        }
        /// <summary>
        /// The segment that currently stretches from the last fixed vertex to the cursor.
        /// </summary>
        protected CogLineSegment LastSegment { get; set; }

        /// <summary>
        /// These return null when there are no vertices, and callers such as the pencil tool's
        /// OnMouseMove check for that.
        /// </summary>
        protected CogDrawingPoint FirstVertex => Vertices.Count > 0 ? Vertices[0] : null;
        protected CogDrawingPoint LastVertex => Vertices.Count > 0 ? Vertices[Vertices.Count - 1] : null;

        /// <summary>
        /// The trailing vertex is snapped into the image, then written to the segment end, to
        /// Vertices and to the polygon's last vertex so all three stay in step.
        /// </summary>
        protected override void OnMouseMove(CogDrawingPoint pointImage)
        {
            if (this.IsDrawing)
            {
                var snappedPoint = pointImage.NearestPointInImage(Image);

                LastSegment.EndX = snappedPoint.X;
                LastSegment.EndY = snappedPoint.Y;
                Vertices[Vertices.Count - 1] = snappedPoint;
                InProgressPolygon.SetVertex(InProgressPolygon.NumVertices - 1,
                    Vertices[Vertices.Count - 1].X, 
                    Vertices[Vertices.Count - 1].Y);
            }
        }

        protected override void OnMouseUp(CogDrawingPoint pointImage)
        {

        }
        /// <summary>
        /// The first press adds the same point twice, so Vertices holds [P0, P0]. The second copy
        /// and the zero-length segment then follow the cursor.
        /// </summary>
        protected override void OnMouseDown(CogDrawingPoint pointImage)
        {
            if (this.IsDrawing != true)
            {
                if (pointImage.IsInImage(Image) == false)
                    return;
                Vertices.Add(pointImage);
                var startingCircle = CreateCircle(RenderSettings, FirstVertex, StartPointCircleRadius);
                AddShape(startingCircle, "StartingCircle");

                Vertices.Add(pointImage);
                LastSegment = CreateLineSegment(RenderSettings, FirstVertex, pointImage);
                AddShape(LastSegment, Vertices.Count.ToString());

                InProgressPolygon = CreatePolygon(this.InProgressPolygonRenderSettings, Vertices);
                InProgressPolygon.SelectedSpaceName = ".";
                AddShape(InProgressPolygon, "Polygon");
                this.IsDrawing = true;
            }
            else
            {
                if (LastSegment == null)
                    throw new InvalidOperationException();
                
                // The segment start is the last fixed vertex; a click less than one "#" unit from
                // it is ignored.
                var lastPoint = new CogDrawingPoint(LastSegment.StartX, LastSegment.StartY, LastSegment.SelectedSpaceName);
                var lastPixelCoor = lastPoint.Map(PixelFromImageTransform, "#");
                var pixelCoordCurrentPoint = pointImage.Map(PixelFromImageTransform, "#");

                if (lastPixelCoor.DistanceToPoint(pixelCoordCurrentPoint) < MinimumSideLengthPixels)
                    return;
                // Closing needs at least four entries. For example, [P0, P1, P1] is refused, while
                // [P0, P1, P2, P2] becomes the closed list [P0, P1, P2, P0].
                if (FirstVertex.Map(PixelFromImageTransform, "#").DistanceToPoint(pixelCoordCurrentPoint) < StartPointInteractionRadius)
                {
                    // left click near the starting point - creates the closed polygon and terminates the tool.
                    if (Vertices.Count <= 3)
                        return;
                    // The trailing vertex is replaced by the first vertex, so the final polygon
                    // ends on its start point.
                    Vertices.RemoveAt(Vertices.Count - 1);
                    Vertices.Add(FirstVertex);
                    this.IsDrawing = false;
                    CompletePolygon();
                    return;
                }
                else
                {
                    // left-click somewhere else - starts the next segment
                    var snappedPoint = pointImage.NearestPointInImage(Image);
                    // The trailing vertex becomes fixed at the snapped click point, and a new
                    // trailing copy is appended. Since LastVertex is that copy, the new segment
                    // starts with zero length until the mouse moves.
                    Vertices[Vertices.Count - 1] = snappedPoint;
                    Vertices.Add(snappedPoint);
                    LastSegment = CreateLineSegment(RenderSettings, LastVertex, snappedPoint);
                    AddShape(LastSegment, Vertices.Count.ToString());
                    // Passing NumVertices as the index adds the new vertex after all the existing
                    // ones, which keeps the polygon in step with Vertices.
                    InProgressPolygon.AddVertex(Vertices[Vertices.Count - 1].X, Vertices[Vertices.Count - 1].Y, InProgressPolygon.NumVertices);
                }
            }
        }

        /// <summary>
        /// Gets the render settings used when drawing the in-progress or completed polygon.
        /// </summary>
        protected CogRenderSettings InProgressPolygonRenderSettings
            => this._inProgressPolygonRenderSettings ?? (this._inProgressPolygonRenderSettings = new CogRenderSettings()
            {                 Color = RenderSettings.Color,
                FillColor = RenderSettings.FillColor,
                StrokeThickness = 0
            });

        /// <summary>
        /// This only clears the state while drawing; the base CancelDrawing resets IsDrawing
        /// afterwards.
        /// </summary>
        protected override void OnCancelDrawing()
        {
            if (IsDrawing)
            {
                this.Vertices.Clear();
                this.DrawnShapes.Children.Clear();
            }
        }

        /// <summary>
        /// The final polygon is built before Vertices is cleared. The fresh composite drops the
        /// circle, the segments and the in-progress polygon. The event fires last, once the tool is
        /// reset. Callers set IsDrawing to false beforehand.
        /// </summary>
        protected void CompletePolygon() 
        {
            var finalPolygon = CreatePolygon(RenderSettings, Vertices);
            Vertices.Clear();
            DrawnShapes = new CogCompositeShape();
            InProgressPolygon = null;
            CompleteDrawing(finalPolygon);
        }


        public static CogCircle CreateCircle(CogRenderSettings settings, CogDrawingPoint center, double radius)
        {
            var result = new CogCircle()
            {
                CenterX = center.X,
                CenterY = center.Y,
                Radius = radius
            };
            ApplyRenderSettingsToGraphic(result, settings);
            // Circles and segments are placed in the "$" space; CreatePolygon sets no space.
            result.SelectedSpaceName = "$";
            return result;
        }

        public static CogLineSegment CreateLineSegment(CogRenderSettings settings, CogDrawingPoint startPoint, CogDrawingPoint endPoint)
        {
            var result = new CogLineSegment();
            result.SetStartEnd(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
            result.SelectedSpaceName = "$";
            ApplyRenderSettingsToGraphic(result, settings);
            return result;
        }

        public static CogPolygon CreatePolygon(CogRenderSettings settings, System.Collections.Generic.List<CogDrawingPoint> points)
        {
            var result = new CogPolygon();
            foreach (var point in points)
            {
                result.AddVertex(point.X, point.Y, -1);
            }
            ApplyRenderSettingsToGraphic(result, settings);
            return result;
        }

        /// <summary>
        /// Color is set first. With a positive StrokeThickness the line width is applied; otherwise
        /// Color is overwritten with FillColor. InProgressPolygonRenderSettings uses zero, so the
        /// in-progress polygon is drawn in the fill color.
        /// </summary>
        public static void ApplyRenderSettingsToGraphic(ICogGraphicInteractive shape, CogRenderSettings settings)
        {
            shape.Color = settings.Color;
            if (settings.StrokeThickness > 0)
            {
                shape.LineWidthInScreenPixels = settings.StrokeThickness;
            }
            else
            {
                shape.Color = settings.FillColor;
            }
            shape.SelectedLineWidthInScreenPixels = 4;
        }
    }
}
