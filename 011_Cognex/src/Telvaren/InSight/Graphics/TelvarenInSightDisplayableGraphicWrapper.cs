/*
 * Lets a SolmetorDisplayableGraphic paint itself onto an ITelvarenSurface. Each Draw call builds
 * two adapters and passes them to the graphic's Paint method. A DisplayContextWrapper converts
 * between sensor (row, column) coordinates and client coordinates through the surface's
 * FrameToClientTransform, and it answers colour, line-width, font and text-scaling questions from
 * the cell tags. An ImageBufferWrapper turns each drawing request into a call on the same surface,
 * with a pen or brush built from the requested colour. Both adapters are made anew on every Draw,
 * so the current transform and the current ForceDashedLines value are the ones used.
 */
using System;
using System.Drawing;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;


namespace Cognex.Telvaren.InSight.Graphics
{
    /// <summary>
    /// A drawable item that leaves all placement and painting to one SolmetorDisplayableGraphic.
    /// The SolmetorGraphic goes to the base class, and the cell tags are kept so that each display
    /// context can look up cell formats.
    /// </summary>
    internal class TelvarenInSightDisplayableGraphicWrapper : TelvarenInSightGraphicBase
    {
	    /// <summary>
	    /// Presents an ITelvarenSurface as an ISolmetorDisplayContext for the length of one Paint
	    /// call. Its coordinate members convert between sensor locations and client points only
	    /// through the surface's FrameToClientTransform.
	    /// </summary>
	    private class DisplayContextWrapper : ISolmetorDisplayContext
	    {
		    /// <summary>
		    /// Each coordinate member reads FrameToClientTransform from this surface when it is
		    /// called, so no mapping is cached and a transform changed between calls is seen at
		    /// once.
		    /// </summary>
		    private ITelvarenSurface _surface;
		    /// <summary>
		    /// May be null, for example when the wrapper was built without tags; GetLineWidth and
		    /// GetTextScalingMode check for this and then return their defaults.
		    /// </summary>
		    private SolmetorCellTagCollection _cellTags;

		    public DisplayContextWrapper(ITelvarenSurface surface, SolmetorCellTagCollection cellTags)
		    {
			    _surface = surface;
			    _cellTags = cellTags;
		    }

		    public Rectangle DisplayBounds
		    {
			    get { throw new Exception("The method or operation is not implemented."); }
		    }

		    /// <summary>
		    /// Maps the point through the frame-to-client transform and rounds the result to an
		    /// integer Point with GraphicMath.RoundPoint. The screen position of the control takes
		    /// no part in this.
		    /// </summary>
		    public Point PointToScreen(Point pt)
		    {
			    TelvarenVector2F pv = _surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(pt.X, pt.Y));
			    return GraphicMath.RoundPoint(new PointF(pv.X, pv.Y));
		    }

		    public SolmetorImageLocation ClientToSensor(PointF pt)
		    {
			    // The inverse is computed from the current transform on every call. That keeps
			    // this method consistent with SensorToClient even after the surface's view has
			    // changed.
			    TelvarenVector2F pv = _surface.FrameToClientTransform.GetInverse().MapPoint(new TelvarenVector2F(pt.X, pt.Y));
			    // SolmetorImageLocation takes row first and column second, so the mapped Y goes in as
			    // the row and X as the column. Swapping these would transpose every sensor
			    // coordinate.
			    return new SolmetorImageLocation(pv.Y, pv.X);
		    }

		    public PointF SensorToClient(SolmetorImageLocation pt)
		    {
			    // This is the reverse of ClientToSensor: Column becomes X and Row becomes Y before
			    // mapping, so a location mapped to the client and back returns as the same row and
			    // column.
			    TelvarenVector2F pv = _surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(pt.Column, pt.Row));
			    return new PointF(pv.X, pv.Y);
		    }

		    /// <summary>
		    /// Only the top-left and bottom-right corners are mapped. The result is the rectangle
		    /// from the first mapped corner to the second, with width and height taken as signed
		    /// differences, so a mirroring transform gives a negative width or height.
		    /// </summary>
		    public RectangleF SensorToClient(RectangleF rect)
		    {
			    TelvarenVector2F[] pv = new TelvarenVector2F[]{new TelvarenVector2F(rect.Left, rect.Top), new TelvarenVector2F(rect.Right, rect.Bottom)};
			    _surface.FrameToClientTransform.MapPoints(pv);
			    return new RectangleF(pv[0].X, pv[0].Y, pv[1].X - pv[0].X, pv[1].Y - pv[0].Y);
		    }

