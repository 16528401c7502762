namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Cognex.InSight.Controls.Display.EZBuilder;

    /// <summary>
    /// Contains all of the fields about the offset for this job
    /// </summary>
    public class CalibrateGraphControl : UserControl
    {
        #region Members

        // Used for debug.
        private static System.Diagnostics.TraceSwitch mSwitch = new System.Diagnostics.TraceSwitch("CalibrateControl", "Trace Level");

        // Used to calculate dimensions.
        private const int mMargin = 4;
        private const int mBorderWidth = 2;
        private const int mArrowWidth = 6;
        private const string mAxisXLabel = "X+";
        private const string mAxisYLabel = "Y+";
        private Matrix mTransform;
        private float mScaleX;
        private float mScaleY;
        private Point mGraph = new Point();
        private Size mGraphSize = new Size();
        private Size mLabelSize = new Size();
        private Size mDimensionSize = new Size();
        private readonly Font mLabelFont = new Font("Arial", 9f, FontStyle.Bold);
        private readonly Font mDimensionFont = new Font("Arial", 9f);

        // Global properties.
        private bool mShowAxes = true;
        private Size mSensorSize = new Size(640, 480);
        private CalibrationType mType;
        private CalibrationShape mShape;
        private Bitmap mBkgroundImage = null;
        private string mDimensionString;

        // Fixed properties.
        private Point mCircle;
        private bool mClassicOrientation;
        private int mRadius;

        // Moving properties.
        private Point mEdge1;
        private Point mEdge2;

        // Stage properties.
        private Point mYEdge1;
        private Point mYEdge2;

        private IContainer components;

        #endregion

        #region Properties 

        /// <summary>
        /// Gets or sets the imager width.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public int ImageWidth
        {
            get { return mSensorSize.Width; }
            set
            {
                mSensorSize.Width = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the imager height.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public int ImageHeight
        {
            get { return mSensorSize.Height; }
            set
            {
                mSensorSize.Height = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the type of calibration.
        /// </summary>
        public CalibrationType Type
        {
            get { return this.mType; }
            set
            {
                this.mType = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the shape of the calibration target.
        /// </summary>
        public CalibrationShape Shape
        {
            get { return this.mShape; }
            set
            {
                this.mShape = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the background image that is displayed under everything.
        /// </summary>
        public Bitmap BkgroundImage
        {
            get { return mBkgroundImage; }
            set
            {
                // The control owns the image. The previous bitmap is disposed when it is replaced,
                // so callers must not keep using an image after handing over a new one. Assigning
                // the same bitmap again keeps the one now held.
                if (mBkgroundImage != null && mBkgroundImage != value)
                {
                    mBkgroundImage.Dispose();
                }
                mBkgroundImage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the displayed dimensions of the target.
        /// </summary>
        public string DimensionString
        {
            get { return mDimensionString; }
            set
            {
                mDimensionString = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the position of the circle.
        /// </summary>
        public Point Circle
        {
            get { return this.mCircle; }
            set
            {
                this.mCircle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets if the display is in robot orientation.
        /// </summary>
        public bool ClassicOrientation
        {
            get { return this.mClassicOrientation; }
            set
            {
                this.mClassicOrientation = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the radius of the circle.
        /// </summary>
        public int Radius
        {
            get { return this.mRadius; }
            set
            {
                this.mRadius = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the edge 1 position for the target.
        /// </summary>
        public Point Edge1
        {
            get { return this.mEdge1; }
            set
            {
                this.mEdge1 = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the edge 2 position for the target.
        /// </summary>
        public Point Edge2
        {
            get { return this.mEdge2; }
            set
            {
                this.mEdge2 = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the edge 1 position for the target when moving in y.
        /// </summary>
        public Point YEdge1
        {
            get { return this.mYEdge1; }
            set
            {
                this.mYEdge1 = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the edge 2 position for the target when moving in y.
        /// </summary>
        public Point YEdge2
        {
            get { return this.mYEdge2; }
            set
            {
                this.mYEdge2 = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets if the axes are shown on the display.
        /// </summary>
        public bool ShowAxes
        {
            get { return this.mShowAxes; }
            // Unlike the other setters this one does not invalidate, so the change appears only at
            // the next repaint.
            set { mShowAxes = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Create a new instance of a CalibrateGraphControl.
        /// </summary>
        public CalibrateGraphControl()
            : base()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Handles disposing drawing tools and bitmaps.
        /// </summary>
        private void DoDispose()
        {
            if (mBkgroundImage != null)
            {
                mBkgroundImage.Dispose();
            }
            mLabelFont.Dispose();
            mDimensionFont.Dispose();
        }

        /// <summary>
        /// Calculates the graph coordinate to screen coordinate transform.
        /// </summary>
        private void UpdateGraph()
        {
            // The Graphics created here is not disposed.
            Graphics gr = this.CreateGraphics();
            UpdateGraph(gr);
        }

        /// <summary>
        /// Called when a paint request for this control has been made.  We
        /// simply pass our graphics to the UpdateGraph function which
        /// handles all display of our control.
        /// <param name="e">Paint event arguments.</param>
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            UpdateGraph(e.Graphics);
        }

        /// <summary>
        /// Updates the graphics on the whole control.  Forces the control
        /// to update it's transform.
        /// </summary>
        /// <param name="gr">The graphics object to update the graph on.</param>
        private void UpdateGraph(Graphics gr)
        {
            CalculateDimensions(gr);

            UpdateTransform();

            // Only the scale check guards drawing, and the scale uses the whole control size, not
            // the graph area. A graph area squeezed to zero or negative size still reaches the
            // draw calls.
            if ((mScaleX > 0) && (mScaleY > 0))
            {
                DrawAxis(gr);
                DrawBorder(gr);
                DrawGraph(gr);
            }
        }

        /// <summary>
        /// Updates the transforms used to convert user coordinates to 
        /// panel coordinates.
        /// </summary>
        private void UpdateTransform()
        {
            if (mTransform != null)
            {
                mTransform.Dispose();
            }
            try
            {
                // A zero sensor width or height makes these divisions yield infinity or NaN rather
                // than throwing, and UpdateGraph then skips all drawing unless both scales are
                // positive.
                mScaleX = (float)Width / (float)mSensorSize.Width;
                mScaleY = (float)Height / (float)mSensorSize.Height;

                Rectangle SourceRect = new Rectangle(new Point(0, 0), mSensorSize);
                Point[] PanelRect = new Point[]
                {
                    new Point(mGraph.X, mGraph.Y),
                    new Point(mGraph.X + mGraphSize.Width, mGraph.Y),
                    new Point(mGraph.X, mGraph.Y + mGraphSize.Height)
                };

                // Maps the sensor rectangle onto the graph area using three corners (top-left,
                // top-right, bottom-left), so sensor (0,0) lands at mGraph. With a 640x480 sensor
                // and a 320x240 graph, sensor point (320,240) maps to (mGraph.X+160,
                // mGraph.Y+120).
                mTransform = new Matrix(SourceRect, PanelRect);
            }
            catch
            {
                // Zeroing both scales here is what suppresses drawing in UpdateGraph when the
                // matrix cannot be built, for example for an empty graph area.
                mScaleX = 0f;
                mScaleY = 0f;
                mTransform = new Matrix();
            }
        }

        /// <summary>
        /// Updates the calculations for drawing the borders and axes on the
        /// control.
        /// </summary>
        /// <param name="gr">The graphics object for measuring strings.</param>
        private void CalculateDimensions(Graphics gr)
        {
            if (gr == null)
            {
                return;
            }

            // Given the size of the control let's determine our graph's
            // area.
            // Label sizes.
            SizeF LabelSizeXF = gr.MeasureString(mAxisXLabel, mLabelFont);
            SizeF LabelSizeYF = gr.MeasureString(mAxisYLabel, mLabelFont);
            mLabelSize.Height = (int)Math.Max(LabelSizeXF.Height, LabelSizeYF.Height);
            mLabelSize.Width = (int)Math.Max(LabelSizeXF.Width, LabelSizeYF.Width);

            // Dimension string size.
            SizeF DimensionSizeF = gr.MeasureString(DimensionString, mDimensionFont);
            mDimensionSize.Height = (int)DimensionSizeF.Height;
            mDimensionSize.Width = (int)DimensionSizeF.Width;

            if (ShowAxes)
            {
                // The 12 pixels leave room left of and above the graph for the axis line, its end
                // ticks and the arrowheads, plus the label itself.
                mGraph.X = 12 + mLabelSize.Width;
                mGraph.Y = 12 + mLabelSize.Height;

                Size maxGraph = new Size();
                // Room is reserved below the graph for the dimension string and on each side for
                // the bevelled border.
                maxGraph.Height =
                    ClientSize.Height - mGraph.Y - mMargin - mDimensionSize.Height - mBorderWidth - 1;
                maxGraph.Width = ClientSize.Width - mGraph.X - mBorderWidth - 1;

                // Keeps a fixed 4:3 aspect for the graph. For example, with a 200x120 area,
                // 120/200 = 0.6 < 0.75, so height wins: the graph is 160x120.
                if (maxGraph.Height / (double)maxGraph.Width < 0.75)
                {
                    // Height is the constraining dimension!
                    mGraphSize.Height = maxGraph.Height;
                    mGraphSize.Width = (int)(mGraphSize.Height / 0.75);
                }
                else
                {
                    // Width is the constraining dimension!
                    mGraphSize.Width = maxGraph.Width;
                    mGraphSize.Height = (int)(mGraphSize.Width * 0.75);
                }
            }
            else
            {
                Size maxGraph = new Size();
                maxGraph.Height = ClientSize.Height - 1;
                maxGraph.Width = ClientSize.Width - 1;

                double ImageRatio = 1;
                double ControlRatio = 1;

                if (BkgroundImage != null)
                {
                    // These are image-to-area ratios, despite the variable names. Whichever ratio
                    // is larger is the side that must shrink the most to fit, so it decides the
                    // constraint. Without an image both stay 1, width is the constraining side,
                    // and the graph falls back to 4:3.
                    ImageRatio = (double)BkgroundImage.Width / (double)maxGraph.Width;
                    ControlRatio = (double)BkgroundImage.Height / (double)maxGraph.Height;
                }

                if (ControlRatio > ImageRatio)
                {
                    // Height is the constraining dimension!
                    mGraphSize.Height = maxGraph.Height - 4;
                    if (BkgroundImage != null)
                    {
                        // Preserves the image aspect. For example, a 640x480 image with a 300
                        // pixel height gives a width of 300*640/480 = 400.
                        mGraphSize.Width =
                            (int)(mGraphSize.Height * BkgroundImage.Width / (double)BkgroundImage.Height);
                    }
                    else
                    {
                        mGraphSize.Width = (int)(mGraphSize.Height / 0.75);
                    }
                }
                else
                {
                    // Width is the constraining dimension!
                    mGraphSize.Width = maxGraph.Width - 4;
                    if (BkgroundImage != null)
                    {
                        mGraphSize.Height =
                            (int)(mGraphSize.Width * BkgroundImage.Height / (double)BkgroundImage.Width);
                    }
                    else
                    {
                        mGraphSize.Height = (int)(mGraphSize.Width * 0.75);
                    }
                }

                // Figure out where to center the graph on the screen.
                mGraph.X = ((maxGraph.Width - mGraphSize.Width) / 2) + mBorderWidth;
                mGraph.Y = ((maxGraph.Height - mGraphSize.Height) / 2) + mBorderWidth;
            }
        }

        /// <summary>
        /// Draw the axes on the control.
        /// </summary>
        /// <param name="gr">The graphics object to draw on.</param>
        private void DrawAxis(Graphics gr)
        {
            if (!this.ShowAxes)
            {
                return;
            }

            if (gr == null)
            {
                return;
            }

            // Scaling by 1 leaves the current transform unchanged.
            gr.ScaleTransform(1, 1);
            Pen autoRemovePen = new Pen(System.Drawing.SystemColors.Control);
            Pen blackPen = new Pen(System.Drawing.Color.Black);
            SolidBrush blackBrush = new SolidBrush(System.Drawing.Color.Black);
            SolidBrush lightGrayBrush = new SolidBrush(System.Drawing.Color.Black);
            bool Enabled = this.Enabled;

            try
            {
                int x;
                int y;

                // What labels are associated with what direction?
                // Classic mode.
                String strXDir;
                String strYDir;

                // In classic orientation the labels swap, so the horizontal axis reads Y+ and the
                // vertical axis reads X+.
                if (mClassicOrientation)
                {
                    strXDir = mAxisYLabel;
                    strYDir = mAxisXLabel;
                }
                else
                {
                    strXDir = mAxisXLabel;
                    strYDir = mAxisYLabel;
                }

                x = mGraph.X + (mGraphSize.Width / 2) - (mLabelSize.Width / 2);
                y = 0;
                gr.DrawString(strXDir, mLabelFont, blackBrush, x, y);

                x = 0;
                y = mGraph.Y + (mGraphSize.Height / 2) - (mLabelSize.Height / 2);
                gr.DrawString(strYDir, mLabelFont, blackBrush, x, y);

                x = mGraph.X + (mGraphSize.Width / 2) - (mDimensionSize.Width / 2);
                y = mGraph.Y + mGraphSize.Height + mBorderWidth + mMargin;
                gr.DrawString(DimensionString, mDimensionFont, lightGrayBrush, x, y);

                // Axis-X
                Point testX1;
                Point testX2;
                Point testXArrow1;
                Point testXArrow2;

                int x_shiftY = 3;
                // The horizontal axis sits above the top border, offset by the border, the margin
                // and the tick half-height, and spans the graph plus both borders.
                testX1 = new Point(mGraph.X - mBorderWidth, mGraph.Y - mBorderWidth - mMargin - x_shiftY);
                testX2 = new Point(testX1.X + mGraphSize.Width + (2 * mBorderWidth), testX1.Y);
                testXArrow1 = new Point(testX2.X - 5, testX2.Y - x_shiftY);
                testXArrow2 = new Point(testX2.X - 5, testX2.Y + x_shiftY);

                blackPen.Width = 1;

                // X Label.
                gr.DrawLine(blackPen, testX1.X, testX1.Y - x_shiftY, testX1.X, testX1.Y + x_shiftY);
                gr.DrawLine(blackPen, testX1, testX2);
                // Anti-aliasing is on only for the diagonal arrowhead strokes, then turned off
                // again so the straight lines stay crisp.
                gr.SmoothingMode = SmoothingMode.HighQuality;
                gr.DrawLine(blackPen, testX2.X - 1, testX2.Y, testXArrow1.X, testXArrow1.Y);
                gr.DrawLine(blackPen, testX2.X - 2, testX2.Y, testXArrow1.X, testXArrow1.Y);
                gr.DrawLine(blackPen, testX2.X - 1, testX2.Y, testXArrow2.X, testXArrow2.Y);
                gr.DrawLine(blackPen, testX2.X - 2, testX2.Y, testXArrow2.X, testXArrow2.Y);
                gr.SmoothingMode = SmoothingMode.None;
                // These lines are painted in the control background colour to clear pixels between
                // the arrowhead strokes and the axis line.
                gr.DrawLine(autoRemovePen, testXArrow1.X, testXArrow1.Y + 1, testXArrow1.X, testX2.Y - 1);
                gr.DrawLine(autoRemovePen, testXArrow2.X, testXArrow2.Y - 1, testXArrow2.X, testX2.Y + 1);

                // Axis-Y
                Point testY1;
                Point testY2;
                Point testYArrow1;
                Point testYArrow2;

                int y_shiftX = 3;
                // Mirrors the horizontal axis: it sits left of the left border and runs downward,
                // with its arrowhead at the bottom.
                testY1 = new Point(mGraph.X - mBorderWidth - mMargin - y_shiftX, mGraph.Y - mBorderWidth);
                testY2 = new Point(testY1.X, testY1.Y + mGraphSize.Height + (2 * mBorderWidth));
                testYArrow1 = new Point(testY2.X + y_shiftX, testY2.Y - 5);
                testYArrow2 = new Point(testY2.X - y_shiftX, testY2.Y - 5);

                blackPen.Width = 1;

                // Y Label.
                gr.DrawLine(blackPen, testY1.X - y_shiftX, testY1.Y, testY1.X + y_shiftX, testY1.Y);
                gr.DrawLine(blackPen, testY1, testY2);
                gr.SmoothingMode = SmoothingMode.HighQuality;
                gr.DrawLine(blackPen, testY2.X, testY2.Y - 1, testYArrow1.X, testYArrow1.Y);
                gr.DrawLine(blackPen, testY2.X, testY2.Y - 2, testYArrow1.X, testYArrow1.Y);
                gr.DrawLine(blackPen, testY2.X, testY2.Y - 1, testYArrow2.X, testYArrow2.Y);
                gr.DrawLine(blackPen, testY2.X, testY2.Y - 2, testYArrow2.X, testYArrow2.Y);
                gr.SmoothingMode = SmoothingMode.None;
                gr.DrawLine(autoRemovePen, testYArrow1.X - 1, testYArrow1.Y, testY2.X + 1, testYArrow1.Y);
                gr.DrawLine(autoRemovePen, testYArrow2.X + 1, testYArrow2.Y, testY2.X - 1, testYArrow2.Y);
            }
            catch
            {
            }
            finally
            {
                autoRemovePen.Dispose();
                blackPen.Dispose();
                blackBrush.Dispose();
                lightGrayBrush.Dispose();
            }
        }

        /// <summary>
        /// Draws the background border.
        /// </summary>
        /// <param name="gr">The graphics to draw the border on.</param>
        private void DrawBorder(Graphics gr)
        {
            if (gr == null)
            {
                return;
            }

            gr.ScaleTransform(1, 1);
            Pen grayPen = new Pen(System.Drawing.SystemColors.ControlDark, 1);
            Pen grayPen2 = new Pen(System.Drawing.SystemColors.ControlDarkDark, 1);
            Pen lightPen = new Pen(System.Drawing.SystemColors.ControlLight, 1);
            Pen lightPen2 = new Pen(System.Drawing.Color.White, 1);

            try
            {
                // p1 and p2 are the outer corners of a frame that is mBorderWidth (2 pixels) wide
                // around the graph.
                Point p1 = new Point(mGraph.X - mBorderWidth, mGraph.Y - mBorderWidth);
                Point p2 = new Point(mGraph.X + mGraphSize.Width + mBorderWidth, mGraph.Y + mGraphSize.Height + mBorderWidth);

                // The dark lines go on the top and left edges and the light lines on the bottom
                // and right, giving a sunken bevel. The outer pixel uses the darker or whiter
                // shade and the inner pixel the milder one.
                gr.DrawLine(grayPen, p1.X + 1, p1.Y + 1, p2.X - 1, p1.Y + 1);
                gr.DrawLine(grayPen, p1.X + 1, p1.Y + 1, p1.X + 1, p2.Y - 1);

                gr.DrawLine(grayPen2, p1.X, p1.Y, p2.X, p1.Y);
                gr.DrawLine(grayPen2, p1.X, p1.Y, p1.X, p2.Y);

                gr.DrawLine(lightPen, p1.X + 1, p2.Y - 1, p2.X - 1, p2.Y - 1);
                gr.DrawLine(lightPen, p2.X - 1, p1.Y + 1, p2.X - 1, p2.Y - 1);

                gr.DrawLine(lightPen2, p1.X, p2.Y, p2.X, p2.Y);
                gr.DrawLine(lightPen2, p2.X, p1.Y, p2.X, p2.Y);
            }
            catch
            {
            }
            finally
            {
                grayPen.Dispose();
                grayPen2.Dispose();
                lightPen.Dispose();
                lightPen2.Dispose();
            }
        }

        /// <summary>
        /// Erase the graph to background color.
        /// </summary>
        /// <param name="gr">Graphics to draw on.</param>
        private void EraseGraph(Graphics gr)
        {
        }

        /// <summary>
        /// Draws a simple graph of the project validation point.
        /// </summary>
        /// <param name="gr">The graphics object to draw on.</param>
        private void DrawGraph(Graphics gr)
        {
            if (gr == null)
            {
                return;
            }

            Color edgeSpaceColor = System.Drawing.Color.Cyan;
            Color edgeColor = System.Drawing.Color.Red;
            Pen edgeSpacePen = new Pen(edgeSpaceColor);
            Pen edgePen = new Pen(edgeColor);

            // When the control is disabled nothing is drawn inside the border. The pens are
            // created before this early return.
            if (!Enabled)
            {
                edgeSpacePen.Dispose();
                edgePen.Dispose();
                return;
            }

            try
            {
                if (BkgroundImage != null)
                {
                    // Only do this in mode 1 & 2.
                    if (Type == CalibrationType.CalibrationRobot ||
                        Type == CalibrationType.CalibrationStage)
                    {
                        gr.DrawImage(BkgroundImage, mGraph.X, mGraph.Y, mGraphSize.Width, mGraphSize.Height);
                    }
                }

                switch (Type)
                {
                    case CalibrationType.CalibrationRobot:
                        if (Shape == CalibrationShape.Fixed)
                        {
                            // The point order is fixed, and InsureMinimumCircleSize relies on it:
                            // 0 and 1 are the bounding-box corners, 2 and 3 are the ends of the
                            // horizontal diameter, and 4 is the center.
                            Point[] circlePoints = new Point[]
                            {
                                new Point(mCircle.X - mRadius, mCircle.Y - mRadius),
                                new Point(mCircle.X + mRadius, mCircle.Y + mRadius),
                                new Point(mCircle.X - mRadius, mCircle.Y),
                                new Point(mCircle.X + mRadius, mCircle.Y),
                                new Point(mCircle.X, mCircle.Y)
                            };

                            // Circle and Radius are in sensor coordinates and become screen pixels
                            // only after this transform.
                            mTransform.TransformPoints(circlePoints);
                            // Enforces a minimum size of 7 pixels, giving a half-width of 3 (a 6
                            // pixel box) around the center, so a tiny radius stays visible.
                            this.InsureMinimumCircleSize(ref circlePoints, 7);

                            Size diameter = new Size(
                                circlePoints[1].X - circlePoints[0].X,
                                circlePoints[1].Y - circlePoints[0].Y);

                            Rectangle r = new Rectangle(
                                circlePoints[0],
                                diameter);

                            edgeSpacePen.Width = 2;

                            gr.DrawEllipse(edgeSpacePen, r);

                            Point xAxisBeg = circlePoints[2];
                            Point xAxisEnd = circlePoints[3];
                            gr.DrawLine(edgePen, xAxisBeg, xAxisEnd);
                            // Arrowheads are drawn only when the diameter is at least 18 pixels,
                            // three arrowhead widths, so that the two heads do not overlap on a
                            // small circle.
                            if (xAxisEnd.X - xAxisBeg.X >= (6 * 3))
                            {
                                Point arrow1 = new Point(xAxisBeg.X + mArrowWidth, xAxisBeg.Y + 2);
                                Point arrow2 = new Point(xAxisBeg.X + mArrowWidth, xAxisBeg.Y - 2);
                                gr.DrawLine(edgePen, xAxisBeg, arrow1);
                                gr.DrawLine(edgePen, xAxisBeg, arrow2);

                                arrow1 = new Point(xAxisEnd.X - mArrowWidth, xAxisEnd.Y - 2);
                                arrow2 = new Point(xAxisEnd.X - mArrowWidth, xAxisEnd.Y + 2);
                                gr.DrawLine(edgePen, xAxisEnd, arrow1);
                                gr.DrawLine(edgePen, xAxisEnd, arrow2);
                            }
                        }

                        if (Shape == CalibrationShape.Moving)
                        {
                            PlotEdgeGraphics(gr, edgeSpacePen, edgePen, Edge1, Edge2);
                        }

                        if (Shape == CalibrationShape.Stage)
                        {
                            PlotEdgeGraphics(gr, edgeSpacePen, edgePen, Edge1, Edge2);
                            PlotEdgeGraphics(gr, edgeSpacePen, edgePen, YEdge1, YEdge2);
                        }
                        break;

                    case CalibrationType.FieldOfView:
                        break;

                    case CalibrationType.CalibrationStage:
                        break;

                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                edgeSpacePen.Dispose();
                edgePen.Dispose();
            }
        }

        /// <summary>
        /// Plot the graphics for two edges.
        /// </summary>
        /// <param name="gr">The graphics to plot on.</param>
        /// <param name="partPen">The pen to draw with on the surface.</param>
        /// <param name="arrowPen">The arrow for the direction of travel.</param>
        /// <param name="edge1">The first edge.</param>
        /// <param name="edge2">The second edge.</param>
        private void PlotEdgeGraphics(Graphics gr, Pen partPen, Pen arrowPen, Point edge1, Point edge2)
        {
            Point[] movingPoints = new Point[]
                        {
                            new Point(edge1.X, edge1.Y),
                            new Point(edge2.X, edge2.Y)
                        };

            mTransform.TransformPoints(movingPoints);

            double angle = PointToPointAngle(movingPoints[0], movingPoints[1]);
            float angleRad = (float)((angle * Math.PI) / 180.0);
            // Offsets perpendicular to the edge-to-edge line, 4 pixels each way, so each end gets
            // a short crossbar. For a horizontal line the angle is 0, which gives dX = 0 and dY =
            // 4, a vertical tick.
            int dX = (int)(4 * Math.Sin(angleRad));
            int dY = (int)(4 * Math.Cos(angleRad));

            Point r = new Point(movingPoints[0].X - dX, movingPoints[0].Y - dY);
            Point o = new Point(movingPoints[0].X + dX, movingPoints[0].Y + dY);
            Point s = new Point(movingPoints[1].X - dX, movingPoints[1].Y - dY);
            Point p = new Point(movingPoints[1].X + dX, movingPoints[1].Y + dY);

            // This changes the width of the caller's pen, not a copy of it.
            partPen.Width = 2;
            gr.DrawLine(partPen, r, o);
            gr.DrawLine(partPen, s, p);
            gr.DrawLine(arrowPen, movingPoints[0], movingPoints[1]);
        }

        /// <summary>
        /// Find the relative angle in degrees between
        /// two points on a perfectly arranged Cartesian
        /// coordinate system.
        /// </summary>
        /// <param name="p0">First Point.</param>
        /// <param name="p1">Second Point.</param>
        /// <returns>Angle in degrees</returns>
        private double PointToPointAngle(Point p0, Point p1)
        {
            // Screen Y grows downward, so the Y difference is reversed to give a counter-clockwise
            // angle, as on Cartesian axes.
            double dAngle = Math.Atan2(p0.Y - p1.Y, p1.X - p0.X);
            return ((dAngle / Math.PI) * 180.0);
        }

        /// <summary>
        /// Insures that the minimum circle size is used drawing to the screen.
        /// </summary>
        private void InsureMinimumCircleSize(ref Point[] p, int min)
        {
            // Insure blending of radius detection.
            if (p[1].X - p[0].X < min)
            {
                int cX = p[4].X;
                int cY = p[4].Y;
                int half = (int)((float)min / 2.0);
                p[0].X = cX - half;
                p[0].Y = cY - half;
                p[1].X = cX + half;
                p[1].Y = cY + half;
                p[2].X = cX - half;
                p[2].Y = cY;
                p[3].X = cX + half;
                p[3].Y = cY;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoDispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CalibrateGraphControl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
