using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using Cognex.InSight.Controls.Display.Internal.Extensions;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{

    /// <summary>
    /// The base class for all display grpahics that can be edited.
    /// </summary>
    public abstract class SolmetorEditableDisplayGraphic : SolmetorDisplayableGraphic, ISolmetorEditableDisplayGraphic
    {

        /// <summary>
        /// Create an editable display graphic.
        /// </summary>
        protected SolmetorEditableDisplayGraphic()
        {
            // Until a caller assigns EditBounds, the editable area defaults to a 640x480 rectangle
            // at the origin. Assigning an empty rectangle never replaces it.
            mEditBounds = new Rectangle( 0, 0, 640, 480 );
        }

        /// <summary>
        /// Creates an editable display graphic with editable properties.
        /// </summary>
        /// <param name="supportedEditModes">The modes that this graphic supports.</param>
        protected SolmetorEditableDisplayGraphic(SolmetorEditFlags supportedEditModes)
            : this()
        {
            // This chains to the parameterless constructor so the default edit bounds are still
            // set. The possible-mode list keeps its field initializer.
            mSupportedEditModes = supportedEditModes;
        }

        /// <summary>
        /// Create an editable display shape from a shared editable shape.
        /// </summary>
        /// <param name="graphic">The shape to copy properties from.</param>
        /// <param name="supportedEditModes">The modes that this graphic supports.</param>
        protected SolmetorEditableDisplayGraphic(SolmetorGraphic graphic, SolmetorEditFlags supportedEditModes)
            : base(graphic.Color)
        {
            // This path chains to the color base constructor rather than this(), so the default
            // edit bounds are repeated here.
            mEditBounds = new Rectangle( 0, 0, 640, 480 );
            // The stored cell location is used only while there is no Parent. See CellLocation and
            // GetLineWidth.
            mCellLocation = graphic.CellLocation;
            mSupportedEditModes = supportedEditModes;
        }

        /// <summary>
        /// Create an editable display shape from a shared editable shape.
        /// </summary>
        /// <param name="graphic">The shape to copy properties from.</param>
        /// <param name="possibleEditModes">An array of modes that it will support in constant order.</param>
        /// <param name="supportedEditModes">The modes that this graphic supports.</param>
        protected SolmetorEditableDisplayGraphic(SolmetorGraphic graphic, SolmetorEditFlags[] possibleEditModes, 
            SolmetorEditFlags supportedEditModes) : this(graphic, supportedEditModes)
        {
            // Replaces the default possible-mode order (move, size, rotate, curve). GetEditModes
            // returns modes in this array's order.
            mPossibleEditModes = possibleEditModes;
        }

        #region Abstract Members

        /// <summary>
        /// Indicates if the shape lies within its edit bounds.
        /// </summary>
        public abstract bool IsInBounds();

        /// <summary>
        /// Gets the edit handles of this shape.
        /// </summary>
        public abstract SolmetorEditHandle[] GetEditHandles();

        /// <summary>
        /// Adjusts the shape by the given offsets in the given edit mode.
        /// </summary>
        public abstract void Adjust(SolmetorEditFlags editMode, int dx, int dy);

        /// <summary>
        /// Gets the area of the shape.
        /// </summary>
        public abstract double Area
        {
            get;
        }

        /// <summary>
        /// Paints the origin of the shape for the given edit mode.
        /// </summary>
        public abstract void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode);

        /// <summary>
        /// Indicates if the shape contains the given point.
        /// </summary>
        public abstract bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context);

        /// <summary>
        /// Gets the bounding box of the shape.
        /// </summary>
        public abstract RectangleF BoundingBox
        {
            get;
        }

        /// <summary>
        /// Gets the shared graphic that this shape represents.
        /// </summary>
        public abstract SolmetorGraphic InSightGraphic
        {
            get;
        }

        /// <summary>
        /// Gets the string describing the current adjustment of the shape.
        /// </summary>
        public abstract string AdjustmentString
        {
            get;
        }

        #endregion Abstract Members

        #region Public Accessors

        /// <summary>
        /// Indicates the identifier of the cell to which this graphic belongs, if any.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get
            {
                // A child graphic reports its parent's cell, so every graphic in a hierarchy
                // resolves to one cell. The value stored on the child is ignored while a parent is
                // set.
                if (Parent != null)
                {
                    return Parent.CellLocation;
                }
                else
                {
                    return mCellLocation;
                }
            }
        }

        /// <summary>
        /// Gets the appropriate adjustment string display for this graphic.
        /// It will return either the AdjustmentString property or an override
        /// set by UpdateAdjustmentString.
        /// </summary>
        public string CurrentAdjustmentString
        {
            get
            {
                // A null override means no replacement text is set, so the shape's own
                // AdjustmentString is shown.
                if (mCurrentAdjustmentString == null)
                {
                    return AdjustmentString;
                }
                return mCurrentAdjustmentString;
            }
        }

        /// <summary>
        /// <see cref="ISolmetorEditableDisplayGraphic.UpdateAdjustmentString"/>
        /// </summary>
        /// <param name="newAdjustmentString"></param>
        void ISolmetorEditableDisplayGraphic.UpdateAdjustmentString(string newAdjustmentString)
        {
            UpdateAdjustmentString(newAdjustmentString);
        }

        /// <summary>
        /// This method is used to set a new string to replace what is in 
        /// AdjustmentString.  This is designed to be overridden in derived
        /// classes and used for displaying a different string from what is
        /// typically tracked.
        /// </summary>
        /// <param name="newAdjustmentString">The new string to display.</param>
        internal void UpdateAdjustmentString(string newAdjustmentString)
        {
            // Null and empty input both clear the override. An empty string can therefore never be
            // displayed in place of AdjustmentString.
            if ((newAdjustmentString != null) && (newAdjustmentString.Length > 0))
            {
                mCurrentAdjustmentString = newAdjustmentString;
            }
            else
            {
                mCurrentAdjustmentString = null;
            }
        }

        /// <summary>
        /// Indicates if this shape is selected for display.
        /// </summary>
        public bool Selected
        {
            get
            {
                return mSelected;
            }
            set
            {
                mSelected = value;
            }
        }

        /// <summary>
        /// Indicates if the shape is selectable for display.
        /// </summary>
        public bool Selectable
        {
            get
            {
                return mSelectable;
            }
            set
            {
                mSelectable = value;
            }
        }

        /// <summary>
        /// Indicates if the shape is highlighted for display.
        /// <seealso cref="ISolmetorEditableDisplayGraphic.Highlighted"/>
        /// </summary>
        public bool Highlighted
        {
            get
            {
                return mHighlighted;
            }
            set
            {
                mHighlighted = value;
            }
        }

        /// <summary>
        /// Indicates if the shape is automatically highlighted when it's edited.
        /// <seealso cref="ISolmetorEditableDisplayGraphic.AutoHighlight"/>
        /// </summary>
        public bool AutoHighlight
        {
            get
            {
                return mAutoHighlight;
            }
            set
            {
                mAutoHighlight = value;
            }
        }

        /// <summary>
        /// Gets or sets the parent shape.
        /// <seealso cref="ISolmetorEditableDisplayGraphic.Parent"/>
        /// </summary>
        public ISolmetorEditableDisplayGraphic Parent
        {
            get
            {
                return mParentGraphic;
            }
            set
            { 
                mParentGraphic = value;
            }
        }

        /// <summary>
        /// Gets the children graphics of this shape.
        /// <seealso cref="ISolmetorEditableDisplayGraphic.Children"/>
        /// </summary>
        public virtual ISolmetorEditableDisplayGraphic[] Children
        {
            get
            {
                // Returns a new empty array on every call, so callers may iterate it without a
                // null check.
                return new ISolmetorEditableDisplayGraphic[0];
            }
        }

        /// <summary>
        /// Determines if a graphic is inside a selected region.
        /// <seealso cref="ISolmetorEditableDisplayGraphic.IsContainedInRegion"/>
        /// </summary>
        public virtual bool IsContainedInRegion(SolmetorDisplayableRegion region)
        {
            return false;
        }

        #endregion Public Accessors

        #region Public Modifiers

        /// <summary>
        /// Gets or sets the object the shape stands for (the EZ-Builder edit range or tool output it was made from).
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Gets or sets the edit flags for this shape.
        /// </summary>
        public virtual SolmetorEditFlags EditFlags
        {
            get
            {
                return mEditFlags;
            }
            set
            {
                // Requested flags are masked with the supported modes, so unsupported bits are
                // silently dropped. For example, asking for move plus rotate on a move-only shape
                // leaves only move. By default every bit from 1 to 2047 is supported.
                mEditFlags = (value & mSupportedEditModes);
            }
        }

        /// <summary>
        /// Returns the edit modes for this shape as an array of SolmetorEditFlags.
        /// </summary>
        /// <returns>The edit modes</returns>
        public SolmetorEditFlags[] GetEditModes()
        {
            // Only modes from mPossibleEditModes that pass CanEdit are returned, in that array's
            // order. The result is empty when none are enabled.
            var list = new System.Collections.ArrayList(5);
            for (int i = 0; i < mPossibleEditModes.Length; i++)
            {
                if (CanEdit(mPossibleEditModes[i]))
                {
                    list.Add(mPossibleEditModes[i]);
                }
            }
            return (SolmetorEditFlags[]) list.ToArray(typeof(SolmetorEditFlags));
        }

        /// <summary>
        /// Indicates if keyboard editing is supported by this shape.
        /// </summary>
        /// <returns>True if keyboard editing is supported.</returns>
        public virtual bool IsKeyboardEditModeValid(SolmetorEditFlags mode)
        {
            // eNone is rejected explicitly. CanEdit(eNone) is always true, because (flags & 0) ==
            // 0.
            return ((mode != SolmetorEditFlags.None) && (CanEdit(mode)));
        }

        /// <summary>
        /// True if the graphic can be edited a certain way.  Note that this
        /// peforms a bitwise check of the edit mode against the edit flags. If
        /// you require an individual edit flag requirement you will need to 
        /// use the editflag accordingly when using bitwise val| editflag.
        /// If you need an exact match you must call mode==edit flag when using 
        /// bitwise arithmetic to compare editflags
        /// </summary>
        public bool CanEdit(SolmetorEditFlags mode)
        {
            // This requires every bit of mode to be set, not just one. A combined mode such as
            // move plus size returns true only when both flags are enabled.
            return (mEditFlags & mode) == mode;
        }

        /// <summary>
        /// Gets or sets the line width.
        /// </summary>
        public int LineWidth
        {
            get
            {
                return mLineWidth;
            }
            set
            {
                mLineWidth = value;
            }
        }

        /// <summary>
        /// Gets the size of the lines that define the shape
        /// for use in determining if the user has been able to click on a line.
        /// </summary>
        /// <param name="context">The context in which to draw.</param>
        /// <returns>The scaled line width of the shape.</returns>
        protected int GetLineWidth(ISolmetorDisplayContext context)
        {
            // sets default line width
            int lineWidth = LineWidth;
            // A zero or negative width means no width has been set. The context then supplies a
            // per-cell width, taken from the parent's cell when there is a parent.
            if (lineWidth <= 0)
            {
                if (Parent != null)
                {
                    lineWidth = context.GetLineWidth(Parent.CellLocation);
                }
                else
                {
                    lineWidth = context.GetLineWidth(mCellLocation);
                }
            }

            // if measuring highlight with a thicker base line
            if (Highlighted)
            {
                // Highlighted shapes are drawn with a thicker line, so the hit-test width doubles
                // to match. For example, a 2 becomes 4.
                lineWidth *= 2;
            }
            return lineWidth;
        }

        /// <summary>
        /// The rectangle within the shape that should be editable.
        /// </summary>
        public virtual RectangleF EditBounds
        {
            get
            {
                return mEditBounds;
            }
            set
            {
                // Empty rectangles are ignored, so EditBounds always holds the last non-empty
                // value or the 640x480 default.
                if (!value.IsEmpty)
                {
                    mEditBounds = value;
                }
            }
        }

        /// <summary>
        /// Handles when custom key commands are entered while the shape is in 
        /// focus.
        /// <seealso cref="ISolmetorEditableDisplayGraphic.CustomKeyDownHandler"/>
        /// </summary>
        public virtual bool CustomKeyDownHandler(
            [SuppressMessage(
                "Microsoft.Design",
                "CA1062:Validate arguments of public methods",
                MessageId = "1", 
                Justification = "Framework function documentation states that e cannot be null.")]
            System.Windows.Forms.KeyEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Gets the appropriate undo text to show when peforming an undo for
        /// the given edit mode.
        /// </summary>
        public virtual string GetAdjustUndoText(SolmetorEditFlags editMode)
        {
            switch (editMode)
            {
                case SolmetorEditFlags.Move:
                    return InSightDisplay.UndoEditGraphicMove;
                case SolmetorEditFlags.Size:
                    return InSightDisplay.UndoEditGraphicSize;
                case SolmetorEditFlags.Rotate:
                    return InSightDisplay.UndoEditGraphicRotation;
                case SolmetorEditFlags.Curve:
                    return InSightDisplay.UndoEditGraphicCurve;
                default:
                    // Flags without their own text, including combined flags, fall back to the
                    // generic undo text.
                    return InSightDisplay.UndoEditGraphic;
            }
        }
        #endregion Public Modifiers
        #region Protected Drawing Utilities

        /// <summary>
        /// Gets the drawing color for a display shape - must be called from 
        /// the inheriting shapes paint method.
        /// </summary>
        /// <param name="context">The image display context</param>
        /// <returns>The drawing color</returns>
        protected Color GetDrawColor(ISolmetorDisplayContext context)
        {
            Color drawColor;    
            if (Selected)
            {
                // An empty SelectedColor or Color means no per-shape override, so the context's
                // selected or unselected color is used.
                if (SelectedColor.IsEmpty)
                {
                    drawColor = context.SelectedColor;
                }
                else
                {
                    drawColor = SelectedColor;
                }
            }
            else
            {
                if (Color.IsEmpty)
                {
                    drawColor = context.UnselectedColor;
                }
                else
                {
                    drawColor = Color;
                }
            }

            return drawColor;
        }

        /// <summary>
        /// Draws a graphic origin when in move mode.
        /// </summary>
        /// <param name="buffer">The image buffer to draw into</param>
        /// <param name="pt">The origin point to highlight</param>
        /// <param name="row">The origin row</param>
        /// <param name="col">The origin column</param>
        protected void DrawMoveOrigin(ISolmetorImageBuffer buffer, Point pt, int row, int col)
        {
            // These sizes must stay in step with the marker drawn by DrawMoveOrigin(buffer, pt).
            // off is 8 + 4 + 3 = 15, the arrow-tip offset there, so the labels sit just beyond the
            // arrows.
            int dim = 8;
            int len = 4;
            int off = dim + len + 3;
            DrawMoveOrigin(buffer, pt);

            // draw the row
            var font = GetScaledFont(buffer.DefaultFont);
            // The row label is centred horizontally below the marker, at pt.Y + 20. The column
            // label sits to the right of the marker at pt.X + 22, centred vertically.
            string text = Convert.ToString(row, System.Globalization.CultureInfo.CurrentCulture);
            SizeF size = buffer.MeasureString(text, font);
            DrawOriginLabel(buffer,
                           font,
                           new Point(pt.X- (int)size.Width / 2, pt.Y+off+5),
                           text);

            // draw the column
            text = Convert.ToString(col, System.Globalization.CultureInfo.CurrentCulture);
            size = buffer.MeasureString(text, font);
            DrawOriginLabel(buffer,
                            font,
                            new Point(pt.X + off + 7, pt.Y - (int)size.Height / 2),
                            text);
        }

        /// <summary>
        /// Draws an origin point when in move mode.
        /// </summary>
        /// <param name="buffer">The image buffer to draw into</param>
        /// <param name="pt">The origin point to highlight</param>
        protected void DrawMoveOrigin(ISolmetorImageBuffer buffer, Point pt)
        {
            // With dim 8 and len 4, the yellow bars span 4 to 13 pixels from the centre, leaving a
            // 4-pixel gap in the middle. Arrow tips sit at 15 pixels.
            int dim = 8;
            int len = 4;
            int off = dim + len + 1;
            int minOff = len;
            int maxOff = dim + len;
            int arrowOff = dim + len + 3;

            // yellow line going out along x and y axii
            buffer.DrawRectangle(Color.Yellow, pt.X - off, pt.Y - 1, dim + 1, 2);
            buffer.DrawRectangle(Color.Yellow, pt.X - 1, pt.Y - off, 2, dim + 1);
            buffer.DrawRectangle(Color.Yellow, pt.X + minOff, pt.Y - 1, dim + 1, 2);
            buffer.DrawRectangle(Color.Yellow, pt.X - 1, pt.Y + minOff, 2, dim + 1);

            // yellow arrows indicating move
            buffer.DrawArrow(Color.Yellow, pt.X + arrowOff, pt.Y, 0.0, true);
            buffer.DrawArrow(Color.Yellow, pt.X, pt.Y - arrowOff, -90.0, true);
            buffer.DrawArrow(Color.Yellow, pt.X - arrowOff, pt.Y, -180.0, true);
            buffer.DrawArrow(Color.Yellow, pt.X, pt.Y + arrowOff, -270.0, true);

            // black lines along x and y axii
            buffer.DrawLine(Color.Black, pt.X + maxOff, pt.Y, pt.X+minOff, pt.Y);
            buffer.DrawLine(Color.Black, pt.X, pt.Y + maxOff, pt.X, pt.Y+minOff);
            buffer.DrawLine(Color.Black, pt.X - maxOff, pt.Y, pt.X-minOff, pt.Y);
            buffer.DrawLine(Color.Black, pt.X, pt.Y - maxOff, pt.X, pt.Y-minOff);

            // thin black arrows indicating move
            buffer.DrawArrow(Color.Black, pt.X + arrowOff, pt.Y, 0.0, false);
            buffer.DrawArrow(Color.Black, pt.X, pt.Y - arrowOff, -90.0, false);
            buffer.DrawArrow(Color.Black, pt.X - arrowOff, pt.Y, -180.0, false);
            buffer.DrawArrow(Color.Black, pt.X, pt.Y + arrowOff, -270.0, false);
        }

        /// <summary>
        /// Draws the origin when in resize edit mode.
        /// </summary>
        /// <param name="buffer">The buffer into which to draw.</param>
        /// <param name="pt">The origin point.</param>
        /// <param name="theta">The rotation angle.</param>
        /// <param name="width">The width of the shape.</param>
        /// <param name="height">The height of the shape.</param>
        protected void DrawResizeOrigin(ISolmetorImageBuffer buffer, Point pt, double theta, int width, int height)
        {
            int dim = 12;
            int len = dim + 3;
            // theta is in degrees and is converted to radians here. Y is subtracted along the
            // width axis because image rows grow downward.
            double radTheta = theta * Math.PI / 180;
            double ct = Math.Cos(radTheta);
            double st = Math.Sin(radTheta);

            // draw the resize arrow
            buffer.DrawLine(Color.Yellow, pt.X, pt.Y, 
                pt.X + GraphicMath.Round(dim * ct),
                pt.Y - GraphicMath.Round(dim * st), 3);
            // The second arm is the first arm turned 90 degrees, giving (sin, cos) as the height
            // direction.
            buffer.DrawLine(Color.Yellow, pt.X, pt.Y,
                pt.X + GraphicMath.Round(dim * st),
                pt.Y + GraphicMath.Round(dim * ct), 3);
            buffer.DrawArrow(Color.Yellow,
                             pt.X + GraphicMath.Round(len * ct),
                             pt.Y - GraphicMath.Round(len * st),
                             -theta, true);
            buffer.DrawArrow(Color.Yellow,
                             pt.X + GraphicMath.Round(len * st),
                             pt.Y + GraphicMath.Round(len * ct),
                             -theta + 90, true);
            buffer.DrawLine(Color.Black, pt.X, pt.Y, 
                pt.X + GraphicMath.Round(dim * ct),
                pt.Y - GraphicMath.Round(dim * st));
            buffer.DrawLine(Color.Black, pt.X, pt.Y,
                pt.X + GraphicMath.Round(dim * st),
                pt.Y + GraphicMath.Round(dim * ct));
            buffer.DrawArrow(Color.Black,
                             pt.X + GraphicMath.Round(len * ct),
                             pt.Y - GraphicMath.Round(len * st),
                             -theta, false);
            // This black arrow uses -theta + 90, as does its yellow partner above.
            // Keep the pair in mind when changing either one.
            buffer.DrawArrow(Color.Black,
                             pt.X + GraphicMath.Round(len * st),
                             pt.Y + GraphicMath.Round(len * ct),
                             -theta + 90, false);

            var font = GetScaledFont(buffer.DefaultFont);
            // The height label is placed past the height arrow along (st, ct). Half the text size
            // is added to the distance and then subtracted from the position, so the text box is
            // centred on that ray.
            string text = Convert.ToString(height, System.Globalization.CultureInfo.CurrentCulture);
            SizeF size = buffer.MeasureString(text, font);
            DrawOriginLabel(buffer, font,
                new Point(pt.X + GraphicMath.Round((len + 5 + size.Width / 2.0f) * st - size.Width / 2),
                pt.Y + GraphicMath.Round((len + 3 + size.Height / 2.0f) * ct - size.Height / 2)),
                text);
            // The width label is placed the same way along the width arm (ct, -st), with 7 pixels
            // of extra spacing instead of 5.
            text = Convert.ToString(width, System.Globalization.CultureInfo.CurrentCulture);
            size = buffer.MeasureString(text, font);
            DrawOriginLabel(buffer, font,
                new Point(pt.X + GraphicMath.Round((len + size.Width / 2.0f + 7) * ct - size.Width / 2),
                pt.Y + GraphicMath.Round((len + size.Height / 2.0f + 3) * -st - size.Height / 2)),
                text);


        }

        /// <summary>
        /// Draws the origin when in skew edit mode.
        /// </summary>
        /// <param name="buffer">The buffer into which to draw.</param>
        /// <param name="pt">The origin point.</param>
        /// <param name="theta">The rotation angle.</param>
        /// <param name="skew">The skew angle.</param>
        protected void DrawSkewOrigin(ISolmetorImageBuffer buffer, Point pt, double theta, double skew)
        {
            int dim = 12;
            int len = dim + 3;
            double radTheta = theta * Math.PI / 180;
            double ct0 = Math.Cos(radTheta);
            double st0 = Math.Sin(radTheta);
            // The second arm is rotated -135 degrees from the first in radians. Its Y is added
            // rather than subtracted, unlike the first arm.
            double skRadTheta = radTheta + (-135.0 * Math.PI / 180);
            double ct1 = Math.Cos(skRadTheta);
            double st1 = Math.Sin(skRadTheta);

            // draws the skew arrow
            buffer.DrawLine(Color.Yellow, pt.X, pt.Y, 
                pt.X + GraphicMath.Round(dim * ct0),
                pt.Y - GraphicMath.Round(dim * st0), 3);
            buffer.DrawLine(Color.Yellow, pt.X, pt.Y,
                pt.X + GraphicMath.Round(dim * ct1),
                pt.Y + GraphicMath.Round(dim * st1), 3);
            buffer.DrawArrow(Color.Yellow,
                             pt.X + GraphicMath.Round(len * ct0),
                             pt.Y - GraphicMath.Round(len * st0),
                             -theta, true);
            buffer.DrawArrow(Color.Yellow,
                             pt.X + GraphicMath.Round(len * ct1),
                             pt.Y + GraphicMath.Round(len * st1),
                             -theta - 135, true);
            buffer.DrawLine(Color.Black, pt.X, pt.Y, 
                pt.X + GraphicMath.Round(dim * ct0),
                pt.Y - GraphicMath.Round(dim * st0));
            buffer.DrawLine(Color.Black, pt.X, pt.Y,
                pt.X + GraphicMath.Round(dim * ct1),
                pt.Y + GraphicMath.Round(dim * st1));
            buffer.DrawArrow(Color.Black,
                             pt.X + GraphicMath.Round(len * ct0),    
                             pt.Y - GraphicMath.Round(len * st0),    
                             -theta, false);
            buffer.DrawArrow(Color.Black,
                             pt.X + GraphicMath.Round(len * ct1),    
                             pt.Y + GraphicMath.Round(len * st1),    
                             -theta - 135, false);

            // draw the skew angle label
            string text = Convert.ToString(skew, System.Globalization.CultureInfo.CurrentCulture);
            var font = GetScaledFont(buffer.DefaultFont);
            SizeF size = buffer.MeasureString(text, font);
            // The skew label sits 6 pixels beyond the skew arrow tip, centred horizontally and
            // raised by its full height.
            DrawOriginLabel(buffer, font,
                new Point(pt.X + GraphicMath.Round((len + 6) * ct1 - size.Width / 2),
                pt.Y + GraphicMath.Round((len + 6) * st1 - size.Height)),
                text);
        }

        /// <summary>
        /// Draws the origin when in rotation edit mode.
        /// </summary>
        /// <param name="buffer">The buffer into which to draw.</param>
        /// <param name="point">The origin point.</param>
        /// <param name="theta">The rotation angle.</param>
        protected void DrawRotateOrigin(ISolmetorImageBuffer buffer, Point point, int theta)
        {
            var font = GetScaledFont(buffer.DefaultFont);
            string text = Convert.ToString(theta, System.Globalization.CultureInfo.CurrentCulture);
            SizeF size = buffer.MeasureString(text, font);
            // The label is centred on the origin and drawn before the arc marker, so the arc is
            // painted over it.
            DrawOriginLabel(buffer, font,
                new Point(point.X - GraphicMath.Round(size.Width / 2), point.Y - GraphicMath.Round(size.Height / 2)),
                text);
            DrawRotateOrigin(buffer, point);
        }

        /// <summary>
        /// Draws the origin when in rotation edit mode.
        /// </summary>
        /// <param name="buffer">The buffer into which to draw.</param>
        /// <param name="point">The origin point.</param>
        protected void DrawRotateOrigin(ISolmetorImageBuffer buffer, Point point)
        {
            // dim is computed from len but is not used by the drawing below.
            int len = 10;
            int dim = 2 * len;

            // Calculate arrow head point
            const double InitialChangeAngle = 5.497787143782138;
            int arrowPointX = point.X +
                (int)(len * (double) Math.Cos(InitialChangeAngle));
            // Y is subtracted because image rows grow downward.
            int arrowPointY = point.Y -
                (int)(len * (double) Math.Sin(InitialChangeAngle));

            // Draw in bold
            buffer.DrawArrow(Color.Yellow, arrowPointX, arrowPointY, -45, true);
            // The thick yellow arc is drawn first, and the thin black arc and arrow are drawn over
            // it as an outline.
            buffer.DrawArc(Color.Yellow, point.X, point.Y, len, 45, 270, 3);

            // Draw the fine black arc over the bold one
            buffer.DrawArc(Color.Black, point.X, point.Y, len, 45, 270);

            // Draw in fine, black, on top
            buffer.DrawArrow(Color.Black, arrowPointX, arrowPointY, -45, false);
        }

        /// <summary>
        /// Draws an ID label with an indicator background.
        /// </summary>
        /// <param name="buffer">The buffer into which to draw.</param>
        /// <param name="font">The label font.</param>
        /// <param name="point">origin point of the label</param>
        /// <param name="text">the label text</param>
        protected void DrawOriginLabel(ISolmetorImageBuffer buffer, SolmetorFont font, Point point, string text)
        {
            Color fillColor = Color.Yellow;
            Color text_color = Color.Black;
            SizeF size = buffer.MeasureString(text, font);
            // The fill rectangle is padded by 1 to 3 pixels around the measured text and offset
            // one pixel down. The text is drawn 1 pixel right of point.
            var r = new Rectangle(point.X - 1, point.Y + 1,
                (int)Math.Ceiling(size.Width) + 3, (int)Math.Ceiling(size.Height) - 1);
            buffer.FillRectangle(fillColor, r);
            buffer.DrawString(text, font, text_color, point.X + 1, point.Y);
        }

        /// <summary>
        /// Gets a new font that is a scaled version of an input font.  This
        /// is only used when painting an origin for a shape.
        /// </summary>
        /// <param name="font">The font to base the new font on.</param>
        /// <returns>The new font.</returns>
        protected SolmetorFont GetScaledFont(SolmetorFont font)
        {
            // A font at 80% of the base size is built once per base family, size and style and
            // reused. For example, a 10pt default becomes 8pt.
            if (mScaledFont == null || mScaledFontSourceName != font.TextFont.Name ||
                mScaledFontSourceSize != font.TextFont.Size || mScaledFontSourceStyle != font.TextFont.Style)
            {
                if (mScaledFont != null)
                {
                    mScaledFont.Dispose();
                }
                mScaledFont = new SolmetorFont(new Font(font.TextFont.FontFamily,
                    font.TextFont.Size * (float) .8, font.TextFont.Style));
                mScaledFontSourceName = font.TextFont.Name;
                mScaledFontSourceSize = font.TextFont.Size;
                mScaledFontSourceStyle = font.TextFont.Style;
            }
            return mScaledFont;
        } 
        #endregion Protected Drawing Utilities

        #region Internal Functions

        /// <summary>
        /// Turns a point into a string that can be used to display the point.
        /// </summary>
        /// <param name="point">The point to convert.</param>
        /// <returns>The point formatted for display.</returns>
        internal static string FormatPoint(SolmetorImageLocation point)
        {
            return String.Format(InSightDisplay.EditableGraphicPointFormat,
                point.Row,
                point.Column);
        }

        /// <summary>
        /// Turns a size into a string that can be used to display the size.
        /// </summary>
        /// <param name="size">The size to convert.</param>
        /// <returns>The size formatted for display.</returns>
        internal static string FormatSize(SizeF size)
        {
            return String.Format(InSightDisplay.EditableGraphicSizeFormat,
                size.Width,
                size.Height);
        }

        /// <summary>
        /// Turns a angle into a string that can be used to display the angle.
        /// </summary>
        /// <param name="angle">The angle to convert.</param>
        /// <returns>The angle formatted for display.</returns>
        internal static string FormatAngle(float angle)
        {
            return String.Format(InSightDisplay.EditableGraphicAngleFormat,
                angle);
        }

        #endregion Internal Functions

        #region Private Member Variables

        private bool mSelected = false;
        private bool mSelectable = true;
        private SolmetorEditFlags mEditFlags = SolmetorEditFlags.None;
        private RectangleF mEditBounds;
        /// <summary>
        /// This array gives the default order that GetEditModes follows. Constructors that take an
        /// array replace it.
        /// </summary>
        private readonly SolmetorEditFlags[] mPossibleEditModes =
            new SolmetorEditFlags[] { SolmetorEditFlags.Move, SolmetorEditFlags.Size, 
                                 SolmetorEditFlags.Rotate, SolmetorEditFlags.Curve };
        /// <summary>
        /// The default supported mask has all of bits 0 to 10 set, so EditFlags keeps any of those
        /// bits until a constructor narrows the mask.
        /// </summary>
        private readonly SolmetorEditFlags mSupportedEditModes = (SolmetorEditFlags)2047;
        private readonly SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;
        protected string mCurrentAdjustmentString = null;
        private bool mHighlighted = false;
        private bool mAutoHighlight = false;
        private ISolmetorEditableDisplayGraphic mParentGraphic = null;
        private int mLineWidth = 0;
        private SolmetorFont mScaledFont;
        private string mScaledFontSourceName;
        private float mScaledFontSourceSize;
        private FontStyle mScaledFontSourceStyle;

        #endregion Private Member Variables
    }
}
