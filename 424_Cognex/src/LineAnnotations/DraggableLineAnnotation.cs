/*
 * Keeps a plot line that can be dragged, stored as a horizontal, vertical or sloped form worked
 * out from two points. UpdateLineFromPoints sorts the points into one of those forms and stores
 * its values, and GetScreenPoints turns the stored form into screen points for drawing. When
 * kLWF19gEqe() returns true, OnRender draws a handle at the middle of the visible segment and
 * saves its screen bounds in handleBounds, which hit testing and mouse down then read. A DragState
 * built in AttachMouseEventsForInteractive saves the points and the mouse position at press,
 * shifts both points on each move as the DOF constraints allow, and calls UpdateLineFromPoints
 * again.
 */
namespace LineAnnotations
{
    using Cognex.Designer.EZ.Geometry;
    using Cognex.Designer.Profiler.Display.Graphics;
    using Cognex.Designer.Profiler.Display.Graphics.Common;
    using OxyPlot;
    using OxyPlot.Annotations;
    using OxyPlot.Axes;
    using OxyPlotInterop;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using vaiWcV5hPkOaUOdawuS;

    internal partial class DraggableLineAnnotation : LineAnnotationBase
    {
        /// <summary>
        /// Used only for the LinearEquation form, where y = slope * x + intercept.
        /// </summary>
        private double intercept;
        private double slope;
        /// <summary>
        /// Picks which stored form GetScreenPoints draws: Y for Horizontal, X for Vertical, slope
        /// and intercept for any other type.
        /// </summary>
        private LineAnnotationType annotationType;
        private double x;
        private double y;
        private LineDOFConstants dofConstraints;
        /// <summary>
        /// The two points that define the line, in data units, since RenderHandle meets them with
        /// axis ranges. Dragging offsets them from their values at mouse down.
        /// </summary>
        private Point firstPoint;
        private Point secondPoint;
        /// <summary>
        /// Screen rectangle of the drawn handle, written by o6BFll14v4 through the ref and reset to
        /// default whenever no handle is drawn.
        /// </summary>
        private OxyRect handleBounds;

        internal double GetIntercept()
        {
            return this.intercept;
        }

        internal void SetIntercept(double value)
        {
            this.intercept = value;
        }

        internal double GetSlope()
        {
            return this.slope;
        }

        internal void SetSlope(double value)
        {
            this.slope = value;
        }

        internal LineAnnotationType GetAnnotationType()
        {
            return this.annotationType;
        }

        internal void SetAnnotationType(LineAnnotationType value)
        {
            this.annotationType = value;
        }

        internal double X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        internal double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }

        internal LineDOFConstants GetDofConstraints()
        {
            return this.dofConstraints;
        }

        internal void SetDofConstraints(LineDOFConstants value)
        {
            this.dofConstraints = value;
        }

        public Point GetFirstPoint()
        {
            return this.firstPoint;
        }

        private void SetFirstPoint(Point value)
        {
            this.firstPoint = value;
        }

        public Point GetSecondPoint()
        {
            return this.secondPoint;
        }

        private void SetSecondPoint(Point value)
        {
            this.secondPoint = value;
        }

        /// <summary>
        /// Example: (2, 1) and (2.0005, 5) differ in X by 0.0005, which is under the tolerance, so
        /// the line is Vertical with X = 2. For (0, 1) and (2, 5) the slope is (5 - 1) / (2 - 0) =
        /// 2 and the intercept is 1 - 2 * 0 = 1.
        /// </summary>
        internal void UpdateLineFromPoints(Point first, Point second)
        {
            this.SetFirstPoint(first);
            this.SetSecondPoint(second);
            double tolerance = 0.001;
            // The vertical test runs first, so two points that nearly coincide become Vertical.
            // This also keeps the slope division below away from a near-zero denominator.
            if (Math.Abs(first.X - second.X) < tolerance)
            {
                // Only the field for the chosen form is updated; the others keep their old values
                // but are not read for this type.
                this.SetAnnotationType(LineAnnotationType.Vertical);
                this.X = first.X;
            }
            else if (Math.Abs(first.Y - second.Y) < tolerance)
            {
                this.SetAnnotationType(LineAnnotationType.Horizontal);
                this.Y = first.Y;
            }
            else
            {
                this.SetAnnotationType(LineAnnotationType.LinearEquation);
                this.SetSlope((second.Y - first.Y) / (second.X - first.X));
                this.SetIntercept(first.Y - this.GetSlope() * first.X);
            }
        }

