using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Internal.Extensions;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Abstract base class for all graphic handles.
    /// </summary>
    public abstract class SolmetorEditHandle: ISolmetorEditHandle
    {
        #region Construction/Destruction

        /// <summary>
        /// Creates a new instance of the <see cref="SolmetorEditHandle"/> class.
        /// </summary>
        protected SolmetorEditHandle()
        { }

        /// <summary>
        /// Static constructor to initialize static fields.
        /// </summary>
        static SolmetorEditHandle()
        {
            // Cursors are loaded lazily, on first use, from embedded resources. A missing resource
            // or load failure yields Cursors.Default rather than an exception.
            sCursorAddPoint = new Lazy<Cursor>(
                () => LoadCursor("Cognex.InSight.Controls.Display.ArrowPlus.cur"));
            sCursorDelPoint = new Lazy<Cursor>(
                () => LoadCursor("Cognex.InSight.Controls.Display.ArrowMinus.cur"));
            sCursorMovePoint = new Lazy<Cursor>(
                () => LoadCursor("Cognex.InSight.Controls.Display.ArrowMove.cur"));
        }

        #endregion

        #region Public Accessors / Mutators

        /// <summary>
        /// <see cref="ISolmetorEditHandle.Adjust"/>
        /// </summary>
        public abstract void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context);

        /// <summary>
        /// <see cref="ISolmetorEditHandle.Paint"/>
        /// </summary>
        public virtual void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        { }

        /// <summary>
        /// <see cref="ISolmetorEditHandle.HitTest(SolmetorImageLocation,ISolmetorDisplayContext)"/>
        /// </summary>
        public abstract ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context);

        /// <summary>
        /// <see cref="ISolmetorEditHandle.GetLocation(ISolmetorDisplayContext)"/>
        /// </summary>
        public virtual SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
        {
            return SolmetorImageLocation.NaN;
        }

        /// <summary>
        /// <see cref="ISolmetorEditHandle.MouseAdjustStart"/>
        /// </summary>
        public virtual void MouseAdjustStart()
        {}

        /// <summary>
        /// <see cref="ISolmetorEditHandle.MouseAdjustStop"/>
        /// </summary>
        public virtual void MouseAdjustStop()
        {}

        /// <summary>
        /// <see cref="ISolmetorEditHandle.MouseDown"/>
        /// </summary>
        public virtual void MouseDown(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
        {}

        /// <summary>
        /// Returns the cursor that best descrs a mouse-over this handle's region.
        /// </summary>
        /// <param name="context">The context in which to consider the cursor (usually to switch for a mirrored image).</param>
        /// <returns>The cursor.</returns>
        public abstract Cursor GetMouseCursor(ISolmetorDisplayContext context);

        /// <summary>
        /// <see cref="ISolmetorEditHandle.HighlightInfo"/>
        /// </summary>
        public virtual ISolmetorHitTestResult HighlightInfo
        {
            get;
            set;
        }

        /// <summary>
        /// <see cref="ISolmetorEditHandle.PaintInDrag"/>
        /// </summary>
        public virtual bool PaintInDrag
        {
            get { return false; }
        }

        #endregion

        #region Internal Accessors / Mutators

        internal static Color DefaultColor
        {
            get { return SolmetorEditHandleImage.DefaultHandleColor; }
        }


        internal static Color SelectedColor
        {
            get { return SolmetorEditHandleImage.SelectedHandleColor; }
        }

        internal virtual int? Index { get; }

        #endregion

        #region Protected Member Functions

        /// <summary>
        /// Draws a normal resize handle at the given point.
        /// </summary>
        protected void DrawResizeHandle(ISolmetorImageBuffer buffer, Point pt)
        {
            SolmetorEditHandleImage.SizeHandleImage.Draw(buffer, pt);
        }

        /// <summary>
        /// Draws a highlighted resize handle at the given point.
        /// </summary>
        protected void DrawSelectedResizeHandle(ISolmetorImageBuffer buffer, Point pt)
        {
            SolmetorEditHandleImage.SelectedSizeHandleImage.Draw(buffer, pt);
        }

        /// <summary>
        /// Draws a normal circular resize handle at the given point.
        /// </summary>
        protected void DrawRoundResizeHandle(ISolmetorImageBuffer buffer, Point pt)
        {
            SolmetorEditHandleImage.RoundSizeHandleImage.Draw(buffer, pt);
        }

        /// <summary>
        /// Draws a highlighted circular resize handle at the given point.
        /// </summary>
        protected void DrawSelectedRoundResizeHandle(ISolmetorImageBuffer buffer, Point pt)
        {
            SolmetorEditHandleImage.SelectedRoundSizeHandleImage.Draw(buffer, pt);
        }

        /// <summary>
        /// Draws a normal triangular rotation handle at the given point.
        /// </summary>
        protected void DrawRotateHandle(ISolmetorImageBuffer buffer, Point pt)
        {
            SolmetorEditHandleImage.RotateHandleImage.Draw(buffer, pt);
        }

        /// <summary>
        /// Draws a bend handle at the given point.
        /// </summary>
        protected void DrawBendHandle(ISolmetorImageBuffer buffer, Point pt)
        {
            SolmetorEditHandleImage.BendHandleImage.Draw(buffer, pt);
        }

        /// <summary>
        /// Draws a filled circular grab bend handle given a radius,
        /// then edges along the edges.
        /// </summary>
        internal static void DrawFilledCircleHandle(
            ISolmetorImageBuffer buffer, PointF point, float radius, 
            Color fillColor, Color edgeColor)
        {
            // radius is used as the diameter here. The ellipse's box starts radius/2 from the
            // centre, and the outline arc uses radius/2 as its radius.
            buffer.FillEllipse(fillColor,
                               point.X - radius / 2,
                               point.Y - radius / 2,
                               radius-.5f,
                               radius-.5f);
            buffer.DrawArc(edgeColor, point.X, point.Y,
                           radius / 2, 0, 360, 1);
        }

        /// <summary>
        /// Draws a triangle "grab" handle at the given point for bend arrows.
        /// </summary>
        protected void DrawTriangleHandle(ISolmetorImageBuffer buffer, PointF pt, double angle, bool selected)
        {
            // Selected triangles are drawn 2 pixels larger, 14 instead of 12.
            float wd = selected ? (float)14.0 : (float)12.0;
            float ht = selected ? (float)14.0 : (float)12.0;

            // The angle is rounded to whole degrees so the polygon vertices do not jitter between
            // frames.
            angle = Math.Round(angle, MidpointRounding.AwayFromZero);
            var p1 = GraphicMath.OffsetPoint(pt, -ht / 2, angle);
            // The tip is repeated as the last point to close the outline explicitly.
            Point[] pts = {
                              GraphicMath.RoundPoint(GraphicMath.OffsetPoint(pt, ht / 2, angle)),
                              GraphicMath.RoundPoint(GraphicMath.OffsetPoint(p1, wd / 2, angle - 90)),
                              GraphicMath.RoundPoint(GraphicMath.OffsetPoint(p1, wd / 2, angle + 90)),
                              GraphicMath.RoundPoint(GraphicMath.OffsetPoint(pt, ht / 2, angle))
                          };

            // The buffer's Graphics must be released even if drawing throws, hence the finally
            // block.
            Graphics g = buffer.GetGraphics();
            try
            {
                using (Brush fillBrush = new SolidBrush((selected ? SelectedColor : DefaultColor)))
                {
                    g.FillPolygon(fillBrush, pts);

                    if (selected)
                    {
                        Color darkerShade = ControlPaint.DarkDark(SelectedColor);
                        using (Pen edgePen = new Pen(darkerShade))
                        {
                            g.DrawPolygon(edgePen, pts);
                        }
                    }
                }
            }
            finally
            {
                buffer.ReleaseGraphics();
            }
        }


        /// <summary>
        /// Returns whether point falls on a handle centered at point.
        /// </summary>
        /// <param name="mouse">The mouse coordinate to test</param>
        /// <param name="point">The handle coordinate to test.</param>
        /// <param name="handleScreenSize">The handle size in screen pixels.</param>
        /// <param name="context">The image display context.</param>
        /// <returns>The HitTestResult representing the hit or null for no hit.</returns>
        protected ISolmetorHitTestResult HitTestPoint(SolmetorImageLocation mouse, SolmetorImageLocation point, 
            int handleScreenSize, ISolmetorDisplayContext context)
        {
            // The screen-pixel handle size is converted to an image-space tolerance. It is
            // compared against a squared distance, which avoids a square root for misses.
            float distance = context.HitTestToleranceToSensor(handleScreenSize);
            double dist2 = GraphicMath.PointToPointDistSquared(mouse, point);
            // For tolerances below 1, the square is smaller than the tolerance itself, so the
            // larger value is kept. For example, at 0.5 the limit is 0.5 rather than 0.25, giving
            // a hit radius of about 0.71.
            double maxDist = Math.Max(distance, distance * distance);

            // The negated <= comparison also rejects a NaN distance, for example from a NaN
            // location.
            if (!(dist2 <= maxDist))
            {
                return null;
            }
            // The reported distance is the true distance, so hits can be ranked against edge hits.
            return HitTestResult.Point.Create(this, mouse, Math.Sqrt(dist2));
        }

        /// <summary>
        /// Returns whether point falls on a line segment from lineStart to lineEnd.
        /// </summary>
        /// <param name="mouse">The mouse coordinate to test</param>
        /// <param name="lineStart">The line's starting coordinate</param>
        /// <param name="lineEnd">The line's ending coordinates</param>
        /// <param name="handleScreenSize">The handle size in screen pixels.</param>
        /// <param name="context">The image display context.</param>
        /// <returns>The HitTestResult representing the hit or null for no hit.</returns>
        protected ISolmetorHitTestResult HitTestLine(SolmetorImageLocation mouse, SolmetorImageLocation lineStart, 
            SolmetorImageLocation lineEnd, int handleScreenSize, ISolmetorDisplayContext context)
        {
            double distance = GraphicMath.PointToLineSegDist(mouse, lineStart, lineEnd);
            double distanceInImage = context.HitTestToleranceToSensor(handleScreenSize);

            // Written as !(a <= b) so that NaN distances count as misses.
            if (!(distance <= distanceInImage))
            {
                return null;
            }
            return HitTestResult.Edge.Create(this, mouse, distance);
        }

        /// <summary>
        /// Returns whether point falls on a circle centered on center with a given radius.
        /// </summary>
        /// <param name="mouse">The mouse coordinate to test</param>
        /// <param name="center">The center of the circle.</param>
        /// <param name="radius">The circle's radius.</param>
        /// <param name="handleScreenSize">The handle size in screen pixels.</param>
        /// <param name="context">The image display context.</param>
        /// <returns>The HitTestResult representing the hit or null for no hit.</returns>
        protected ISolmetorHitTestResult HitTestCircle(SolmetorImageLocation mouse, SolmetorImageLocation center, 
            double radius, int handleScreenSize, ISolmetorDisplayContext context)
        {
            // Negative radii are treated as their magnitude. A hit is a mouse within tolerance of
            // the ring, not of its interior.
            radius = Math.Abs(radius);
            double distance = GraphicMath.PointToPointDist(center, mouse);

            double distFromOrigin = Math.Abs(distance - radius);
            double distanceInImage = context.HitTestToleranceToSensor(handleScreenSize);

            if (!(distFromOrigin <= distanceInImage))
            {
                return null;
            }
            return HitTestResult.Edge.Create(this, mouse, distFromOrigin);
        }

        /// <summary>
        /// Returns the bestcursor for the angle where 0 is along the X axis. If the context is not null, 
        /// returned value is in client coordinates.
        /// </summary>
        protected Cursor GetAngleCursor(double angle, ISolmetorDisplayContext context)
        {
            Cursor[] cursors = new Cursor[4] {
                                  Cursors.SizeWE,
                                  Cursors.SizeNESW,
                                  Cursors.SizeNS,
                                  Cursors.SizeNWSE
                              };
            int index;
            if (context == null)
            {
                // Angles are bucketed into 45-degree sectors centred on each axis, and opposite
                // directions share a cursor. For example, 30 degrees gives (52.5 / 45) = 1.17,
                // which truncates to 1, so SizeNESW is used. Likewise 200 degrees gives 4.94,
                // which truncates to 4, and 4 mod 4 is 0, so SizeWE is used.
                index = (int)(GraphicMath.NormalizeAngle((angle + 22.5) / 45)) % 4;
            }
            else
            {
                // The angle is first mapped to client space, so a mirrored or rotated view picks a
                // matching cursor.
                index = (int)(GraphicMath.NormalizeAngle((context.TransformClientDirection(angle) + 22.5) / 45)) % 4;
            }
            return cursors[index];
        }

        #endregion

        #region Protected Accessors / Mutators

        /// <summary>
        /// <see cref="ISolmetorEditHandle.CurrentAdjustmentString"/>
        /// </summary>
        public abstract string CurrentAdjustmentString { get; }

        /// <summary>
        /// <see cref="ISolmetorEditHandle.KeyboardEditMode"/>
        /// </summary>
        public abstract SolmetorEditFlags KeyboardEditMode { get; }

        /// <summary>
        /// Gets the cursor used over a point region in add point mode.
        /// </summary>
        protected static Cursor AddPointCursor
        {
            get
            {
                return sCursorAddPoint.Value;
            }
        }

        /// <summary>
        /// Gets the cursor used over a point region in remove point mode.
        /// </summary>
        protected static Cursor RemovePointCursor
        {
            get
            {
                return sCursorDelPoint.Value;
            }
        }

        /// <summary>
        /// Gets the cursor used over a point region in move point mode.
        /// </summary>
        protected static Cursor MovePointCursor
        {
            get
            {
                return sCursorMovePoint.Value;
            }
        }

        #endregion

        #region Private member variables

        /// <summary>
        /// Loads a cursor from the assembly's resource stream.
        /// </summary>
        private static Cursor LoadCursor(string resourceName)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream cursorStream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (cursorStream == null)
                    {
                        return Cursors.Default;
                    }

                    // The stream is rewound, when possible, before the Cursor constructor reads it.
                    if (cursorStream.CanSeek)
                    {
                        cursorStream.Position = 0;
                    }
                    return new Cursor(cursorStream);
                }
            }
            catch (Exception ex)
            {
                // Any load failure is logged and replaced by the default cursor, so handles can
                // always return a cursor.
                ExceptionHelper.LogAndDebug(ex);
                return Cursors.Default;
            }
        }

        private static readonly Lazy<Cursor> sCursorAddPoint;
        private static readonly Lazy<Cursor> sCursorMovePoint;
        private static readonly Lazy<Cursor> sCursorDelPoint;

        #endregion
    }
}
