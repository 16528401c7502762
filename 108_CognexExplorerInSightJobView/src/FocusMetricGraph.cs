/*
 * A Windows Forms control that draws a horizontal bar whose filled width shows where a value lies
 * between a minimum and a maximum. Setting the value or either bound keeps the value inside the
 * range and calls Invalidate, which leads to a repaint through the Paint handler wired in
 * InitializeComponent. Each paint builds a rounded-rectangle path from the client size and strokes
 * it as a gray outline. It then fills a vertical-gradient rectangle clipped to that same path,
 * with its width scaled by the value's fraction of the range.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cognex.Explorer.InSight.JobView
{
    public class FocusMetricGraph : UserControl
    {
        private float mFocusMetric = 0;
        private float mMaximum = 100;
        private float mMinimum = 0;

        /// <summary>
        /// Pixels each corner is cut in from the edges; with a 395x33 client area the top edge runs
        /// from x=3 to x=391.
        /// </summary>
        const int CornerDistance = 3;

        readonly Color mBarColor = Color.Green;
        /// <summary>
        /// Half-transparent dark green; with vertical gradient mode the fill runs from this color
        /// at the top to solid green at the bottom.
        /// </summary>
        readonly Color mBarGradientColor = Color.FromArgb(128, Color.DarkGreen);
        readonly Color mBorderColor = Color.FromArgb(128, 128, 128);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The value that is displayed on the graph.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Description("The value that is displayed on the graph.")]
        public float FocusMetric
        {
            get { return mFocusMetric; }
            set
            {
                // Out-of-range values are clamped rather than rejected; with Minimum 0 and Maximum
                // 100, a value of 130 becomes Min(130,100)=100, then Max(100,0)=100.
                if (value > Maximum || value < Minimum)
                {
                    value = Math.Max(Math.Min(value, Maximum), Minimum);
                }

                mFocusMetric = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The maximum value for the FocusMetric property.
        /// </summary>
        [System.ComponentModel.Description("The maximum value for the FocusMetric property.")]
        [System.ComponentModel.DefaultValue(100)]
        public float Maximum
        {
            get { return mMaximum; }
            set
            {
                mMaximum = value;
                // Lowering the bound below the current value pulls the value down through the
                // FocusMetric setter, so it is clamped and repainted there too.
                if (mFocusMetric > Maximum)
                {
                    FocusMetric = Maximum;
                }

                Invalidate();
            }
        }
        /// <summary>
        /// The minimum value for the FocusMetric property.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Description("The minimum value for the FocusMetric property.")]
        public float Minimum
        {
            get { return mMinimum; }
            set
            {
                mMinimum = value;
                // Raising the bound above the current value pushes the value up through the
                // FocusMetric setter.
                if (mFocusMetric < Minimum)
                {
                    FocusMetric = Minimum;
                }

                Invalidate();
            }
        }

        public FocusMetricGraph()
        {
            InitializeComponent();
            InitializeProperties();
        }

        private void InitializeProperties()
        {
            // All drawing is done by this control's Paint handler, off-screen, and without a
            // separate background erase. The whole control is invalidated on resize, and the
            // Transparent BackColor set in InitializeComponent is accepted.
            SetStyle(ControlStyles.UserPaint
                    | ControlStyles.ResizeRedraw
                    | ControlStyles.Selectable
                    | ControlStyles.SupportsTransparentBackColor
                    | ControlStyles.AllPaintingInWmPaint
                    | ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Create a rounded-corner path with the bounds of the control.
        /// </summary>
        /// <returns>The created rounded-corner path.</returns>
        private GraphicsPath CreateBarPath()
        {
            // The path always spans the whole client area regardless of the value, so the border
            // and the fill clip share one outline.
            GraphicsPath oPath = new GraphicsPath();

            int left = 0;
            int top = 0;

            // Right and bottom are pulled in one pixel because Width and Height lie just past the
            // last pixel, so the stroked outline stays inside the control.
            int right = 1;
            int bottom = 1;

            Point topLeftStart = new Point(left, top);

            Point ptPoint1 = new Point(topLeftStart.X, topLeftStart.Y + CornerDistance);
            Point ptPoint2 = new Point(topLeftStart.X + CornerDistance, topLeftStart.Y);

            Point topRightStart = new Point(ClientSize.Width - right, top);

            Point ptPoint3 = new Point(topRightStart.X, topRightStart.Y + CornerDistance);
            Point ptPoint4 = new Point(topRightStart.X - CornerDistance, topRightStart.Y);

            Point botRightStart = new Point(ClientSize.Width - right, ClientSize.Height - bottom);

            Point ptPoint5 = new Point(botRightStart.X, botRightStart.Y - CornerDistance);
            Point ptPoint6 = new Point(botRightStart.X - CornerDistance, botRightStart.Y);

            Point botLeftStart = new Point(left, ClientSize.Height - bottom);

            Point ptPoint7 = new Point(botLeftStart.X, botLeftStart.Y - CornerDistance);
            Point ptPoint8 = new Point(botLeftStart.X + CornerDistance, botLeftStart.Y);

            // Traced clockwise from the left edge. Each corner is a Bezier whose first two control
            // points coincide and whose third is the square corner. CloseAllFigures adds the left
            // edge from ptPoint7 back to ptPoint1.
            oPath.AddBezier(ptPoint1, ptPoint1, topLeftStart, ptPoint2);
            oPath.AddLine(ptPoint2, ptPoint4);
            oPath.AddBezier(ptPoint4, ptPoint4, topRightStart, ptPoint3);
            oPath.AddLine(ptPoint3, ptPoint5);
            oPath.AddBezier(ptPoint5, ptPoint5, botRightStart, ptPoint6);
            oPath.AddLine(ptPoint6, ptPoint8);
            oPath.AddBezier(ptPoint8, ptPoint8, botLeftStart, ptPoint7);
            oPath.CloseAllFigures();

            return oPath;
        }

        private float CalculatePercent()
        {
            // Fraction of the range the value covers; with Minimum 20, Maximum 60 and value 30,
            // (30-20)/(60-20) = 0.25.
            return (mFocusMetric - mMinimum) / (mMaximum - mMinimum);
        }

        /// <summary>
        /// Called when it is necessary to redraw the control.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Information about the event.</param>
        private void OnPaintProgressBar(object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            // Antialiasing smooths the small Bezier corners of the outline and the clip.
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            graph.InterpolationMode = InterpolationMode.HighQualityBicubic;

            try
            {
                // The border is drawn first and the bar second, so the fill is painted over the
                // outline inside the clip. Any exception from either step is caught and ignored.
                DrawBorder(e);
                DrawBar(e);
            }
            catch
            {
            }
        }

        private void DrawBar(PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            // Full height, width scaled by the fraction; a 395-pixel-wide control at 0.25 gets a
            // 98.75-pixel bar.
            RectangleF barRect = new RectangleF(0, 0, (float)ClientSize.Width * CalculatePercent(), ClientSize.Height);

            // A value at Minimum gives zero width, and nothing is filled.
            if (barRect.Width == 0)
            {
                return;
            }

            GraphicsPath newPathRoundRect = CreateBarPath();

            LinearGradientBrush brush;
            using (newPathRoundRect)
            {
                brush = new LinearGradientBrush(barRect, mBarGradientColor, mBarColor, LinearGradientMode.Vertical);

                // Clipping to the rounded path rounds the bar's left corners, and its right
                // corners only at full width; a partial bar ends square.
                graph.SetClip(newPathRoundRect);
                graph.FillRectangle(brush, barRect);

                brush.Dispose();
                // The clip is reset so later drawing on the same Graphics is not confined to the
                // path.
                graph.ResetClip();
            }
        }

        private void DrawBorder(PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            using (GraphicsPath newPathRoundRect = CreateBarPath())
            {
                Pen pen = new Pen(mBorderColor);
                graph.DrawPath(pen, newPathRoundRect);
                pen.Dispose();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, not on the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FocusMetricGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "FocusMetricGraph";
            this.Size = new System.Drawing.Size(395, 33);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintProgressBar);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
