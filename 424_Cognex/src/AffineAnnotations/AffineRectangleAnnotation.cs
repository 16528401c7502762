/*
 * Draws an editable parallelogram on an OxyPlot plot from four corner points and lets the mouse
 * move it, drag single corners, rotate it or skew it, within a set of degree-of-freedom flags.
 * OnRender turns the corners into screen points and, when interactive, lays out handle rectangles;
 * OnHitTest and the mouse handlers test against those cached screen values, so a render must run
 * before they give useful answers. Mouse down snapshots the shape and picks a drag mode, each
 * mouse move rebuilds the shape from that snapshot plus the pointer offset and writes all four
 * corners back, and mouse up ends the drag and removes the angle readout.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.EZ.Geometry;
using Cognex.Designer.Profiler.Display.Graphics;
using Cognex.Designer.Profiler.Display.Graphics.Common;
using Cognex.Designer.Profiler.Display.Shapes;
using InteractiveAnnotations;
using Localization;
using MathUtilities;
using OxyPlot;
using OxyPlotInterop;
using TextAnnotations;


namespace AffineAnnotations
{
    internal partial class AffineRectangleAnnotation : InteractiveAnnotationBase
    {
        /// <summary>
        /// Flags that decide both which handles ParallelogramAnnotation draws and which drag modes
        /// MouseDown may choose.
        /// </summary>
        RectangleAffineDOFConstants dofConstraints;

        internal RectangleAffineDOFConstants GetDofConstraints() { return dofConstraints; }
        internal void SetDofConstraints(RectangleAffineDOFConstants a) { dofConstraints = a; }
        
        /// <summary>
        /// Corners are in data coordinates; OnRender joins them in the order origin, Y, opposite,
        /// X, so opposite is the corner diagonal to origin.
        /// </summary>
        private Point cornerOrigin = new Point();

        internal Point GetCornerOrigin() { return cornerOrigin; }
        internal void SetCornerOrigin(Point a) { cornerOrigin = a; }

        private Point cornerOpposite = new Point();

        internal Point GetCornerOpposite() { return cornerOpposite; }
        internal void SetCornerOpposite(Point a) { cornerOpposite = a; }
        
        private Point cornerX = new Point();

        internal Point GetCornerX() { return cornerX; }
        internal void SetCornerX(Point a) { cornerX = a; }

        private Point cornerY = new Point();

        internal Point GetCornerY() { return cornerY; }
        internal void SetCornerY(Point a) { cornerY = a; }

        /// <summary>
        /// The rotate handle sits at the midpoint of edge X–opposite and the skew handle at the
        /// midpoint of edge Y–opposite; Center is the midpoint of the origin–opposite diagonal,
        /// e.g. origin (0,0) and opposite (4,2) give (2,1).
        /// </summary>
        Point GetRotateHandlePosition() { return new Point((GetCornerX().X + GetCornerOpposite().X) / 2, (GetCornerX().Y + GetCornerOpposite().Y) / 2); }
        Point GetSkewHandlePosition() { return new Point((GetCornerY().X + GetCornerOpposite().X) / 2, (GetCornerY().Y + GetCornerOpposite().Y) / 2); }
        Point Center { get { return new Point((GetCornerOrigin().X + GetCornerOpposite().X) / 2, (GetCornerOrigin().Y + GetCornerOpposite().Y) / 2); } }

        /// <summary>
        /// Screen copies of the corners are cached by OnRender for OnHitTest, and the handle
        /// rectangles are filled through ref by the Draw*Handle calls; until the first render they
        /// hold default values.
        /// </summary>
        ScreenPoint originScreen, oppositeScreen, cornerXScreen, cornerYScreen;
        OxyRect originHandle, oppositeHandle, cornerXHandle, cornerYHandle, rotateHandle, skewHandle;
        /// <summary>
        /// Shared by rendering and the mouse handlers; any value other than NotChanging hides the
        /// rotate and skew handles.
        /// </summary>
        DragMode dragMode;

        protected override void OnRender(IRenderContext rc)
        {
            base.OnRender(rc);

            // Recomputed on every render so hit tests use the axis mapping of the latest draw.
            originScreen = Transform(GetCornerOrigin().X, GetCornerOrigin().Y);
            cornerYScreen = Transform(GetCornerY().X, GetCornerY().Y);
            oppositeScreen = Transform(GetCornerOpposite().X, GetCornerOpposite().Y);
            cornerXScreen = Transform(GetCornerX().X, GetCornerX().Y);

            var oxyRect = GetClippingRect();
            rc.DrawClippedPolygon(oxyRect, new List<ScreenPoint> { originScreen, cornerYScreen, oppositeScreen, cornerXScreen },
                0, GetSelectableFillColor(Color, -1), GetSelectableColor(Stroke, -1), StrokeThickness, LineStyle.Solid, LineJoin.Miter, false);

            if (!string.IsNullOrEmpty(Text))
            {
                // The shape's rotation, negated and in degrees, is added to TextRotation so the
                // label turns with the parallelogram.
                var rectAffine = new RectangleAffine(GetCornerOrigin(), GetCornerX(), GetCornerY());
                var actualTextPosition = GetActualTextPosition(() => Transform(Center.X, Center.Y));
                rc.DrawClippedText(oxyRect, actualTextPosition, Text, ActualTextColor, ActualFont, ActualFontSize, ActualFontWeight,
                    TextRotation + UnitHelpers.RadToDeg(rectAffine.Rotation * (-1)), HorizontalAlignment.Center, VerticalAlignment.Middle);
            }

            if (IsInteractive)
            {
                ParallelogramAnnotation(rc);
            }
        }

        protected override HitTestResult OnHitTest(HitTestArguments a)
        {
            // Handles are tested before the polygon because they are centred on corners and edges
            // and can reach outside the shape.
            if (IsInteractive)
            {
                if (originHandle.Contains(a.Point)) return new HitTestResult(this, a.Point);
                if (oppositeHandle.Contains(a.Point)) return new HitTestResult(this, a.Point);
                if (cornerXHandle.Contains(a.Point)) return new HitTestResult(this, a.Point);
                if (cornerYHandle.Contains(a.Point)) return new HitTestResult(this, a.Point);
                if (rotateHandle.Contains(a.Point)) return new HitTestResult(this, a.Point);
                if (skewHandle.Contains(a.Point)) return new HitTestResult(this, a.Point);
            }

            // The polygon test runs in screen coordinates, using the corners cached by the last
            // render.
            if (GeometryMath.IsPointInPolygon(OxyPlotExtensions.ToCognexPoint(a.Point), new List<Point>
                {
                    OxyPlotExtensions.ToCognexPoint(originScreen),
                    OxyPlotExtensions.ToCognexPoint(cornerYScreen),
                    OxyPlotExtensions.ToCognexPoint(oppositeScreen),
                    OxyPlotExtensions.ToCognexPoint(cornerXScreen)
                }))
                return new HitTestResult(this, a.Point);

            // A null result means the point missed both the handles and the shape.
            return null;
        }

        void ParallelogramAnnotation(IRenderContext rc)
        {
            var shortSideLineColor = OxyColor.FromAColor(255, Color);

            // HasFlag(All) is true only when every bit of All is set, so this acts as a
            // show-everything switch.
            bool rotationVisible = GetDofConstraints().HasFlag(RectangleAffineDOFConstants.All);
            if (rotationVisible || GetDofConstraints().HasFlag(RectangleAffineDOFConstants.Resize))
            {
                DrawHandle(ref originHandle, rc, originScreen, shortSideLineColor);
                DrawHandle(ref oppositeHandle, rc, oppositeScreen, shortSideLineColor);
                DrawHandle(ref cornerXHandle, rc, cornerXScreen, shortSideLineColor);
                DrawHandle(ref cornerYHandle, rc, cornerYScreen, shortSideLineColor);
            }

            // While dragging, the rotate and skew handles are not drawn, and their rectangles keep
            // the values from the last render in which they were.
            if (dragMode != DragMode.NotChanging)
                return;

            if (rotationVisible || GetDofConstraints().HasFlag(RectangleAffineDOFConstants.Rotate))
            {
                var axisCenter = GetRotateHandlePosition();
                DrawRotateHandle(ref rotateHandle, rc, Transform(axisCenter.X, axisCenter.Y), shortSideLineColor);
            }

            if (rotationVisible || GetDofConstraints().HasFlag(RectangleAffineDOFConstants.Skew))
            {
                RectangleAffine r = new RectangleAffine(GetCornerOrigin(), GetCornerX(), GetCornerY());
                var pt = GetSkewHandlePosition();
                // The skew handle is turned to follow the shape's rotation, negated and converted
                // to degrees.
                DrawSkewHandle(ref skewHandle, rc, Transform(pt.X, pt.Y), UnitHelpers.RadToDeg(-r.Rotation), shortSideLineColor);
            }
        }

        private static double AvoidVerticalAngle(double a)
        {
            // Compares the normalised angle with a quarter turn within 1e-5 rad; a match is
            // replaced by 0.01 rad short of a quarter turn, keeping the sign of the normalised
            // input.
            if (Math.Abs(Math.Abs(UnitHelpers.RadianSignedNorm(a)) - (Math.PI / 2)) < 0.00001)
                return Math.Sign(UnitHelpers.RadianSignedNorm(a)) * ((Math.PI / 2) - 0.01);
            return a;
        }

        protected override void AttachMouseEventsForInteractive()
        {
            base.AttachMouseEventsForInteractive();

            // These locals are captured by all three handlers and carry one drag from mouse down
            // to mouse up.
            var canMove = false;
            var canResize = false;
            var canRotate = false;
            var canSkew = false;
            var rectAffineOrig = new RectangleAffine();
            var startMouse = new Point();
            InteractiveTextAnnotation interactiveTextAnnotaion = null;
            // Builds the large light-gray angle readout at the current centre and adds it to the
            // plot; MouseUp removes it.
            var createText = new Func<InteractiveTextAnnotation>(() =>
            {
                var ta = new InteractiveTextAnnotation()
                {
                    TextColor = OxyColor.FromAColor(255, OxyColors.LightGray)
                };
                ta.FontSize = 30;
                ta.FontWeight = 700;
                ta.TextHorizontalAlignment = HorizontalAlignment.Center;
                ta.TextVerticalAlignment = VerticalAlignment.Middle;
                ta.SetTextRotation(0);
                ta.TextPosition = new DataPoint(Center.X, Center.Y);
                PlotModel.Annotations.Add(ta);
                return ta;
            });
            // Reused on every move as scratch space, so no new shape is allocated per event.
            var rectAffineUpdated = new RectangleAffine();

            MouseDown += (_, e) =>
            {
                if (!IsInteractive)
                    return;

                // Only an exact match with All grants every mode; any other value grants each mode
                // whose flag is set.
                if (GetDofConstraints() == RectangleAffineDOFConstants.All)
                {
                    canMove = canResize = canRotate = canSkew = true;
                }
                else
                {
                    canMove = GetDofConstraints().HasFlag(RectangleAffineDOFConstants.Move);
                    canResize = GetDofConstraints().HasFlag(RectangleAffineDOFConstants.Resize);
                    canRotate = GetDofConstraints().HasFlag(RectangleAffineDOFConstants.Rotate);
                    canSkew = GetDofConstraints().HasFlag(RectangleAffineDOFConstants.Skew);
                }

                // The snapshot taken here is the fixed base that each MouseMove edits.
                rectAffineOrig.SetCorners(GetCornerOrigin(), GetCornerX(), GetCornerY());
                // The start position is in data coordinates to match dt in MouseMove, while handle
                // tests need the screen position because the handle rectangles are in screen
                // space.
                startMouse = e.Position;
                var screenPosition = OxyPlotExtensions.ToScreenPoint(e.ScreenPosition);

                // Tests run in a fixed priority: corners, then rotate, then skew, and moving only
                // when no handle was hit.
                if (canResize && originHandle.Contains(screenPosition))
                    dragMode = DragMode.MovingCornerOrigin;
                else if (canResize && oppositeHandle.Contains(screenPosition))
                    dragMode = DragMode.MovingCornerOpposite;
                else if (canResize && cornerXHandle.Contains(screenPosition))
                    dragMode = DragMode.MovingCornerX;
                else if (canResize && cornerYHandle.Contains(screenPosition))
                    dragMode = DragMode.MovingCornerY;
                else if (canRotate && rotateHandle.Contains(screenPosition))
                {
                    dragMode = DragMode.Rotating;
                    interactiveTextAnnotaion = createText();
                }
                else if (canSkew && skewHandle.Contains(screenPosition))
                {
                    dragMode = DragMode.Skewing;
                    interactiveTextAnnotaion = createText();
                }
                else if (canMove)
                    dragMode = DragMode.Moving;

                // The event is marked handled even when no drag mode was chosen.
                e.Handled = true;
            };

            #region MouseMove
            MouseMove += (_, e) =>
            {
                if (dragMode == DragMode.NotChanging)
                    return;

                var pt = e.Position;
                var dt = pt - startMouse;

                // Starting from the snapshot each time makes the edit absolute to the drag start,
                // so offsets never pile up across events.
                rectAffineUpdated.SetCorners(rectAffineOrig.CornerOrigin, rectAffineOrig.CornerX, rectAffineOrig.CornerY);

                if (dragMode == DragMode.MovingCornerOrigin)
                {
                    rectAffineUpdated.CornerOrigin = rectAffineOrig.CornerOrigin + dt;
                }
                else if (dragMode == DragMode.MovingCornerOpposite)
                {
                    rectAffineUpdated.CornerOpposite = rectAffineOrig.CornerOpposite + dt;
                }
                else if (dragMode == DragMode.MovingCornerX)
                {
                    rectAffineUpdated.CornerX = rectAffineOrig.CornerX + dt;
                }
                else if (dragMode == DragMode.MovingCornerY)
                {
                    rectAffineUpdated.CornerY = rectAffineOrig.CornerY + dt;
                }
                else if (dragMode == DragMode.Rotating)
                {
                    // Atan of the slope only covers -90 to 90 degrees and is truncated to whole
                    // degrees; a vertical offset divides to ±infinity and yields ±90.
                    var angleInDegrees = (int)UnitHelpers.RadToDeg(Math.Atan((pt.Y - Center.Y) / (pt.X - Center.X)));

                    QuadrantsHelper.Quadrant p, q;
                    QuadrantsHelper.GetLineQuadrants(new Line(Center, Center + new Vector(5, 0)), new Line(Center, pt), out p, out q);
                    // The quadrant of the centre-to-pointer line against a horizontal reference
                    // shifts the angle into a full turn; an offset of (-1, 1) gives -45, and if
                    // that is reported as Second, adding 180 gives 135.
                    switch (q)
                    {
                        case QuadrantsHelper.Quadrant.First:
                            break;
                        case QuadrantsHelper.Quadrant.Second:
                            angleInDegrees += 180;
                            break;
                        case QuadrantsHelper.Quadrant.Third:
                            angleInDegrees += 180;
                            break;
                        case QuadrantsHelper.Quadrant.Fourth:
                            angleInDegrees += 360;
                            break;
                    }

                    // Snapping to 15-degree steps applies only when Shift is held alone.
                    if (e.IsShiftDown && !e.IsAltDown && !e.IsControlDown)
                        angleInDegrees = GeometryMath.SnapToStep(angleInDegrees, 15);

                    // The readout shows the whole-degree angle through a localized format string.
                    interactiveTextAnnotaion.Text = string.Format((string)ResourceStrings.GetString(4582), angleInDegrees);

                    // set angle of affine rectangle
                    rectAffineUpdated.Rotation = UnitHelpers.DegToRad((double)angleInDegrees);
                }
                else if (dragMode == DragMode.Skewing)
                {
                    // The pointer angle is taken relative to the snapshot's rotation plus a
                    // quarter turn and truncated to whole degrees; with rotation 0 and the pointer
                    // up and to the right at 45 degrees this gives 135.
                    double angle = (int)UnitHelpers.RadToDeg(Math.Atan((pt.Y - Center.Y) / (pt.X - Center.X))
                        - rectAffineOrig.Rotation + Math.PI / 2);

                    // A single fold of 180 moves values at or above 90 down, e.g. 135 becomes -45
                    // and a horizontal pointer's 90 becomes -90.
                    if (angle >= 90)
                        angle -= 180;

                    if (e.IsShiftDown && !e.IsAltDown && !e.IsControlDown)
                        angle = GeometryMath.SnapToStep(angle, 15);

                    // Converts to radians and nudges an exact quarter turn away, so -90 degrees
                    // becomes 0.01 rad short of -π/2 before being used as the skew.
                    angle = AvoidVerticalAngle(UnitHelpers.DegToRad(angle));

                    interactiveTextAnnotaion.Text = string.Format((string)ResourceStrings.GetString(4594), UnitHelpers.RadToDeg(angle));
                    rectAffineUpdated.Skew = angle;
                }
                else if (dragMode == DragMode.Moving)
                {
                    // Moving shifts only the centre, keeping the shape's size, rotation and skew.
                    rectAffineUpdated.Center = rectAffineOrig.Center + dt;
                }

                // All four corners are copied back, including the opposite corner as computed by
                // RectangleAffine from the edited shape.
                SetCornerOrigin(rectAffineUpdated.CornerOrigin);
                SetCornerX(rectAffineUpdated.CornerX);
                SetCornerY(rectAffineUpdated.CornerY);
                SetCornerOpposite(rectAffineUpdated.CornerOpposite);

                // Redraws the plot and notifies listeners after every move that changed the shape.
                OxyPlotExtensions.InvalidateAnnotationPlot(this);
                NotifyShapeChanged();

                e.Handled = true;
            };
            #endregion

            #region MouseUp
            // MouseUp ends any drag, whether or not the shape changed.
            MouseUp += (_, e) =>
            {
                // remove annotation with rotation angle
                if (interactiveTextAnnotaion != null)
                {
                    // Only rotate and skew drags create the readout, so it may be null here.
                    PlotModel.Annotations.Remove(interactiveTextAnnotaion);
                    interactiveTextAnnotaion = null;
                }

                // Resetting the mode stops MouseMove edits and makes the next render draw the
                // rotate and skew handles again.
                dragMode = DragMode.NotChanging;

                OxyPlotExtensions.InvalidateAnnotationPlot(this);
            };
            #endregion
        }
    }
}