		    public SolmetorImageOrientation ImageOrientation
		    {
			    get { return SolmetorImageOrientation.Normal; }
		    }

		    /// <summary>
		    /// Vectors are returned as given, with no scaling or rotation by the transform.
		    /// </summary>
		    public PointF TransformClientVector(PointF pt)
		    {
			    return pt;
		    }

		    /// <summary>
		    /// Turns an angle into client space by finding where the transform sends the unit X
		    /// vector and adding a whole quarter-turn offset for that direction. For the identity,
		    /// v is (1, 0) and the angle is returned unchanged. For a view turned so that v is (0,
		    /// 1), 90 is added; for (0, -1), 270 is added; for (-1, 0), 180 is added. Only the
		    /// dominant axis counts, so the offset is always 0, 90, 180 or 270.
		    /// </summary>
		    public double TransformClientDirection(double angle)
		    {
			    TelvarenVector2F v = _surface.FrameToClientTransform.MapVector(new TelvarenVector2F(1.0f, 0.0f));

			    // When the two components are equal in size the Y branch is taken. For example, v
			    // = (1, 1) gives angle + 90.
			    if(Math.Abs(v.X) > Math.Abs(v.Y))
			    {
				    // The negated comparison also treats a zero or NaN component as not positive,
				    // so those cases take the 180 offset.
				    if(!(v.X > 0.0f))
				    {
					    return angle + 180.0f;
				    }

				    return angle;
			    }

			    // As above, a Y component that is zero or NaN falls into the 270 offset.
			    if(!(v.Y > 0.0f))
			    {
				    return angle + 270.0f;
			    }

			    return angle + 90.0f;
		    }

		    public double TransformClientSweep(double angle)
		    {
			    // A sweep is a length, not a direction, so the quarter-turn offset does not apply
			    // to it.
			    return angle;
		    }

		    /// <summary>
		    /// The scale is the mean of the client width and height of one sensor pixel. A view
		    /// zoomed by 2 maps the 1×1 pixel to 2×2, which gives 2.0; a view stretched to 3 by 1
		    /// gives 2.0 as well.
		    /// </summary>
		    public double ImageScale
		    {
			    get
			    {
				    RectangleF pixel1 = SensorToClient(new RectangleF(0.0f, 0.0f, 1.0f, 1.0f));
				    return (pixel1.Width + pixel1.Height) / 2.0;
			    }
		    }

		    /// <summary>
		    /// Colours pass through unchanged for every cell, because a surface has no per-cell
		    /// colour rules.
		    /// </summary>
		    public Color GetDrawColor(SolmetorCellLocation location, Color color)
		    {
			    return color;
		    }

		    /// <summary>
		    /// A surface has no selection, focus or disabled cells: the cell's format (from its tag)
		    /// gives foreground and background, the control shades are the system's, and a
		    /// selection blend is none (White, as the display's own colours give for an unknown kind).
		    /// </summary>
		    public Color GetColor(SolmetorDisplayColor color, SolmetorCellLocation location, SolmetorCellTag tag)
		    {
			    // Without a tag there is no format. Foreground then falls back to Black and
			    // Background to Transparent, while the fixed colours below do not depend on the
			    // tag.
			    SolmetorCellFormat format = tag != null ? SolmetorCellFormat.FromTag(tag) : null;
			    switch (color)
			    {
				    case SolmetorDisplayColor.Foreground:
				    case SolmetorDisplayColor.ForegroundDisabled:
					    return format != null ? format.ForeColor : Color.Black;
				    case SolmetorDisplayColor.Background:
					    return format != null ? format.BackColor : Color.Transparent;
				    case SolmetorDisplayColor.Hot:
					    return Color.Orange;
				    case SolmetorDisplayColor.ControlLtHighlight:
					    return System.Drawing.SystemColors.ControlLightLight;
				    case SolmetorDisplayColor.ControlHighlight:
					    return System.Drawing.SystemColors.ControlLight;
				    case SolmetorDisplayColor.ControlShadow:
					    return System.Drawing.SystemColors.ControlDark;
				    case SolmetorDisplayColor.ControlDkShadow:
					    return System.Drawing.SystemColors.ControlDarkDark;
				    case SolmetorDisplayColor.CommentFlag:
					    return Color.Red;
				    default:
					    return Color.White;
			    }
		    }

