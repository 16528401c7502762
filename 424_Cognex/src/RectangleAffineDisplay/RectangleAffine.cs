/*
 * Draws an editable parallelogram annotation on an OxyPlot model and lets the user reshape it with
 * the mouse. OnRender converts the four data-space corners to screen points, fills the polygon,
 * places optional text at the centre, and draws the drag handles allowed by Constraints. OnHitTest
 * and the mouse-down handler both use the handle rectangles and screen corners cached by the last
 * render, so a render must happen before hit testing is meaningful. A drag starts on mouse down,
 * and each mouse move rebuilds the shape from the corners captured at that moment. Mouse up ends
 * the drag and removes any temporary angle label.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.EZ.Geometry;
using Cognex.Designer.Profiler.Display.Graphics;
using Cognex.Designer.Profiler.Display.Graphics.Common;
using OxyPlot;
using RectangleAffineShape = Cognex.Designer.Profiler.Display.Shapes.RectangleAffine;

namespace RectangleAffineDisplay
{
    internal class RectangleAffine : InteractiveAnnotation
    {
        #region public

        /// <summary>
        /// Bit flags choosing which of move, resize, rotation and skew the user may perform; the
        /// All flag enables every handle.
        /// </summary>
        internal RectangleAffineDOFConstants Constraints {get; set;}
        /// <summary>
        /// The four corners are in data coordinates. They are written together after every drag
        /// step, and CornerOpposite is expected to complete the parallelogram formed by the other
        /// three.
        /// </summary>
        internal Point CornerOrigin { get; set; }
        internal Point CornerX { get; set; }
        internal Point CornerOpposite { get; set; }
        internal Point CornerY { get; set; }

        #endregion

        #region Members

        /// <summary>
        /// Screen positions cached by OnRender: _d1 is CornerOrigin, _d0 is CornerY, _d2 is
        /// CornerOpposite and _d3 is CornerX. The polygon order _d1, _d0, _d2, _d3 walks around the
        /// outline without crossing a diagonal.
        /// </summary>
        private ScreenPoint _d0;
        private ScreenPoint _d1;
        private ScreenPoint _d2;
        private ScreenPoint _d3;

        private readonly OxyColor X1Color;
        private readonly OxyColor X2Color;
        private readonly OxyColor X3Color;
        private readonly OxyColor YColor;

        /// <summary>
        /// Screen rectangles filled in by the DrawHandle helpers during rendering. They keep their
        /// last drawn position until the next render that draws them again.
        /// </summary>
        private OxyRect _originHandle;
        private OxyRect _oppositeHandle;
        private OxyRect _cornerXHandle;
        private OxyRect _cornerYHandle;
        private OxyRect _rotationHandle;
        private OxyRect _skewHandle;

        /// <summary>
        /// Current drag mode. It is None between drags, is chosen on mouse down and is reset on
        /// mouse up.
        /// </summary>
        private DragHandle _interactionArea;

        internal enum DragHandle
        {
            None = 0,
            Move = 1,
            CornerOrigin = 2,
            CornerOpposite = 3,
            CornerX = 4,
            CornerY = 5,
            Rotate = 6,
            Skew = 7
        }

        #endregion

        #region Protected

        /// <summary>
        /// Midpoint of the edge from CornerX to CornerOpposite, where the rotation handle sits.
        /// </summary>
        private Point RotationHandlePosition => new Point((CornerX.X + CornerOpposite.X) / 2.0, (CornerX.Y + CornerOpposite.Y) / 2.0);

        /// <summary>
        /// Midpoint of the edge from CornerY to CornerOpposite, where the skew handle sits.
        /// </summary>
        private Point SkewHandlePosition => new Point((CornerY.X + CornerOpposite.X) / 2.0, (CornerY.Y + CornerOpposite.Y) / 2.0);

        /// <summary>
        /// Midpoint of the origin–opposite diagonal, which for a parallelogram is its centre. It is
        /// used as the pivot for rotation and skew angles and as the text position.
        /// </summary>
        private Point Center => new Point((CornerOrigin.X + CornerOpposite.X) / 2.0, (CornerOrigin.Y + CornerOpposite.Y) / 2.0);

        protected override void OnRender(IRenderContext rc)
        {
            base.OnRender(rc);

            // The screen corners are refreshed before drawing because OnHitTest and
            // RenderInteractiveContent read these cached values.
            this._d1 = Transform(CornerOrigin.X, CornerOrigin.Y);
            this._d0 = Transform(CornerY.X, CornerY.Y);
            this._d2 = Transform(CornerOpposite.X, CornerOpposite.Y);
            this._d3 = Transform(CornerX.X, CornerX.Y);

            OxyRect clippingRect = this.GetClippingRect();

            rc.DrawClippedPolygon(clippingRect, new[] {_d1, _d0, _d2, _d3}, 0.0, GetSelectableFillColor(GetShapeColor(), -1), GetSelectableColor(GetStrokeColor(), -1), GetStrokeThickness(), LineStyle.Solid, LineJoin.Miter, false);

            if (!string.IsNullOrEmpty(this.Text))
            {
                // A shape object is built from three corners only to obtain its rotation, so the
                // label turns with the rectangle. The rotation in radians is negated and converted
                // to degrees, then added to TextRotation.
                RectangleAffineShape rImpl = new RectangleAffineShape(CornerOrigin, CornerX, CornerY);
                ScreenPoint pos = GetActualTextPosition(GetCenterScreen);

                rc.DrawClippedText(clippingRect, pos, this.Text, this.ActualTextColor, this.ActualFont, this.ActualFontSize, this.ActualFontWeight, this.TextRotation + UnitHelpers.RadToDeg(rImpl.Rotation * -1.0), HorizontalAlignment.Center, VerticalAlignment.Middle, null);
            }

            if (HasToRenderInteractive())
            {
                this.RenderInteractiveContent(rc);
            }
        }

        /// <summary>
        /// The handle rectangles are tested before the polygon, so a click on a handle counts as a
        /// hit even where the handle reaches outside the outline. Every hit returns the same
        /// result, and the mouse-down handler decides which handle was meant.
        /// </summary>
        protected override HitTestResult OnHitTest(HitTestArguments a)
        {
            if (HasToRenderInteractive())
            {
                if (this._originHandle.Contains(a.Point))
                {
                    return new HitTestResult(this, a.Point);
                }

                if (this._oppositeHandle.Contains(a.Point))
                {
                    return new HitTestResult(this, a.Point);
                }

                if (this._cornerXHandle.Contains(a.Point))
                {
                    return new HitTestResult(this, a.Point);
                }

                if (this._cornerYHandle.Contains(a.Point))
                {
                    return new HitTestResult(this, a.Point);
                }

                if (this._rotationHandle.Contains(a.Point))
                {
                    return new HitTestResult(this, a.Point);
                }

                if (this._skewHandle.Contains(a.Point))
                {
                    return new HitTestResult(this, a.Point);
                }
            }

            // Points outside the last rendered polygon, and not on a handle, are reported as
            // misses by returning null.
            if (!GeometryMath.IsPointInPolygon(PointAdapter.ToPoint(a.Point), new List<Point> { PointAdapter.ToPoint(this._d1), PointAdapter.ToPoint(this._d0), PointAdapter.ToPoint(this._d2), PointAdapter.ToPoint(this._d3) }))
            {
                return null;
            }

            return new HitTestResult(this, a.Point);
        }

        private void RenderInteractiveContent(IRenderContext rc)
        {
            // Handles use the shape colour forced to full opacity, so they stay visible when the
            // fill is translucent.
            OxyColor color = OxyColor.FromAColor(255, GetShapeColor());
            bool all = Constraints.HasFlag(RectangleAffineDOFConstants.All);

            if (all || Constraints.HasFlag(RectangleAffineDOFConstants.Resize))
            {
                DrawHandle(ref this._originHandle, rc, this._d1, color);
                DrawHandle(ref this._oppositeHandle, rc, this._d2, color);
                DrawHandle(ref this._cornerXHandle, rc, this._d3, color);
                DrawHandle(ref this._cornerYHandle, rc, this._d0, color);
            }

            // While any drag is active, only the corner handles are redrawn, and the rotation and
            // skew handles are hidden until mouse up resets the mode to None.
            if (this._interactionArea != DragHandle.None)
            {
                return;
            }

            if (all || Constraints.HasFlag(RectangleAffineDOFConstants.Rotation))
            {
                DrawRotationHandle(ref this._rotationHandle, rc, Transform(RotationHandlePosition.X, RotationHandlePosition.Y), color);
            }

            if (all || Constraints.HasFlag(RectangleAffineDOFConstants.Skew))
            {
                RectangleAffineShape rImpl = new RectangleAffineShape(CornerOrigin, CornerX, CornerY);
                // The skew handle is drawn turned by the shape's negated rotation in degrees,
                // matching the text orientation.
                DrawSkewHandle(ref this._skewHandle, rc, Transform(SkewHandlePosition.X, SkewHandlePosition.Y), UnitHelpers.RadToDeg(-rImpl.Rotation), color);
            }
        }

        private ScreenPoint GetCenterScreen()
        {
            return Transform(Center.X, Center.Y);
        }

        /// <summary>
        /// Returns the angle unchanged unless its signed norm is exactly ±π/2, in which case a
        /// constant 0.01 short of a quarter turn, with the norm's sign, is returned instead. Skew
        /// drags pass their result through here.
        /// </summary>
        private static double AvoidRightAngle(double angle)
        {
            // The signed norm is compared exactly, so only angles that normalise to precisely ±π/2
            // are replaced. For example, a skew snapped to 90° by the shift rounding becomes the
            // near-right constant with a positive sign.
            if (Math.Abs(UnitHelpers.RadianSignedNorm(angle)) == Math.PI / 2)
            {
                return Math.Sign(UnitHelpers.RadianSignedNorm(angle)) * 1.5607963267948965;
            }
            return angle;
        }

        #endregion

        #region Interactivity

        protected override void AttachMouseEventsForInteractive()
        {
            base.AttachMouseEventsForInteractive();
            // These locals are captured by the three handlers below and carry state from mouse
            // down through every mouse move to mouse up.
            bool canMove = false;
            bool canResize = false;
            bool canRotate = false;
            bool canSkew = false;
            RectangleAffineShape rectAffineOrig = new RectangleAffineShape();
            Point startMouse = new Point();
            // The mouse position in the screen coordinate system
            Point startMouseScreen = new Point();
            InteractiveTextAnnotation _interactiveTextAnnotaion = null;

            // rectAffineOrig holds the corners captured at mouse down. Every move resets
            // rectAffineUpdated from it and applies the total displacement or angle, so errors
            // never build up across move events.
            var createText = new Func<InteractiveTextAnnotation>(CreateText);
            
            // rectAffineUpdated is being constantly updated; rectAffineOrig is the original rectangle before move/resize.
            var rectAffineUpdated = new RectangleAffineShape();

            this.AddMouseDownHandler((s, e) =>
            {
                if (!HasToRenderInteractive())
                {
                    return;
                }

                // Constraints equal to All enables everything. Otherwise each flag is tested on
                // its own.
                if (Constraints == RectangleAffineDOFConstants.All)
                {
                    canMove = canResize = canRotate = canSkew = true;
                }
                else
                {
                    canMove = Constraints.HasFlag(RectangleAffineDOFConstants.Move);
                    canResize = Constraints.HasFlag(RectangleAffineDOFConstants.Resize);
                    canRotate = Constraints.HasFlag(RectangleAffineDOFConstants.Rotation);
                    canSkew = Constraints.HasFlag(RectangleAffineDOFConstants.Skew);
                }

                rectAffineOrig.SetCorners(this.CornerOrigin, this.CornerX, this.CornerY);
                startMouse = e.Position;
                startMouseScreen = e.ScreenPosition;

                // Handles are tested in a fixed priority order (origin, opposite, X, Y, rotate,
                // skew, then move), so where handles overlap the first match wins. If no handle is
                // hit and moving is disallowed, the mode is left unchanged.
                ScreenPoint mouseScreen = PointAdapter.ToScreenPoint(e.ScreenPosition);

                if (canResize && this._originHandle.Contains(mouseScreen))
                {
                    this._interactionArea = DragHandle.CornerOrigin;
                }
                else if (canResize && this._oppositeHandle.Contains(mouseScreen))
                {
                    this._interactionArea = DragHandle.CornerOpposite;
                }
                else if (canResize && this._cornerXHandle.Contains(mouseScreen))
                {
                    this._interactionArea = DragHandle.CornerX;
                }
                else if (canResize && this._cornerYHandle.Contains(mouseScreen))
                {
                    this._interactionArea = DragHandle.CornerY;
                }
                else if (canRotate && this._rotationHandle.Contains(mouseScreen))
                {
                    this._interactionArea = DragHandle.Rotate;
                    // Rotate and skew drags create a temporary label at the centre that shows the
                    // current angle.
                    _interactiveTextAnnotaion = createText();
                }
                else if (canSkew && this._skewHandle.Contains(mouseScreen))
                {
                    this._interactionArea = DragHandle.Skew;
                    _interactiveTextAnnotaion = createText();
                }
                else if (canMove)
                {
                    this._interactionArea = DragHandle.Move;
                }
                
                // The event is marked handled on every mouse down while interactive rendering is
                // active, even when no mode was chosen.
                e.Handled = true;
            });

            this.AddMouseMoveHandler((s, e) =>
            {
                if (this._interactionArea == DragHandle.None)
                {
                    return;
                }

                Point mousePosition = e.Position;
                // The displacement is measured from the mouse-down position, not from the previous
                // move. Dragging a corner therefore puts it at its original position plus the
                // total mouse offset.
                Vector displacement = mousePosition - startMouse;
                rectAffineUpdated.SetCorners(rectAffineOrig.CornerOrigin, rectAffineOrig.CornerX, rectAffineOrig.CornerY);

                if (this._interactionArea == DragHandle.CornerOrigin)
                {
                    rectAffineUpdated.CornerOrigin = rectAffineOrig.CornerOrigin + displacement;
                }
                else if (this._interactionArea == DragHandle.CornerOpposite)
                {
                    rectAffineUpdated.CornerOpposite = rectAffineOrig.CornerOpposite + displacement;
                }
                else if (this._interactionArea == DragHandle.CornerX)
                {
                    rectAffineUpdated.CornerX = rectAffineOrig.CornerX + displacement;
                }
                else if (this._interactionArea == DragHandle.CornerY)
                {
                    rectAffineUpdated.CornerY = rectAffineOrig.CornerY + displacement;
                }
                else if (this._interactionArea == DragHandle.Rotate)
                {
                    // Math.Atan only returns angles between −90° and 90°, and the cast truncates
                    // to whole degrees. Quadrant II or III from the helper adds 180 and quadrant
                    // IV adds 360. For diffX = −1 and diffY = 1, atan gives −45, and quadrant II
                    // turns it into 135. A zero diffX gives an infinite ratio, and atan of that is
                    // ±90°.
                    var diffY = mousePosition.Y - this.Center.Y;
                    var diffX = mousePosition.X - this.Center.X;
                    int angle = (int)UnitHelpers.RadToDeg(Math.Atan(diffY / diffX));

                    Line referenceLine = new Line(this.Center, this.Center + new Vector(5.0, 0.0));
                    Line mouseLine = new Line(this.Center, mousePosition);
                    QuadrantsHelper.Quadrant referenceQuadrant;
                    QuadrantsHelper.Quadrant quadrant;
                    QuadrantsHelper.GetLineQuadrants(referenceLine, mouseLine, out referenceQuadrant, out quadrant);
                    if (quadrant == QuadrantsHelper.Quadrant.II || quadrant == QuadrantsHelper.Quadrant.III)
                    {
                        angle += 180;
                    }
                    else if (quadrant == QuadrantsHelper.Quadrant.IV)
                    {
                        angle += 360;
                    }

                    // Shift alone, without Alt or Ctrl, snaps the angle to a multiple of 15
                    // degrees.
                    if (e.IsShiftDown && !e.IsAltDown && !e.IsControlDown)
                    {
                        int precisao = 15;
                        angle = GeometryMath.RoundToMultiple(angle, precisao);
                    }

                    _interactiveTextAnnotaion.Text = string.Format(ResourceStrings.Get(4274), angle);
                    // The rotation is applied to the shape restored from mouse down, so it sets an
                    // absolute angle rather than adding to the previous move.
                    rectAffineUpdated.Rotation = UnitHelpers.DegToRad(angle);
                }
                else if (this._interactionArea == DragHandle.Skew)
                {
                    // The mouse direction from the centre is made relative to the original
                    // rotation and offset by a quarter turn, then truncated to whole degrees.
                    // Values of 90 or more are folded down by 180. For example, atan at 30° with
                    // rotation 0 gives 120, which becomes −60.
                    double angle = (int)UnitHelpers.RadToDeg(Math.Atan((mousePosition.Y - this.Center.Y) / (mousePosition.X - this.Center.X)) - rectAffineOrig.Rotation + Math.PI / 2);
                    if (angle >= 90)
                    {
                        angle -= 180;
                    }

                    if (e.IsShiftDown && !(e.IsAltDown || e.IsControlDown))
                    {
                        int precisao = 15;
                        angle = GeometryMath.RoundToMultiple(angle, precisao);
                    }

                    // After optional snapping, the degrees are converted to radians and passed
                    // through AvoidRightAngle. The label shows the resulting value converted back
                    // to degrees.
                    angle = AvoidRightAngle(UnitHelpers.DegToRad(angle));
                    _interactiveTextAnnotaion.Text = string.Format(ResourceStrings.Get(4286), UnitHelpers.RadToDeg(angle));
                    rectAffineUpdated.Skew = angle;
                }
                else if (this._interactionArea == DragHandle.Move)
                {
                    // Moving shifts the centre of the original shape by the total displacement, so
                    // its size, rotation and skew stay unchanged.
                    rectAffineUpdated.Center = rectAffineOrig.Center + displacement;
                }

                // All four corners are copied back, including the derived opposite corner, so the
                // next render and the hit tests see one consistent shape. OnShapeChanged then
                // notifies listeners after every move step, not only at release.
                this.CornerOrigin = rectAffineUpdated.CornerOrigin;
                this.CornerX = rectAffineUpdated.CornerX;
                this.CornerY = rectAffineUpdated.CornerY;
                this.CornerOpposite = rectAffineUpdated.CornerOpposite;
                PointAdapter.InvalidatePlot(this);
                this.OnShapeChanged();
                
                e.Handled = true;
            });

            this.AddMouseUpHandler((s, e) =>
            {
                // The temporary angle label is owned by this drag and taken out of the plot's
                // annotations here. It exists only for rotate and skew drags.
                if (_interactiveTextAnnotaion != null)
                {
                    this.PlotModel.Annotations.Remove(_interactiveTextAnnotaion);
                    _interactiveTextAnnotaion = null;
                }
                
                // Resetting the mode stops further moves from editing the shape. The redraw brings
                // back the rotation and skew handles that were hidden during the drag.
                this._interactionArea = DragHandle.None;
                PointAdapter.InvalidatePlot(this);
            });
        }

        /// <summary>
        /// Creates a large, bold, light-grey label placed at the current centre and adds it to the
        /// plot model, where it stays until the mouse-up handler removes it.
        /// </summary>
        private InteractiveTextAnnotation CreateText()
        {
            var text = new InteractiveTextAnnotation();
            text.TextColor = OxyColor.FromAColor(255, OxyColors.LightGray);
            text.FontSize = 30.0;
            text.FontWeight = 700;
            text.TextHorizontalAlignment = HorizontalAlignment.Center;
            text.TextVerticalAlignment = VerticalAlignment.Middle;
            text.Rotation = 0.0;
            text.TextPosition = new DataPoint(this.Center.X, this.Center.Y);
            PlotModel.Annotations.Add(text);
            return text;
        }

        #endregion
    }
}
