/*
 * Draws a freehand outline while a mouse button is held, turning the cursor's path into a polygon.
 * Mouse down starts at a point inside the image and adds a start-indicator circle. Mouse move adds
 * a vertex and a line segment once the cursor has moved far enough from the last vertex. A 100 ms
 * timer lowers that distance after it ticks. Mouse up hands the vertices to the inherited polygon
 * completion when there are at least three, and otherwise cancels the drawing.
 */
using Cognex.VisionPro.Implementation;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.ELSegment.Controls.ViewModels.DrawingTools
{
    internal class CogPencilDrawingTool: CogPolygonDrawingTool
    {
        public override CogCompositeShape DrawnShapes { get; set; } = new CogCompositeShape() { SelectedSpaceName = "." };
        /// <summary>
        /// Distance thresholds in the "#" space used by OnMouseMove: a vertex is added at once
        /// beyond 10, or beyond 2 once the timer has ticked since the last vertex.
        /// </summary>
        const Int32 _interactionRadiusSmall = 2;
        const Int32 _interactionRadiusLarge = 10;

        private Boolean _timerElapsed = false;
        private class CogWeakTickEventHandler : CogWeakEventHandler<Timer, EventArgs>
        {
            public CogWeakTickEventHandler(EventHandler<EventArgs> handler) : base(handler)
            { }
            public override void RegisterWith(Timer source)
            {
                source.Tick += Handler;
            }
            public override void UnregisterWith(Timer source)
            {
                source.Tick -= Handler;
            }
        }
        private Timer shapeUpdateTimer = new Timer();

        public CogPencilDrawingTool(CogRenderSettings defaultRenderSettings) : base(defaultRenderSettings)
        {
            shapeUpdateTimer.Interval = 100;
            // The tick only raises a flag; OnMouseMove reads it and clears it when it adds a
            // vertex.
            var handler = new CogWeakTickEventHandler((sender, args) => { _timerElapsed = true; });
            handler.RegisterWith(shapeUpdateTimer);
        }

        /// <summary>
        /// Stopping and then starting restarts the countdown, so the next tick comes a full
        /// interval after the latest vertex.
        /// </summary>
        void ResetTimer()
        {
            shapeUpdateTimer.Stop();
            shapeUpdateTimer.Start();
        }

        protected override void OnMouseDown(CogDrawingPoint pointImage)
        {
            // A press while a stroke is already in progress is ignored, as is a press outside the
            // image.
            if (this.IsDrawing != false)
                return;
            if (pointImage.IsInImage(Image) == false)
                return;
            Vertices.Add(pointImage);
            var startingCircle = CreateCircle(RenderSettings, FirstVertex, 5);
            AddShape(startingCircle, "StartingPointIndicatorCircle");

            this.InProgressPolygon = CreatePolygon(InProgressPolygonRenderSettings, Vertices);
            
            this.IsDrawing = true;
            ResetTimer();
        }

        protected override void OnMouseMove(CogDrawingPoint pointImage)
        {
            if (this.IsDrawing != true || LastVertex == null)
                return;

            var nearestPoint = pointImage.NearestPointInImage(Image);
            // Both points are mapped to "#" so the thresholds are compared in the same units
            // whatever space the image has selected.
            var pixelCoordinateCurrentPosition = nearestPoint.Map(PixelFromImageTransform, "#");
            var lastPixelCoor = LastVertex.Map(PixelFromImageTransform, "#");

            // only create a new graphic under selected conditions
            var d = lastPixelCoor.DistanceToPoint(pixelCoordinateCurrentPosition);
            // Example: with the last vertex at (0,0) in "#", a cursor at (11,0) adds a vertex at
            // once, while a cursor at (5,0) adds one only after the timer has ticked.
            if (d > _interactionRadiusLarge || (d > _interactionRadiusSmall && this._timerElapsed))
            {
                CogLineSegment nextSegment = CreateLineSegment(RenderSettings, LastVertex, nearestPoint);

                // The key is the vertex count before the append, so each segment gets a distinct,
                // increasing key.
                AddShape(nextSegment, Vertices.Count.ToString());
                Vertices.Add(nearestPoint);
                this.InProgressPolygon.AddVertex(nearestPoint.X, nearestPoint.Y, 0);
                this._timerElapsed = false;
                ResetTimer();
            }

        }
        protected override void OnMouseUp(CogDrawingPoint pointImage)
        {
            shapeUpdateTimer.Stop();
            // Three vertices is the fewest that can form a polygon; anything less is discarded
            // through CancelDrawing.
            if (Vertices.Count > 2)
            {
                this.IsDrawing = false;
                this.CompletePolygon();
                return;
            }
            else
            {
                CancelDrawing();
            }
        }
    }
}