		    /// <summary>
		    /// These two are fixed colours and do not depend on any cell.
		    /// </summary>
		    public Color SelectedColor
		    {
			    get { return Color.Red; }
		    }

		    public Color UnselectedColor
		    {
			    get { return Color.Blue; }
		    }

		    /// <summary>
		    /// A new SolmetorFont is built on every call. It is the same sans-serif font, at the
		    /// second entry of TelvarenFont.FontSizes, that the image buffer's DefaultFont returns,
		    /// whatever cell is asked about.
		    /// </summary>
		    public SolmetorFont GetGraphicCellFont(SolmetorCellLocation location)
		    {
			    return new SolmetorFont(new Font(TelvarenFont.GetSystemFontName(TelvarenFontFamily.SansSerif), TelvarenFont.FontSizes[1], FontStyle.Regular));
		    }

		    /// <summary>
		    /// The width defaults to 1 and is replaced only when the tags, the cell's tag and its
		    /// format are all present. Any missing link in that chain keeps the width at 1.
		    /// </summary>
		    public int GetLineWidth(SolmetorCellLocation location)
		    {
			    int lineWidth = 1;

			    if(_cellTags != null)
			    {
				    SolmetorCellTag tag = _cellTags[location];

				    if(tag != null)
				    {
					    SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);

					    if(format != null)
					    {
						    lineWidth = format.LineWidth;
					    }
				    }
			    }
			    
