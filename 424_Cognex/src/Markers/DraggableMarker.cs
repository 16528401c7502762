/*
 * Draws a draggable handle annotation on an OxyPlot and moves it when dragged. OnRender converts
 * PositionX/PositionY to a screen point and, unless kLWF19gEqe returns false, RenderHandle draws
 * the handle and records hitTestArea, which OnHitTest then checks. AttachMouseEventsForInteractive
 * registers three handlers that share captured locals. The first records start positions and picks
 * the allowed motion from the handle flags, the second applies the offset (optionally projected
 * onto or clamped to the stored line), and the third ends the drag.
 */
using Cognex.Designer.EZ.Geometry;
using Cognex.Designer.Profiler.Display.Graphics;
using Cognex.Designer.Profiler.Display.Graphics.Common;
using OxyPlot;
using OxyPlotInterop;
using System;
using System.Linq;

namespace Markers
{
    partial class DraggableMarker : PlotAnnotations.AnnotationElement
    {
        /// <summary>
        /// Degree-of-freedom flags: X or All allow free moves, AlongLine and AlongLineSegment
        /// restrict moves to the stored line, and None draws no handle.
        /// </summary>
        private HandleDOFConstants handleFlags;
        /// <summary>
        /// Screen position from the last render; OnHitTest returns it as the hit point.
        /// </summary>
        private ScreenPoint screenPointCoordinates;
        /// <summary>
        /// Line endpoints used for constrained moves; a NaN in any of them makes the line unusable.
        /// </summary>
        private double lineStartX;
        private double lineStartY;
        private double lineEndX;
        private double lineEndY;

        #region "Properties"
        internal HandleDOFConstants GetHandleFlags()
        {
            return handleFlags;
        }
        internal void SetHandleFlags(HandleDOFConstants value)
        {
            handleFlags = value;
        }
        internal double PositionX { get; set; }
        internal double PositionY { get; set; }
        internal OxyColor Color { get; set; }
        internal double GetLineStartX()
        {
            return lineStartX;
        }
        internal void SetLineStartX(double value)
        {
            lineStartX = value;
        }
        internal double GetLineStartY()
        {
            return lineStartY;
        }
        internal void SetLineStartY(double value)
        {
            lineStartY = value;
        }
        internal double GetLineEndX()
        {
            return lineEndX;
        }
        internal void SetLineEndX(double value)
        {
            lineEndX = value;
        }
        internal double GetLineEndY()
        {
            return lineEndY;
        }
        internal void SetLineEndY(double value)
        {
            lineEndY = value;
        }
        /// <summary>
        /// Handle bounds from the last render, written by o6BFll14v4 through a ref argument.
        /// </summary>
        private OxyRect hitTestArea;
        #endregion

        private Vector GetLineVector()
        {
            return new Vector(GetLineStartX(), GetLineStartY()) - new Vector(GetLineEndX(), GetLineEndY());
        }

        private bool IsLineValid()
        {
            if (double.IsNaN(GetLineEndX()) || double.IsNaN(GetLineEndY())
                || double.IsNaN(GetLineStartX()) || double.IsNaN(GetLineStartY()))
                return false;

            // Rejects near-zero-length lines so the projection never divides by a zero squared
            // length; endpoints (0,0) and (0,0.000001) fail.
            return GetLineVector().Length > 1e-05;
        }

        #region "public methods"
        protected override void OnRender(IRenderContext rc)
        {
            base.OnRender(rc);


            this.screenPointCoordinates = Transform(this.PositionX, PositionY);
            // When kLWF19gEqe returns false no handle is drawn and hitTestArea keeps its previous
            // value.
            if (!kLWF19gEqe())
                return;
            RenderHandle(rc);
        }
        protected override HitTestResult OnHitTest(HitTestArguments args)
        {
            // hitTestArea is filled by the handle drawing, and cleared for a marker without
            // flags.
            if (this.hitTestArea.Contains(args.Point))
            {
                return new HitTestResult(this, this.screenPointCoordinates);
            }

            return null;
        }
        #endregion

        private void RenderHandle(IRenderContext rc)
        {
            // Any flag, even a single along-line flag, gives a drawn, hittable handle.
            bool isVertexHandle = this.GetHandleFlags() != HandleDOFConstants.None;
            if (!isVertexHandle)
            {
                this.hitTestArea = default(OxyRect);
                return;
            }

            // Forces full opacity whatever alpha Color carries.
            var color = OxyColor.FromAColor(255, this.Color);
            o6BFll14v4(ref hitTestArea, rc, this.screenPointCoordinates, color);
        }