        protected override IList<ScreenPoint> GetScreenPoints()
        {
            this.ORUKuZY1sh(false);
            // a maps x to y for the horizontal and sloped forms, and c maps y to x for the
            // vertical form. Exactly one of them is set by the switch.
            Func<double, double> a = null;
            Func<double, double> c = null;
            switch (this.GetAnnotationType())
            {
                case LineAnnotationType.Horizontal:
                    a = new Func<double, double>(this.GetHorizontalValue);
                    break;
                case LineAnnotationType.Vertical:
                    c = new Func<double, double>(this.GetVerticalValue);
                    break;
                default:
                    a = new Func<double, double>(this.GetLinearValue);
                    break;
            }

            List<DataPoint> e = new List<DataPoint>();
            // Both axes are LinearAxis here, so a straight line in data units stays straight on
            // screen and two end points are enough.
            if (!(!(this.XAxis is LinearAxis) || !(this.YAxis is LinearAxis)))
            {
                if (a != null)
                {
                    e.Add(new DataPoint(this.CZIKkmhLan(), a.Invoke(this.CZIKkmhLan())));
                    e.Add(new DataPoint(this.a3NK8efPFS(), a.Invoke(this.a3NK8efPFS())));
                }
                else
                {
                    e.Add(new DataPoint(c.Invoke(this.MOUKNCPaG1()), this.MOUKNCPaG1()));
                    e.Add(new DataPoint(c.Invoke(this.FbxKIgp09o()), this.FbxKIgp09o()));
                }

                // ORUKuZY1sh is called with false at the start of every call and with true only in
                // this case, for axis-aligned lines on linear axes.
                if (this.GetAnnotationType() == LineAnnotationType.Horizontal || this.GetAnnotationType() == LineAnnotationType.Vertical)
                {
                    this.ORUKuZY1sh(true);
                }
            }
            else
            {
                // For other axes the line is sampled in 100 steps between the same bounds, because
                // the axis transform can bend it on screen.
                if (a != null)
                {
                    double x = this.CZIKkmhLan();
                    double stepVal = (this.a3NK8efPFS() - this.CZIKkmhLan()) / 100D;
                    while (true)
                    {
                        e.Add(new DataPoint(x, a.Invoke(x)));
                        // The test comes after Add, so the first sample past the end bound is also
                        // kept. Rounding in the repeated additions decides whether that gives 101
                        // or 102 points.
                        if (x > this.a3NK8efPFS())
                        {
                            break;
                        }

                        x += stepVal;
                    }
                }
                else
                {
                    double y = this.MOUKNCPaG1();
                    double stepVal = (this.FbxKIgp09o() - this.MOUKNCPaG1()) / 100D;
                    while (true)
                    {
                        e.Add(new DataPoint(c.Invoke(y), y));
                        if (y > this.FbxKIgp09o())
                        {
                            break;
                        }

                        y += stepVal;
                    }
                }
            }

            // Every data point is mapped to screen coordinates through the annotation's axes.
            return e.Select<DataPoint, ScreenPoint>(new Func<DataPoint, ScreenPoint>(this.Transform)).ToList<ScreenPoint>();
        }

        protected override void OnRender(IRenderContext rc)
        {
            // The handle is drawn after the base line, so it is painted on top.
            base.OnRender(rc);
            if (this.kLWF19gEqe())
            {
                this.RenderHandle(rc);
            }
        }

        protected override HitTestResult OnHitTest(HitTestArguments args)
        {
            // A hit on the handle returns this annotation at distance 0 before the base line test
            // runs.
            if (this.kLWF19gEqe() && this.handleBounds.Contains(args.Point))
            {
                return new HitTestResult(this, args.Point, null, 0D);
            }

            return base.OnHitTest(args);
        }

        private void RenderHandle(IRenderContext rc)
        {
            // With no degree of freedom the line can't be moved, so no handle is drawn.
            // handleBounds is then cleared.
            if (this.GetDofConstraints() == LineDOFConstants.None)
            {
                this.handleBounds = default(OxyRect);
                return;
            }

            Line line = new Line(this.GetFirstPoint(), this.GetSecondPoint());
            // The rectangle covers the visible axis ranges in data units, so the intersection
            // gives where the line crosses the visible area.
            Rectangle rectangle = new Rectangle(this.XAxis.ActualMinimum, this.YAxis.ActualMinimum, this.XAxis.ActualMaximum - this.XAxis.ActualMinimum, this.YAxis.ActualMaximum - this.YAxis.ActualMinimum);
            Point[] screenPoints = rectangle.Intersect(line);
            // Any count other than two crossings leaves no visible segment to place a handle on.
            if (screenPoints.Length != 2)
            {
                this.handleBounds = default(OxyRect);
                return;
            }

            // The midpoint of the visible segment becomes the handle's centre in screen
            // coordinates.
            ScreenPoint point = base.Transform(OxyPlotExtensions.ToDataPoint(Point.MidPoint(screenPoints[0], screenPoints[1])));
            // Alpha 255 gives a fully opaque handle in the line's colour.
            OxyColor color = OxyColor.FromAColor(255, this.Color);
            this.o6BFll14v4(ref this.handleBounds, rc, point, new OxyColor?(color));
        }