			    return lineWidth;
		    }

		    public void Invalidate()
		    {
			    throw new Exception("The method or operation is not implemented.");
		    }

		    /// <summary>
		    /// The sensor-to-client mapping of the surface as a matrix (sensor X is the column,
		    /// Y the row).
		    /// </summary>
		    public System.Drawing.Drawing2D.Matrix Transform
		    {
			    get
			    {
				    // The matrix is built from three mapped points: the origin, one column step
				    // along X and one row step along Y. For a view with zoom 2 and offset (10, 5),
				    // these map to (10, 5), (12, 5) and (10, 7), giving Matrix(2, 0, 0, 2, 10, 5).
				    // The result matches the surface mapping exactly only while that mapping is
				    // affine.
				    PointF origin = SensorToClient(new SolmetorImageLocation(0.0f, 0.0f));
				    PointF xAxis = SensorToClient(new SolmetorImageLocation(0.0f, 1.0f));
				    PointF yAxis = SensorToClient(new SolmetorImageLocation(1.0f, 0.0f));
				    return new System.Drawing.Drawing2D.Matrix(xAxis.X - origin.X, xAxis.Y - origin.Y,
					    yAxis.X - origin.X, yAxis.Y - origin.Y, origin.X, origin.Y);
			    }
		    }

		    /// <summary>
		    /// The surface draws in the graphic's own colours.
		    /// </summary>
		    public bool Monochrome
		    {
			    get { return false; }
		    }

		    /// <summary>
		    /// Like GetLineWidth: the cell format's mode, Default without one.
		    /// </summary>
		    public SolmetorCellFormat.TextScaleModeType GetTextScalingMode(SolmetorCellLocation cellLocation)
		    {
			    if(_cellTags != null)
			    {
				    SolmetorCellFormat format = SolmetorCellFormat.FromTag(_cellTags[cellLocation]);
				    if(format != null)
				    {
					    return format.TextScaleMode;
				    }
			    }
			    return SolmetorCellFormat.TextScaleModeType.Default;
		    }

		    // A surface has no spreadsheet grid, image buffers, sensor, cursor or hosted
		    // controls of a display: those members have no equivalent here.

		    public int[] RowLocations { get { throw new NotSupportedException(); } }
		    public int[] ColumnLocations { get { throw new NotSupportedException(); } }
		    public int[] UnscaledRowHeights { get { throw new NotSupportedException(); } }
		    public int[] UnscaledColumnWidths { get { throw new NotSupportedException(); } }
		    public ISolmetorImageBuffer ImageBuffer { get { throw new NotSupportedException(); } }
		    public ISolmetorImageBuffer GridBuffer { get { throw new NotSupportedException(); } }
		    public SolmetorImage Image { get { throw new NotSupportedException(); } }
		    public System.Windows.Forms.Cursor Cursor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		    public double GridScale { get { throw new NotSupportedException(); } }
		    public Rectangle CellsRectangle { get { throw new NotSupportedException(); } }
		    public Point GridToClient(Point pt) { throw new NotSupportedException(); }
		    public Rectangle GridToClient(Rectangle rect) { throw new NotSupportedException(); }
		    public bool Focused { get { throw new NotSupportedException(); } }
		    public SolmetorDisplayState State { get { throw new NotSupportedException(); } }
		    public SolmetorInSight InSight { get { throw new NotSupportedException(); } }
		    public Cognex.InSight.Controls.Display.Internal.SolmetorInSightDisplayCropScaleMode ActualCropScaleMode { get { throw new NotSupportedException(); } }
		    public Bitmap GetToolBitmap(bool selected, bool enabled) { throw new NotSupportedException(); }
		    public void InvalidateGridBufferContents() { throw new NotSupportedException(); }
		    public void EditCellValue(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted) { throw new NotSupportedException(); }
		    public void EditCellGraphic(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted) { throw new NotSupportedException(); }
		    public void EndEditCellValue() { throw new NotSupportedException(); }
		    public void ShowPopup(SolmetorCellLocation location, System.Windows.Forms.Form popupForm) { throw new NotSupportedException(); }
		    public void HidePopup(SolmetorCellLocation location, System.Windows.Forms.Form popupForm) { throw new NotSupportedException(); }
		    public void AddControl(SolmetorCellLocation cellLocation, System.Windows.Forms.Control control) { throw new NotSupportedException(); }
		    public void RemoveControl(SolmetorCellLocation cellLocation, System.Windows.Forms.Control control) { throw new NotSupportedException(); }
		    public void Link(string hostName, string destination, string cursorPosition) { throw new NotSupportedException(); }
		    public void BeginWaitingForDialog() { throw new NotSupportedException(); }
		    public string GetOpcTag(Cognex.InSight.Cell.SolmetorCell cell) { throw new NotSupportedException(); }
		    public SolmetorKeyboardState KeyboardState { get { throw new NotSupportedException(); } }
	    }

	    /// <summary>
	    /// The graphic whose Paint method does all the drawing in Draw.
	    /// </summary>
	    private SolmetorDisplayableGraphic _displayableGraphic;
	    /// <summary>
	    /// Passed unchanged to every DisplayContextWrapper; it may be null.
	    /// </summary>
	    private SolmetorCellTagCollection _cellTags;

        /// <summary>
        /// When true, every line, arc, rectangle, ellipse and polygon is drawn dashed, whatever
        /// dash style the graphic asks for. The value is copied into each new image buffer, so a
        /// change takes effect on the next Draw.
        /// </summary>
        public bool ForceDashedLines;

        /// <summary>
        /// The displayable graphic and the cell tags are only stored here. Nothing is checked, so a
        /// null disp shows up first as a failure inside Draw.
        /// </summary>
        public TelvarenInSightDisplayableGraphicWrapper(SolmetorDisplayableGraphic disp, SolmetorGraphic graphic, SolmetorCellTagCollection cellTags) : base(graphic)
        {
            _cellTags = cellTags;
            _displayableGraphic = disp;
        }

        public override void Draw(ITelvarenSurface surface)
        {
            // Both adapters are created for this one call and bound to this surface. Painting the
            // same graphic on another surface therefore uses that surface's own transform.
            _displayableGraphic.Paint(GetImageBuffer(surface), GetDisplayContext(surface));
        }

        /// <summary>
        /// The sensor graphic places itself, so the wrapper has no location to read or set, and
        /// both accessors throw NotSupportedException.
        /// </summary>
        public override TelvarenVector2F Location
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The sensor graphic positions and paints itself, so its extent is not known here: the box
        /// is empty, and hit tests of the graphics view do not pick the wrapper.
        /// </summary>
        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            return TelvarenRectangleF.Empty;
        }

        private ISolmetorDisplayContext GetDisplayContext(ITelvarenSurface surface)
        {
            return new DisplayContextWrapper(surface, _cellTags);
        }

        /// <summary>
        /// The buffer takes the current ForceDashedLines value as a copy. Changing the field during
        /// a Paint does not affect the buffer already handed out.
        /// </summary>
        private ISolmetorImageBuffer GetImageBuffer(ITelvarenSurface surface)
        {
            return new ImageBufferWrapper(surface, ForceDashedLines);
        }

        /// <summary>
        /// Presents an ITelvarenSurface as an ISolmetorImageBuffer. Each drawing overload becomes
        /// one surface call, with integer coordinates widened to floats and colours converted
        /// through their ARGB value.
        /// </summary>
        private class ImageBufferWrapper : TelvarenReferenceCountBase, ISolmetorImageBuffer
        {
            private readonly ITelvarenSurface _surface;
            private readonly bool _forceDashedLines;

            public ImageBufferWrapper(ITelvarenSurface surface, bool forcedDashedLines)
            {
                _surface = surface;
                _forceDashedLines = forcedDashedLines;
            }

            /// <summary>
            /// The requested dash style is cast by its numeric value to TelvarenDashStyle, so the
            /// two enums must keep matching values. Callers that want a solid line pass
            /// TelvarenDashStyle.Solid cast the other way, which comes back as Solid here unless
            /// dashes are forced.
            /// </summary>
            private ITelvarenPen GetPen(Color color, int lineWidth, SolmetorDashStyles dashStyle)
            {
                return TelvarenPen.Get(
                    new TelvarenColor(color.ToArgb()),
                    lineWidth, 
                    _forceDashedLines ? TelvarenDashStyle.Dash : (TelvarenDashStyle)dashStyle);
            }

            #region ISolmetorImageBuffer Members

            public SolmetorFont DefaultFont
            {
                get
                {
                    // A new SolmetorFont is made on each read. It is the same font that
                    // GetGraphicCellFont returns.
                    return new SolmetorFont(new Font(TelvarenFont.GetSystemFontName(TelvarenFontFamily.SansSerif), TelvarenFont.FontSizes[1], FontStyle.Regular));
                }
                set
                {
                    throw new Exception("The method or operation is not implemented.");
                }
            }


            /// <summary>
            /// Reads and writes go straight to the surface's ContentScale. A value set here stays
            /// on the surface after this buffer is discarded and affects later drawing on it.
            /// </summary>
            public float FontScale
            {
                get
                {
                    return _surface.ContentScale;
                }
                set
                {
                    _surface.ContentScale = value;
                }
            }

            public Size Size
            {
                get
                {
                    throw new Exception("The method or operation is not implemented.");
                }
            }

            public SolmetorPixelFormat PixelFormat
            {
                get
                {
                    throw new Exception("The method or operation is not implemented.");
                }
            }

            public SolmetorClippingRegion Clip
            {
                get
                {
                    throw new Exception("The method or operation is not implemented.");
                }
                set
                {
                    throw new Exception("The method or operation is not implemented.");
                }
            }

            public SolmetorDrawMode DrawMode
            {
                get
                {
                    throw new Exception("The method or operation is not implemented.");
                }
                set
                {
                    throw new Exception("The method or operation is not implemented.");
                }
            }

            public bool PrintBuffer
            {
                get
                {
                    throw new Exception("The method or operation is not implemented.");
                }
                set
                {
                    throw new Exception("The method or operation is not implemented.");
                }
            }

            public System.Drawing.Drawing2D.Matrix Transform
            {
                get
                {
                    // The cast assumes the surface transform is a TelvarenTransform2DLinear; any
                    // other kind throws InvalidCastException here. Its six Elements are passed in
                    // order as the matrix's six values.
                    TelvarenTransform2DLinear xform = (TelvarenTransform2DLinear)_surface.FrameToClientTransform;
                    
                    return new System.Drawing.Drawing2D.Matrix(
                        xform.Elements[0], xform.Elements[1], 
                        xform.Elements[2], xform.Elements[3],
                        xform.Elements[4], xform.Elements[5]);
                }
                set
                {
                    throw new Exception("The method or operation is not implemented.");
                }
            }

            public Color GetPixel(int x, int y)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void SetPixel(int x, int y, Color color)
            {
                // A single pixel is drawn as a zero-length solid line, one unit wide, from (x, y)
                // to (x, y).
                _surface.DrawLine(GetPen(color, 1, (SolmetorDashStyles)TelvarenDashStyle.Solid), new TelvarenLineSegment(x, y, x, y));
            }

            public void ReadPixels(Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void WritePixels(Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void ReadPixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void WritePixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void StreamPixels(System.IO.Stream stream, bool readFromStream, SolmetorPixelFormat rawPixelFormat, Rectangle region)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public object GetNativeStorage()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void ReleaseNativeStorage(object storage)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void ReleaseMemoryPtr()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public Array GetPixels(int dimensions)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public System.Drawing.Graphics GetGraphics()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void ReleaseGraphics()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void ReplacePixels(Rectangle rect, Color colorMatch, Color colorReplace)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void ReplaceGrayValues(Rectangle rect, Color[] colors)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public System.Drawing.Bitmap ToBitmap()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public System.Drawing.Bitmap CreateBitmap()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void CopyTo(IntPtr hdc, Rectangle destination, Point source)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void WriteBitmap(ref System.IO.Stream stm, SolmetorPixelFormat format)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public ISolmetorImageBuffer Transpose(SolmetorImageOrientation orientation)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void DrawLine(Color color, int x1, int y1, int x2, int y2)
            {
                // The three DrawLine overloads differ only in the width and dash style they pass
                // to GetPen. This one uses width 1, and the next one keeps the line solid.
                _surface.DrawLine(GetPen(color, 1, (SolmetorDashStyles)TelvarenDashStyle.Solid), new TelvarenLineSegment(new TelvarenVector2F(x1, y1), new TelvarenVector2F(x2, y2)));
            }

            public void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth)
            {
                _surface.DrawLine(GetPen(color, lineWidth, (SolmetorDashStyles)TelvarenDashStyle.Solid), new TelvarenLineSegment(new TelvarenVector2F(x1, y1), new TelvarenVector2F(x2, y2)));

            }

            public void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth, SolmetorDashStyles dashStyle)
            {
                _surface.DrawLine(GetPen(color, lineWidth, dashStyle), new TelvarenLineSegment(new TelvarenVector2F(x1, y1), new TelvarenVector2F(x2, y2)));
            }

            /// <summary>
            /// The points are read as pairs, each pair forming one separate segment, not a
            /// connected path. For example, points A, B, C, D draw the segments AB and CD.
            /// </summary>
            public void DrawLines(Color color, Point[] points, int lineWidth)
            {
                // Integer division drops an odd final point. Five points give two segments, and
                // the fifth point is not drawn.
                TelvarenLineSegment[] segs = new TelvarenLineSegment[points.Length / 2];

                for(int i=0; i < segs.Length; i++)
                {
                    segs[i] = new TelvarenLineSegment(new TelvarenVector2F(points[i * 2].X, points[i * 2].Y), new TelvarenVector2F(points[i * 2 + 1].X, points[i * 2 + 1].Y));
                }

                _surface.DrawLines(GetPen(color, lineWidth, (SolmetorDashStyles)TelvarenDashStyle.Solid), segs);
            }
            
            public void DrawLines(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle)
            {
                TelvarenLineSegment[] segs = new TelvarenLineSegment[points.Length / 2];

                for (int i = 0; i < segs.Length; i++)
                {
                    segs[i] = new TelvarenLineSegment(new TelvarenVector2F(points[i * 2].X, points[i * 2].Y), new TelvarenVector2F(points[i * 2 + 1].X, points[i * 2 + 1].Y));
                }

                _surface.DrawLines(GetPen(color, lineWidth, dashStyle), segs);
            }

            public void DrawArc(Color color, float cx, float cy, float radius, float startAngle, float sweepAngle)
            {
                // Both angles are negated before the surface arc is built, which reverses the
                // turning direction. A request of start 30 and sweep 90 reaches the surface as -30
                // and -90. The other two overloads do the same and add only a line width and a
                // dash style.
                _surface.DrawArc(GetPen(color, 1, (SolmetorDashStyles)TelvarenDashStyle.Solid), new TelvarenArc(new TelvarenVector2F(cx, cy), radius, -startAngle, -sweepAngle));
            }

            public void DrawArc(Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth)
            {
                _surface.DrawArc(GetPen(color, lineWidth, (SolmetorDashStyles)TelvarenDashStyle.Solid), new TelvarenArc(new TelvarenVector2F(cx, cy), radius, -startAngle, -sweepAngle));
            }

            public void DrawArc(Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth, SolmetorDashStyles dashStyle)
            {
                _surface.DrawArc(GetPen(color, lineWidth, dashStyle), new TelvarenArc(new TelvarenVector2F(cx, cy), radius, -startAngle, -sweepAngle));
            }

            public void DrawRectangle(Color color, Rectangle rect)
            {
                // The integer Rectangle is turned into a TelvarenRectangleF by its explicit
                // conversion. The other overloads build the same rectangle from x, y, width and
                // height.
                _surface.DrawRectangle(GetPen(color, 1,(SolmetorDashStyles) TelvarenDashStyle.Solid), (TelvarenRectangleF)rect);
            }

            public void DrawRectangle(Color color, int x, int y, int width, int height)
            {
                _surface.DrawRectangle(GetPen(color, 1,(SolmetorDashStyles) TelvarenDashStyle.Solid), new TelvarenRectangleF(x, y, width, height));
            }

            public void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth)
            {
                _surface.DrawRectangle(GetPen(color, lineWidth,(SolmetorDashStyles) TelvarenDashStyle.Solid), new TelvarenRectangleF(x, y, width, height));
            }

            public void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth, SolmetorDashStyles dashStyle)
            {
                _surface.DrawRectangle(GetPen(color, lineWidth, dashStyle), new TelvarenRectangleF(x, y, width, height));
            }

            public void Draw3DRectangle(Rectangle rect)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void Draw3DRectangle(Color fillColor, Rectangle rect)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void Draw3DRectangle(Color fillColor, Color lightColor, Color lightLightColor, Color darkColor, Color darkDarkColor, Rectangle rect)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void FillRectangle(Color color, Rectangle rect)
            {
                // The brush lives only for this one fill and is disposed by the using block when
                // the call returns.
                using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(color.ToArgb())))
                {
                    _surface.FillRectangle(brush, (TelvarenRectangleF)rect);
                }
            }

            public void DrawEllipse(Color color, float x, float y, float width, float height)
            {
                using (ITelvarenPen pen = GetPen(color, 1, (SolmetorDashStyles)TelvarenDashStyle.Solid))
                {
                    // The surface ellipse is built from the centre of the given bounds.
                    _surface.DrawEllipse(pen, new TelvarenEllipse(x + (width / 2.0f), y + (height / 2.0f), width, height));
                }
            }

            public void DrawEllipse(Color color, float x, float y, float width, float height, int lineWidth)
            {
                // As in the overload above, the bounds are changed to a centre. For example, x 10,
                // y 20, width 40 and height 10 give centre (30, 25) with the same width and
                // height.
                using (ITelvarenPen pen = GetPen(color, lineWidth, (SolmetorDashStyles)TelvarenDashStyle.Solid))
                {
                    _surface.DrawEllipse(pen, new TelvarenEllipse(x + (width / 2.0f), y + (height / 2.0f), width, height));
                }
            }

            public void FillEllipse(Color color, float x, float y, float width, float height)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(color.ToArgb())))
                {
                    // The fill uses the same bounds-to-centre conversion as DrawEllipse, so a
                    // filled ellipse and its outline drawn with the same arguments line up.
                    _surface.FillEllipse(brush, new TelvarenEllipse(x + (width / 2.0f), y + (height / 2.0f), width, height));
                }
            }

            public SizeF MeasureString(string s)
            {
                // All four measuring overloads use TelvarenFonts.SansSerif1, whatever font or
                // symbol flag is passed. This is the same font every DrawString overload draws
                // with, so measured and drawn sizes match.
                TelvarenVector2F size = _surface.MeasureString(s, TelvarenFonts.SansSerif1);
                return new SizeF(size.X, size.Y);
            }

            public SizeF MeasureString(string s, SolmetorFont font)
            {
                TelvarenVector2F size = _surface.MeasureString(s, TelvarenFonts.SansSerif1);
                return new SizeF(size.X, size.Y);
            }

            public SizeF MeasureString(string s, SolmetorFont font, bool symbols)
            {
                TelvarenVector2F size = _surface.MeasureString(s, TelvarenFonts.SansSerif1);
                return new SizeF(size.X, size.Y);
            }

            public SizeF MeasureInSightString(string s, SolmetorFont font)
            {
                TelvarenVector2F size = _surface.MeasureString(s, TelvarenFonts.SansSerif1);
                return new SizeF(size.X, size.Y);
            }

            public void DrawString(string s, Color foreColor, int x, int y)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(foreColor.ToArgb())))
                {
                    // Drawing at a point uses a 9999 by 9999 layout box anchored at (x, y). The
                    // text then starts at that point and is not cut short by the box.
                    _surface.DrawString(s, TelvarenFonts.SansSerif1, brush, new TelvarenRectangleF(x, y, 9999.0f, 9999.0f), default(TelvarenStringFormat));
                }            
            }

            public void DrawString(string s, Color foreColor, Rectangle rect)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(foreColor.ToArgb())))
                {
                    // The text is laid out inside the given rectangle, converted to a
                    // TelvarenRectangleF, using the default TelvarenStringFormat.
                    _surface.DrawString(s, TelvarenFonts.SansSerif1, brush, (TelvarenRectangleF)rect, default(TelvarenStringFormat));
                }            
            }

            public void DrawString(string s, Color foreColor, Color backColor, Rectangle rect)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(foreColor.ToArgb())))
                {
                    _surface.DrawString(s, TelvarenFonts.SansSerif1, brush, (TelvarenRectangleF)rect, default(TelvarenStringFormat));
                }            
            }

            public void DrawString(string s, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(foreColor.ToArgb())))
                {
                    _surface.DrawString(s, TelvarenFonts.SansSerif1, brush, (TelvarenRectangleF)rect, default(TelvarenStringFormat));
                }
            }

            public void DrawString(string s, SolmetorFont font, Color foreColor, Rectangle rect)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(foreColor.ToArgb())))
                {
                    _surface.DrawString(s, TelvarenFonts.SansSerif1, brush, (TelvarenRectangleF)rect, default(TelvarenStringFormat));
                }            
            }

            public void DrawString(string s, SolmetorFont font, Color foreColor, int x, int y)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(foreColor.ToArgb())))
                {
                    _surface.DrawString(s, TelvarenFonts.SansSerif1, brush, new TelvarenRectangleF(x, y, 9999.0f, 9999.0f), default(TelvarenStringFormat));
                }            
            }

            public void DrawString(string s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(foreColor.ToArgb())))
                {
                    _surface.DrawString(s, TelvarenFonts.SansSerif1, brush, (TelvarenRectangleF)rect, default(TelvarenStringFormat));
                }
            }

            public void DrawRtf(string rtf, Rectangle rect)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void DrawImage(SolmetorImage image, Rectangle destRect, Rectangle sourceRect)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void DrawArrow(Color color, int x, int y, double angle, bool large)
            {
                // The arrow's position, angle and size flag go unchanged to the surface, and the
                // arrow is drawn with a solid pen one unit wide.
                _surface.DrawArrow(GetPen(color, 1, (SolmetorDashStyles)TelvarenDashStyle.Solid), x, y, angle, large);
            }

            public void DrawPolygon(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle)
            {
                // Each integer point is copied into a float vector in the same order, and the
                // array goes to the surface with the pen from GetPen. The other two overloads
                // differ only in width and dash style.
                TelvarenVector2F[] telvarenPoints = new TelvarenVector2F[points.Length];

                for (int i = 0; i < points.Length; i++)
                {
                    telvarenPoints[i] = new TelvarenVector2F(points[i].X, points[i].Y);
                }

                _surface.DrawPolygon(null,
                    GetPen(color, lineWidth, dashStyle), null, telvarenPoints);
            }

            public void DrawPolygon(Color color, Point[] points, int lineWidth)
            {
                TelvarenVector2F[] telvarenPoints = new TelvarenVector2F[points.Length];

                for (int i = 0; i < points.Length; i++)
                {
                    telvarenPoints[i] = new TelvarenVector2F(points[i].X, points[i].Y);
                }

                _surface.DrawPolygon(null, 
                    GetPen(color, lineWidth, (SolmetorDashStyles)TelvarenDashStyle.Solid), null, telvarenPoints);
            }

            public void DrawPolygon(Color color, Point[] points)
            {
                TelvarenVector2F[] telvarenPoints = new TelvarenVector2F[points.Length];

                for (int i = 0; i < points.Length; i++)
                {
                    telvarenPoints[i] = new TelvarenVector2F(points[i].X, points[i].Y);
                }

                _surface.DrawPolygon(null,
                    GetPen(color, 1, (SolmetorDashStyles)TelvarenDashStyle.Solid), null, telvarenPoints);
            }


			public object ToPicture()
			{
				throw new System.NotSupportedException();
			}

			public void Save(string fileName)
			{
				throw new System.NotSupportedException();
			}

			public void DrawImageTransparent(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect, Color transparencyKey)
			{
				throw new System.NotSupportedException();
			}

			public void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, Point sourcePoing)
			{
				throw new System.NotSupportedException();
			}

			public float DefaultFontScale
			{
				get
				{
					throw new System.NotSupportedException();
				}
			}
            #endregion
        }


    }
}