        protected override void AttachMouseEventsForInteractive()
        {
            // These locals are captured by all three handlers below and carry drag state between
            // them.
            bool canMove = false;
            bool canMoveAlongLine = false;
            bool canMoveAlongLineSegment = false;

            double startX = 0;
            double startY = 0;
            double startMouseX = 0;
            double startMouseY = 0;           

            MarkerAction currentAction = MarkerAction.None;
            base.AttachMouseEventsForInteractive();

            
            this.JuYkwtEKu5(delegate (object sender, ProfilerDisplayMouseEventArgs e)
            {
                if (!this.kLWF19gEqe())
                    return;

                // Only the X bit is tested for free movement; All turns it on just below.
                canMove = ((this.GetHandleFlags() & HandleDOFConstants.X) == HandleDOFConstants.X);
                canMoveAlongLine = ((this.GetHandleFlags() & HandleDOFConstants.AlongLine) == HandleDOFConstants.AlongLine);
                canMoveAlongLineSegment = ((this.GetHandleFlags() & HandleDOFConstants.AlongLineSegment) == HandleDOFConstants.AlongLineSegment);

                if (this.GetHandleFlags() == HandleDOFConstants.All)
                    canMove = true;

                // Start values are taken once, so each later event applies the total offset from
                // the start, not a per-event increment.
                startX = this.PositionX;
                startY = PositionY;
                startMouseX = e.Position.X;
                startMouseY = e.Position.Y;

                if (canMove)
                {
                    currentAction = MarkerAction.Move;
                }


                //Moving along the line needs a line with a usable direction
                if (canMoveAlongLine
                    || canMoveAlongLineSegment)
                {
                    // A degenerate line clears both along-line flags, so the next handler uses the
                    // raw offset whenever the action is Move.
                    if (this.IsLineValid())
                        currentAction = MarkerAction.Move;
                    else
                        canMoveAlongLine = canMoveAlongLineSegment = false;
                }

                // Marked handled even when no action was chosen.
                e.Handled = true;
            });

            this.fkTkLOADnn(delegate (object sender, ProfilerDisplayMouseEventArgs e)
            {
                
                double offsetX, offsetY;
                double TY, TX;

                // Without an active action the event is left unhandled and no redraw is requested.
                if (currentAction == MarkerAction.None)
                {
                    return;
                }

                offsetX = e.Position.X - startMouseX;
                offsetY = e.Position.Y - startMouseY;

                if (currentAction == MarkerAction.Move)
                {
                    TX = offsetX;
                    TY = offsetY;

                    if (canMoveAlongLine || canMoveAlongLineSegment)
                    {
                        var delta = new Vector(offsetX, offsetY);
                        var dragVectorLine = new Vector(this.GetLineStartX(), this.GetLineStartY()) - new Vector(this.GetLineEndX(), this.GetLineEndY());
                        // Projects the offset d onto the line direction v as v*(v·d)/|v|².
                        // Example: endpoints (0,0) and (10,0) give v=(-10,0); offset (3,4) gives
                        // v·d=-30, then (300,0)/100=(3,0), keeping only the along-line part.
                        var projection = (dragVectorLine * (dragVectorLine * delta)) / dragVectorLine.LengthSquared;

                        TX = projection.X;
                        TY = projection.Y;

                        if (canMoveAlongLineSegment)
                        {
                            double newX = startX + TX;
                            double newY = startY + TY;

                            var p1 = new Point(this.GetLineStartX(), this.GetLineStartY());
                            var p2 = new Point(this.GetLineEndX(), this.GetLineEndY());

                            // If the projected position falls outside the segment, the marker
                            // jumps to the endpoint Point.PickCloser picks for the mouse position
                            // instead of stopping at the boundary.
                            if (!((Line)new LineSegment(p1, p2)).Contains(new Point(newX, newY), true))
                            {
                                delta = Point.PickCloser(e.Position, p1, p2) - new Point(startX, startY);
                                TX = delta.X;
                                TY = delta.Y;
                            }
                        }
                    }

                    // Both modes end as the start position plus the chosen displacement.
                    this.PositionX = startX + TX;
                    this.PositionY = startY + TY;
                }

                // Invalidates the plot so the next render picks up the new position and hit area.
                OxyPlotExtensions.InvalidateAnnotationPlot(this);
                e.Handled = true;
                this.atsFjthBvP();
            });

            // Resetting the action stops further events from moving the marker until the first
            // handler chooses an action again.
            this.ShrkfuhHQm(delegate (object sender, ProfilerDisplayMouseEventArgs e)
            {
                currentAction = MarkerAction.None;
            });
        }

        
    }
}