        protected override void AttachMouseEventsForInteractive()
        {
            // One DragState is shared by all three handlers, so what mouse down saves is still
            // there for later moves and mouse up.
            DragState state = new DragState();
            state.Owner = this;
            base.AttachMouseEventsForInteractive();
            state.startP0 = new Point();
            state.startP1 = new Point();
            state.startMouseX = 0D;
            state.startMouseY = 0D;
            state.currentAction = LineDragAction.None;
            state.canMoveLineVertical = false;
            state.canMoveLineHorizontal = false;
            this.JuYkwtEKu5(new EventHandler<ProfilerDisplayMouseEventArgs>(state.HandleMouseDown));
            this.fkTkLOADnn(new EventHandler<ProfilerDisplayMouseEventArgs>(state.HandleMouseMove));
            this.ShrkfuhHQm(new EventHandler<ProfilerDisplayMouseEventArgs>(state.HandleMouseUp));
        }

        /// <summary>
        /// The argument is ignored: a horizontal line has the same Y at every x.
        /// </summary>
        private double GetHorizontalValue(double value)
        {
            return this.Y;
        }

        private double GetVerticalValue(double value)
        {
            return this.X;
        }

        private double GetLinearValue(double value)
        {
            return this.GetSlope() * value + this.GetIntercept();
        }

        private sealed class DragState
        {
            public bool canMoveLineVertical;
            public bool canMoveLineHorizontal;
            public Point startP0;
            public Point startP1;
            public double startMouseX;
            public double startMouseY;
            public LineDragAction currentAction;
            public DraggableLineAnnotation Owner;

            internal void HandleMouseDown(object s, ProfilerDisplayMouseEventArgs e)
            {
                if (!this.Owner.kLWF19gEqe())
                {
                    return;
                }

                // All turns on both directions. Otherwise the Vertical flag allows Y to change and
                // the Horizontal flag allows X to change.
                if (this.Owner.GetDofConstraints() == LineDOFConstants.All)
                {
                    this.canMoveLineHorizontal = (this.canMoveLineVertical = true);
                }
                else
                {
                    this.canMoveLineVertical = this.Owner.GetDofConstraints().HasFlag(LineDOFConstants.Vertical);
                    this.canMoveLineHorizontal = this.Owner.GetDofConstraints().HasFlag(LineDOFConstants.Horizontal);
                }

                // Saved so each move is measured from the press, not from the previous move, and
                // small errors do not build up.
                this.startP0 = this.Owner.GetFirstPoint();
                this.startP1 = this.Owner.GetSecondPoint();
                this.startMouseX = e.Position.X;
                this.startMouseY = e.Position.Y;
                // A drag starts when at least one direction is allowed, whether or not the press
                // falls inside handleBounds. If neither is allowed, currentAction keeps its value.
                if (this.Owner.handleBounds.Contains(OxyPlotExtensions.ToScreenPoint(e.ScreenPosition)) && (this.canMoveLineVertical || this.canMoveLineHorizontal))
                {
                    this.currentAction = LineDragAction.Drag;
                }
                else if (this.canMoveLineHorizontal || this.canMoveLineVertical)
                {
                    this.currentAction = LineDragAction.Drag;
                }

                // The event is marked handled whenever kLWF19gEqe() is true, even when no drag
                // starts.
                e.Handled = true;
            }

            internal void HandleMouseMove(object s, ProfilerDisplayMouseEventArgs e)
            {
                if (this.currentAction == LineDragAction.None)
                {
                    return;
                }

                Point position = e.Position;
                // Example: a press at (5, 5) and a move to (7, 4) give deltas of 2 and -1. With
                // only Horizontal allowed, deltaY becomes 0 and both points shift right by 2.
                double mouseDeltaX = position.X - this.startMouseX;
                double mouseDeltaY = position.Y - this.startMouseY;
                if (this.currentAction == LineDragAction.Drag)
                {
                    double deltaX = this.canMoveLineHorizontal ? mouseDeltaX : 0D;
                    double deltaY = this.canMoveLineVertical ? mouseDeltaY : 0D;
                    Point first = new Point(this.startP0.X + deltaX, this.startP0.Y + deltaY);
                    Point second = new Point(this.startP1.X + deltaX, this.startP1.Y + deltaY);
                    this.Owner.UpdateLineFromPoints(first, second);
                }

                // The plot is redrawn and atsFjthBvP is called after each move once a drag is
                // active.
                OxyPlotExtensions.InvalidateAnnotationPlot(this.Owner);
                e.Handled = true;
                this.Owner.atsFjthBvP();
            }

            internal void HandleMouseUp(object s, ProfilerDisplayMouseEventArgs e)
            {
                // Later moves return early until the next mouse down starts a drag.
                this.currentAction = LineDragAction.None;
            }
        }
    }
}
