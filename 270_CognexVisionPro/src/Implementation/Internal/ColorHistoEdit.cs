/*
 * A WinForms control that edits one plane of a CogPlaneRange. It paints the plane's histogram with
 * the accepted range, the softness ramps and a nominal marker, and it lets the user change
 * LowTolerance, HighTolerance and Softness either in three numeric boxes or by dragging handles on
 * the chart. Assigning Range subscribes to the range's Changed event; Range_Changed then reloads
 * the boxes through refresh, repaints and raises RangeChanged. The updating_ flag and the drag
 * mode keep refresh's own writes to the boxes from being sent back into the range. Positions are
 * held in histogram units and wrapped into 0 to 255, and the Paint handler sets hScale_ and
 * vScale_, which the draw helpers use to turn those units into pixels.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro.ColorSegmenter.Implementation.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// User control made of a histogram picture box on the left and a limits group box on the
    /// right. It takes a Histogram array and a CogPlaneRange from its host and writes edits back
    /// into the range through UpdateWithClipping. HistoSettingsChanged is raised after an edit in a
    /// box and once at the end of a drag. RangeChanged is raised on every Changed event from the
    /// range.
    /// </summary>
    [Obsolete("This class is obsolete.  Please use ColorHistoEditV2 instead.")]		
    public class ColorHistoEdit : UserControl
    {
        System.Windows.Forms.GroupBox gbControl;
        System.ComponentModel.IContainer components;
        GroupBox gbLimits;
        Label lblMin;
        NumericUpDown nbMin;
        Label lblMax;
        NumericUpDown nbMax;
        Label lblSlope;
        NumericUpDown nbSlope;
        private Cognex.VisionPro.CogPlaneRange range_;
        /// <summary>
        /// True while refresh writes range values into the numeric boxes. It makes minMax__changed
        /// ignore the ValueChanged events caused by those writes, so they are not applied back to
        /// the range.
        /// </summary>
        bool updating_;
        /// <summary>
        /// Pixels per histogram bin horizontally. The Paint handler sets it before any draw helper
        /// runs, so the helpers are only valid when called from that handler.
        /// </summary>
        double hScale_;
        /// <summary>
        /// Pixels per histogram count vertically, chosen so the tallest bin just fits. It stays 1.0
        /// when there is no histogram or every bin is zero.
        /// </summary>
        double vScale_;
        private Label label1;
        private TextBox edMean;
        /// <summary>
        /// Which boundary the current mouse drag moves. It is None when no drag is in progress.
        /// </summary>
        enum HistoEditMode
        {
            None,
            DragMin,
            DragMax,
            DragSlopeMin,
            DragSlopeMax
        }
        /// <summary>
        /// Set in pbHist_MouseDown and reset in pbHist_MouseUp. While it is not None,
        /// pbHist_MouseMove edits the range and minMax__changed ignores the boxes.
        /// </summary>
        HistoEditMode mode_;
        /// <summary>
        /// Pointer position at the previous mouse event, in histogram units rather than pixels.
        /// Each drag step applies only the difference from this value, and then stores the new
        /// position here.
        /// </summary>
        double lastX_;
        /// <summary>
        /// The draggable handle found near the pointer. The two range handles sit in the top band
        /// of the chart and the two slope handles sit in the bottom band.
        /// </summary>
        enum HandleDefs
        {
            None,
            MinSlope,
            MinRange,
            MaxRange,
            MaxSlope
        }
        private bool logarithmic_;
        private int[] histogram_;
        /// <summary>
        /// Histogram of log-scaled counts with exactly 256 entries. The Paint handler uses it
        /// instead of histogram_ when Logarithmic is set.
        /// </summary>
        private int[] logHist_;
        
        public ColorHistoEdit()
        {
            InitializeComponent();
            localizeGUI();
            updating_ = false;
            // Allocated once with 256 entries. setupLogarithmic refills this same array and never
            // reallocates it.
            logHist_ = new int[256];
        }

        private ToolTip toolTip1;
        private CogElectricProvider cogElectricProvider1;
        private Panel panel1;
        private PictureBox pbHist;
        /// <summary>
        /// Pixels kept below the chart baseline for the tick labels and the colour bar. Every
        /// vertical coordinate is measured up from pbHist.Height minus this value.
        /// </summary>
        private const int HIST_BOTTOM = 13;
        

        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                // Removing the handler drops the range's reference to this control, so a range
                // that outlives the control no longer calls into it.
                if (range_ != null)
                    range_.Changed -= new Cognex.VisionPro.CogChangedEventHandler(this.Range_Changed);
                if (components != null)
                {
                    components.Dispose();
                }		

                this.edMean.Dispose();
                this.gbControl.Dispose();
                this.gbLimits.Dispose();
                this.label1.Dispose();
                this.lblMax.Dispose();
                this.lblMin.Dispose();
                this.lblSlope.Dispose();
                this.nbMax.Dispose();
                this.nbMin.Dispose();
                this.nbSlope.Dispose();
                this.pbHist.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns the electric indicators on or off for the three numeric boxes registered with the
        /// provider in InitializeComponent.
        /// </summary>
        public bool ElectricIndicators
        {
            get
            {
                return this.cogElectricProvider1.Active;
            }
            set
            {
                this.cogElectricProvider1.Active = value;
            }
        }

        public int[] Histogram
        {
            get
            {
                return histogram_;
            }
            set
            {
                // The check compares references. Assigning the same array again after changing its
                // contents does nothing, so pass a new array to get a redraw.
                if (value == histogram_)
                    return;
                histogram_ = value;
                setupLogarithmic();
                refresh();
            }
        }

        public Cognex.VisionPro.CogPlaneRange Range
        {
            get
            {
                return range_;
            }
            set
            {
                if (value == range_)
                    return;
                if (range_ != null)
                    range_.Changed -= new Cognex.VisionPro.CogChangedEventHandler(this.Range_Changed);
                range_ = value;
                // With no range, the limits box is disabled, and refresh zeroes and disables the
                // numeric boxes. The chart then shows only the axes.
                gbLimits.Enabled = range_ != null;
                if (range_ == null)
                {
                    refresh();
                    return;
                }
                range_.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.Range_Changed);
                // setupLogarithmic reads Histogram and rebuilds the table used by the log view.
                setupLogarithmic();
                // Sets the group title to the localized name of the plane. Any plane not listed
                // here keeps the title that was set before.
                switch (range_.Plane)
                {
                    case Cognex.VisionPro.CogImagePlaneConstants.Red:
                        gbControl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkRPlane");
                        break;
                    case Cognex.VisionPro.CogImagePlaneConstants.Green:
                        gbControl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkGPlane");
                        break;
                    case Cognex.VisionPro.CogImagePlaneConstants.Blue:
                        gbControl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBPlane");
                        break;
                    case Cognex.VisionPro.CogImagePlaneConstants.Hue:
                        gbControl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkHPlane");
                        break;
                    case Cognex.VisionPro.CogImagePlaneConstants.Saturation:
                        gbControl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkSPlane");
                        break;
                    case Cognex.VisionPro.CogImagePlaneConstants.Intensity:
                        gbControl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkIPlane");
                        break;
                }
                refresh();
            }
        }

        /// <summary>
        /// Switches the chart between raw counts and log-scaled counts. Only a real change triggers
        /// a refresh and repaint.
        /// </summary>
        public bool Logarithmic
        {
            get
            {
                return logarithmic_;
            }
            set
            {
                if (value != logarithmic_)
                {
                    logarithmic_ = value;
                    refresh();
                }
            }
        }

        /// <summary>
        /// The tooltip starts inactive (Active is false in InitializeComponent). Callers can turn
        /// it on through this property.
        /// </summary>
        public ToolTip ToolTip
        {
            get { return toolTip1; }
        }

        /// <summary>
        /// Designer-built layout. nbMin and nbMax accept -256 to 256 with one decimal place, and
        /// nbSlope accepts 0 to 255. refresh assigns range values straight into these boxes, so
        /// range values outside these bounds are rejected by the NumericUpDown setter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbControl = new System.Windows.Forms.GroupBox();
            this.gbLimits = new System.Windows.Forms.GroupBox();
            this.edMean = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nbSlope = new System.Windows.Forms.NumericUpDown();
            this.lblSlope = new System.Windows.Forms.Label();
            this.nbMax = new System.Windows.Forms.NumericUpDown();
            this.lblMax = new System.Windows.Forms.Label();
            this.nbMin = new System.Windows.Forms.NumericUpDown();
            this.lblMin = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cogElectricProvider1 = new Cognex.VisionPro.CogElectricProvider();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbHist = new System.Windows.Forms.PictureBox();
            this.gbControl.SuspendLayout();
            this.gbLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbSlope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbMin)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHist)).BeginInit();
            this.SuspendLayout();
            // 
            // gbControl
            // 
            this.gbControl.Controls.Add(this.panel1);
            this.gbControl.Controls.Add(this.gbLimits);
            this.gbControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbControl.Location = new System.Drawing.Point(0, 0);
            this.gbControl.Name = "gbControl";
            this.gbControl.Size = new System.Drawing.Size(501, 128);
            this.gbControl.TabIndex = 0;
            this.gbControl.TabStop = false;
            this.gbControl.Text = "Histogram";
            this.toolTip1.SetToolTip(this.gbControl, "The color range nominal and tolerances for the currently selected plane of the curr" +
        "ently selected reference color range.");
            // 
            // gbLimits
            // 
            this.gbLimits.Controls.Add(this.edMean);
            this.gbLimits.Controls.Add(this.label1);
            this.gbLimits.Controls.Add(this.nbSlope);
            this.gbLimits.Controls.Add(this.lblSlope);
            this.gbLimits.Controls.Add(this.nbMax);
            this.gbLimits.Controls.Add(this.lblMax);
            this.gbLimits.Controls.Add(this.nbMin);
            this.gbLimits.Controls.Add(this.lblMin);
            this.gbLimits.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbLimits.Enabled = false;
            this.gbLimits.Location = new System.Drawing.Point(372, 16);
            this.gbLimits.Name = "gbLimits";
            this.gbLimits.Size = new System.Drawing.Size(126, 109);
            this.gbLimits.TabIndex = 5;
            this.gbLimits.TabStop = false;
            // 
            // edMean
            // 
            this.edMean.Location = new System.Drawing.Point(65, 16);
            this.edMean.Name = "edMean";
            this.edMean.ReadOnly = true;
            this.edMean.Size = new System.Drawing.Size(49, 20);
            this.edMean.TabIndex = 10;
            this.edMean.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.edMean, "The nominal value of the currently selected plane of the currently selected refer" +
        "nce color range.");
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.MaximumSize = new System.Drawing.Size(60, 16);
            this.label1.MinimumSize = new System.Drawing.Size(50, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Nominal:";
            this.toolTip1.SetToolTip(this.label1, "The nominal value of the currently selected plane of the currently selected refer" +
        "nce color range.");
            // 
            // nbSlope
            // 
            this.cogElectricProvider1.SetElectric(this.nbSlope, true);
            this.nbSlope.Location = new System.Drawing.Point(65, 88);
            this.nbSlope.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nbSlope.Name = "nbSlope";
            this.nbSlope.Size = new System.Drawing.Size(55, 20);
            this.nbSlope.TabIndex = 8;
            this.nbSlope.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.nbSlope, "The Softness value of the currently selected plane of the currently selected refe" +
        "rence color range. This value applies to both the LowTol and the HighTol.");
            this.nbSlope.ValueChanged += new System.EventHandler(this.minMax__changed);
            // 
            // lblSlope
            // 
            this.lblSlope.Location = new System.Drawing.Point(3, 88);
            this.lblSlope.MaximumSize = new System.Drawing.Size(60, 16);
            this.lblSlope.MinimumSize = new System.Drawing.Size(50, 16);
            this.lblSlope.Name = "lblSlope";
            this.lblSlope.Size = new System.Drawing.Size(57, 16);
            this.lblSlope.TabIndex = 7;
            this.lblSlope.Text = "Softness:";
            this.toolTip1.SetToolTip(this.lblSlope, "The Softness value of the currently selected plane of the currently selected refe" +
        "rence color range. This value applies to both the LowTol and the HighTol.");
            // 
            // nbMax
            // 
            this.nbMax.DecimalPlaces = 1;
            this.cogElectricProvider1.SetElectric(this.nbMax, true);
            this.nbMax.Location = new System.Drawing.Point(65, 64);
            this.nbMax.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.nbMax.Minimum = new decimal(new int[] {
            256,
            0,
            0,
            -2147483648});
            this.nbMax.Name = "nbMax";
            this.nbMax.Size = new System.Drawing.Size(55, 20);
            this.nbMax.TabIndex = 6;
            this.nbMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.nbMax, "The HighTolerance value of the currently selected plane of the currently selecte" +
        "d reference color range. This value is an offset from the nominal.");
            this.nbMax.ValueChanged += new System.EventHandler(this.minMax__changed);
            // 
            // lblMax
            // 
            this.lblMax.Location = new System.Drawing.Point(3, 64);
            this.lblMax.MaximumSize = new System.Drawing.Size(60, 16);
            this.lblMax.MinimumSize = new System.Drawing.Size(50, 16);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(57, 16);
            this.lblMax.TabIndex = 5;
            this.lblMax.Text = "HighTol:";
            this.toolTip1.SetToolTip(this.lblMax, "The HighTolerance value of the currently selected plane of the currently selecte" +
        "d reference color range. This value is an offset from the nominal.");
            // 
            // nbMin
            // 
            this.nbMin.DecimalPlaces = 1;
            this.cogElectricProvider1.SetElectric(this.nbMin, true);
            this.nbMin.Location = new System.Drawing.Point(65, 40);
            this.nbMin.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.nbMin.Minimum = new decimal(new int[] {
            256,
            0,
            0,
            -2147483648});
            this.nbMin.Name = "nbMin";
            this.nbMin.Size = new System.Drawing.Size(55, 20);
            this.nbMin.TabIndex = 4;
            this.nbMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.nbMin, "The LowTolerance value of the currently selected plane of the currently selected" +
        " reference color range. This value is an offset from the nominal.");
            this.nbMin.ValueChanged += new System.EventHandler(this.minMax__changed);
            // 
            // lblMin
            // 
            this.lblMin.Location = new System.Drawing.Point(3, 40);
            this.lblMin.MaximumSize = new System.Drawing.Size(60, 16);
            this.lblMin.MinimumSize = new System.Drawing.Size(50, 16);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(57, 16);
            this.lblMin.TabIndex = 2;
            this.lblMin.Text = "LowTol:";
            this.toolTip1.SetToolTip(this.lblMin, "The LowTolerance value of the currently selected plane of the currently selected" +
        " reference color range. This value is an offset from the nominal.");
            // 
            // toolTip1
            // 
            this.toolTip1.Active = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.pbHist);
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(366, 109);
            this.panel1.TabIndex = 6;
            // 
            // pbHist
            // 
            this.pbHist.BackColor = System.Drawing.SystemColors.ControlText;
            this.pbHist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbHist.Location = new System.Drawing.Point(0, 0);
            this.pbHist.Name = "pbHist";
            this.pbHist.Size = new System.Drawing.Size(366, 109);
            this.pbHist.TabIndex = 1;
            this.pbHist.TabStop = false;
            this.toolTip1.SetToolTip(this.pbHist, "Drag the handles to set the range.");
            this.pbHist.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbHist_MouseMove);
            this.pbHist.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbHist_MouseDown);
            this.pbHist.Paint += new System.Windows.Forms.PaintEventHandler(this.pbHist_Paint);
            this.pbHist.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbHist_MouseUp);
            // 
            // ColorHistoEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbControl);
            this.Name = "ColorHistoEdit";
            this.Size = new System.Drawing.Size(501, 128);
            this.Resize += new System.EventHandler(this.ColorHistoEdit_Resize);
            this.gbControl.ResumeLayout(false);
            this.gbLimits.ResumeLayout(false);
            this.gbLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbSlope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbMin)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbHist)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Maps each count c to round(50 * log10(c + 1)). For example, 0 becomes 0, 99 becomes 100
        /// and 9999 becomes 200, so large bins no longer flatten the rest of the chart.
        /// </summary>
        private void setupLogarithmic()
        {
            // It does nothing without a range. A histogram assigned before the range is therefore
            // converted when Range is set.
            if (range_ == null) return;
            int[] hist = Histogram;
            if (hist == null) return;
            // Reads entries 0 to 255, so the histogram must have at least 256 entries.
            for (int i = 0; i < 256; i++)
                logHist_[i] = (int)(50.0 * Math.Log10(hist[i] + 1) + 0.5);
        }

        /// <summary>
        /// Copies the range's LowTolerance, HighTolerance, Softness and rounded Nominal into the
        /// boxes and asks for a repaint.
        /// </summary>
        void refresh()
        {
            // Set first so that the ValueChanged events raised by the assignments below are
            // ignored by minMax__changed.
            updating_ = true;
            if (range_ == null)
            {
                nbMin.Enabled = false;
                nbMin.Value = 0;
                nbMax.Enabled = false;
                nbMax.Value = 0;
                nbSlope.Enabled = false;
                nbSlope.Value = 0;
            }
            else
            {
                nbMin.Value = (decimal)range_.LowTolerance;
                nbMax.Value = (decimal)range_.HighTolerance;
                nbSlope.Value = (decimal)range_.Softness;
                edMean.Text = range_.Nominal.ToString("0");
                nbMin.Enabled = true;
                nbMax.Enabled = true;
                nbSlope.Enabled = true;
            }
            pbHist.Invalidate();
            updating_ = false;
        }

        /// <summary>
        /// Draws the curve of h between bins start and end as line segments, each joining bin i-1
        /// to bin i. Bin i is drawn at x = 5 + hScale_ * i, and its height is measured up from the
        /// baseline. A fractional start is truncated: with start 10.7, drawing begins with the
        /// segment from bin 10 to bin 11.
        /// </summary>
        void drawChart(Graphics g, int[] h, double start, double end, Pen p)
        {
            if (end <= start)
                return;
            // Callers pass 256 to mean "to the right edge". Clamping to 255 keeps the index h[i]
            // inside a 256-entry histogram.
            if (end > 255)
                end = 255;
            int x0 = 5;
            Point p1 = new Point(0, 0);
            Point p2 = new Point(0, 0);
            for (int i = (int)start + 1; i <= (int)end; i++)
            {
                p1.X = (int)(x0 + hScale_ * (i - 1));
                p1.Y = (int)(pbHist.Height - HIST_BOTTOM - vScale_ * h[i - 1]);
                p2.X = (int)(x0 + hScale_ * i);
                p2.Y = (int)(pbHist.Height - HIST_BOTTOM - vScale_ * h[i]);
                g.DrawLine(p, p1, p2);
            }
        }

        /// <summary>
        /// Draws four short, thick horizontal marks. The two slope marks sit just above the
        /// baseline and the two range marks sit at y = 5. These are the grab points that
        /// selectHandle tests.
        /// </summary>
        void drawHandles(Graphics g, double minSlope, double minRange, double maxRange, double maxSlope, Pen p)
        {
            Point p1 = new Point(0, 0);
            Point p2 = new Point(0, 0);
            int x0 = 5;
            // minslope
            p1.X = (int)(x0 - 2 + hScale_ * minSlope);
            p1.Y = pbHist.Height - HIST_BOTTOM - 3;
            p2.X = p1.X + 4;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
            // minrange
            p1.X = (int)(x0 - 2 + hScale_ * minRange);
            p1.Y = 5;
            p2.X = p1.X + 4;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
            // maxslope
            p1.X = (int)(x0 - 2 + hScale_ * maxSlope);
            p1.Y = pbHist.Height - HIST_BOTTOM - 3;
            p2.X = p1.X + 4;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
            // maxrange
            p1.X = (int)(x0 - 2 + hScale_ * maxRange);
            p1.Y = 5;
            p2.X = p1.X + 4;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
        }

        /// <summary>
        /// Outlines the acceptance trapezoid. It draws a rising edge from minSlope at the baseline
        /// to minRange at the top, a flat top from minRange to maxRange, and a falling edge from
        /// maxRange down to maxSlope. Any part whose start lies right of its end has wrapped past
        /// 255, so it is drawn in two pieces that meet at the right and left borders.
        /// </summary>
        void drawLimits(Graphics g, double minSlope, double minRange, double maxRange, double maxSlope, Pen p)
        {
            int x0 = 5;
            Point p1 = new Point(0, 0);
            Point p2 = new Point(0, 0);
            if (minSlope <= minRange)
            {
                p1.X = (int)(x0 + hScale_ * minSlope);
                p1.Y = pbHist.Height - HIST_BOTTOM - 3;
                p2.X = (int)(x0 + hScale_ * minRange);
                p2.Y = 5;
                g.DrawLine(p, p1, p2);
            }
            else
            {
                // This is the width in bins of the wrapped ramp. For example, with minSlope 250
                // and minRange 5 the width is 10. The right-hand piece covers 5 bins and rises
                // half the height, and the left-hand piece goes on from that height. A floor of 1
                // keeps the division below finite.
                double dist = 255.0 - minSlope + minRange;
                if (dist < 1.0)
                    dist = 1.0;
                double slope = (pbHist.Height - HIST_BOTTOM - 3 - 5.0) / dist;
                p1.X = (int)(x0 + hScale_ * minSlope);
                p1.Y = pbHist.Height - HIST_BOTTOM - 3;
                p2.X = x0 + (int)(hScale_ * 255.0);
                p2.Y = p1.Y - (int)(slope * (255.0 - minSlope));
                g.DrawLine(p, p1, p2);
                p1.X = x0;
                p1.Y = p2.Y;
                p2.X = (int)(x0 + hScale_ * minRange);
                p2.Y = 5;
                g.DrawLine(p, p1, p2);
            }
            if (minRange <= maxRange)
            {
                p1.X = (int)(x0 + hScale_ * minRange);
                p1.Y = 5;
                p2.X = (int)(x0 + hScale_ * maxRange);
                p2.Y = 5;
                g.DrawLine(p, p1, p2);
            }
            else
            {
                // The top wraps, so it is drawn from the left border to maxRange and from minRange
                // to the right border.
                p1.X = x0;
                p1.Y = 5;
                p2.X = (int)(x0 + hScale_ * maxRange);
                p2.Y = p1.Y;
                g.DrawLine(p, p1, p2);
                p1.X = (int)(x0 + hScale_ * minRange);
                p1.Y = 5;
                p2.X = (int)(x0 + hScale_ * 255.0);
                p2.Y = 5;
                g.DrawLine(p, p1, p2);
            }
            if (maxRange <= maxSlope)
            {
                p1.X = (int)(x0 + hScale_ * maxRange);
                p1.Y = 5;
                p2.X = (int)(x0 + hScale_ * maxSlope);
                p2.Y = pbHist.Height - HIST_BOTTOM - 3;
                g.DrawLine(p, p1, p2);
            }
            else
            {
                // Mirror of the wrapped lower ramp. The line falls from the top at maxRange to the
                // right border, then continues from the left border at the same height down to
                // maxSlope.
                double dist = 255.0 - maxRange + maxSlope;
                if (dist < 1.0)
                    dist = 1.0;
                double slope = (pbHist.Height - HIST_BOTTOM - 3 - 5.0) / dist;
                p1.X = (int)(x0 + hScale_ * maxRange);
                p1.Y = 5;
                p2.X = x0 + (int)(hScale_ * 255.0);
                p2.Y = p1.Y + (int)(slope * (255.0 - maxRange));
                g.DrawLine(p, p1, p2);
                p1.X = x0;
                p1.Y = p2.Y;
                p2.X = (int)(x0 + hScale_ * maxSlope);
                p2.Y = pbHist.Height - HIST_BOTTOM - 3;
                g.DrawLine(p, p1, p2);
            }
        }

        /// <summary>
        /// Marks the nominal bin with two small stepped triangles, 6, 4 and 2 pixels wide. The one
        /// above the baseline points up and the one at the top edge points down, so both point into
        /// the chart.
        /// </summary>
        void drawReference(Graphics g, int pos, Pen p)
        {
            Point p1 = new Point(0, 0);
            Point p2 = new Point(0, 0);
            int x0 = 5;
            p1.X = (int)(x0 - 3 + hScale_ * pos);
            p1.Y = pbHist.Height - HIST_BOTTOM - 2;
            p2.X = p1.X + 6;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
            p1.X = (int)(x0 - 2 + hScale_ * pos);
            p1.Y = pbHist.Height - HIST_BOTTOM - 3;
            p2.X = p1.X + 4;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
            p1.X = (int)(x0 - 1 + hScale_ * pos);
            p1.Y = pbHist.Height - HIST_BOTTOM - 4;
            p2.X = p1.X + 2;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
            p1.X = (int)(x0 - 3 + hScale_ * pos);
            p1.Y = 1;
            p2.X = p1.X + 6;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
            p1.X = (int)(x0 - 2 + hScale_ * pos);
            p1.Y = 2;
            p2.X = p1.X + 4;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
            p1.X = (int)(x0 - 1 + hScale_ * pos);
            p1.Y = 3;
            p2.X = p1.X + 2;
            p2.Y = p1.Y;
            g.DrawLine(p, p1, p2);
        }

        /// <summary>
        /// Draws the vertical axis at x = 5 from the baseline up to y = 7, then short horizontal
        /// strokes 2 and then 4 pixels wide that form a stepped cap near its top.
        /// </summary>
        void drawVScale(Graphics g, Pen p)
        {
            Point start = new Point(5, pbHist.Height - HIST_BOTTOM);
            Point end = new Point(5, 7);
            g.DrawLine(p, start, end);
            end.Y += 2;
            end.X -= 1;
            start.Y = end.Y;
            start.X = end.X + 2;
            g.DrawLine(p, start, end);
            start.Y++; end.Y++;
            g.DrawLine(p, start, end);
            start.Y++; end.Y++;
            g.DrawLine(p, start, end);
            end.Y++;
            end.X -= 1;
            start.Y = end.Y;
            start.X = end.X + 4;
            g.DrawLine(p, start, end);
            start.Y++; end.Y++;
            g.DrawLine(p, start, end);
        }

        /// <summary>
        /// Draws the baseline and 12 labelled ticks for 20, 40, up to 240. The tick spacing divides
        /// Width - 13 pixels into 12.75 steps, because 12.75 steps of 20 make 255. With a width of
        /// 366 this gives about 27.7 pixels per step.
        /// </summary>
        void drawHScale(Graphics g, Pen p)
        {
            SolidBrush sb = new SolidBrush(p.Color);
            Font font = new Font("Arial", 8);
            Point start = new Point(5, pbHist.Height - HIST_BOTTOM);
            Point end = new Point(pbHist.Width - 3, start.Y);
            g.DrawLine(p, start, end);
            double slope = (pbHist.Width - HIST_BOTTOM) / 12.75;
            for (int i = 1; i <= 12; i++)
            {
                start.X = 5 + (int)(i * slope + 0.5);
                start.Y = pbHist.Height - HIST_BOTTOM;
                end.X = start.X;
                end.Y = start.Y + 2;
                g.DrawLine(p, start, end);
                string s = (i * 20).ToString();
                // Labels start 0.2 of a step left of the tick, measured from x = 0 rather than
                // from the axis origin, which roughly centres the text under the tick.
                g.DrawString(s, font, sb, new PointF((float)((i - 0.2) * slope), end.Y - 1.5f));
            }
            sb.Dispose();
            font.Dispose();
        }

        void drawScale(Graphics g, Pen p)
        {
            drawVScale(g, p);
            drawHScale(g, p);
        }

        /// <summary>
        /// Takes x in histogram units and y in pixels. Clicks in the middle band, from 30% to 70%
        /// of the height, match nothing. Above that band, the nearer range boundary is chosen, and
        /// below it the nearer slope boundary. A boundary only matches when x is within 10 bins of
        /// it, and on a tie the max boundary wins. It needs a non-null range.
        /// </summary>
        HandleDefs selectHandle(int x, int y)
        {
            if ((y < (7 * pbHist.Height) / 10) && (y > (3 * pbHist.Height) / 10))
                return HandleDefs.None;
            // Each boundary is wrapped into 0 to 255 by steps of 255, the same way the Paint
            // handler does it. This keeps hit tests in line with the handles as drawn. For
            // example, Nominal 10, LowTolerance -20 and Softness 5 give minSlope -15, which
            // becomes 240.
            double minSlope = range_.Nominal + range_.LowTolerance - range_.Softness;
            while (minSlope < 0)
                minSlope += 255;
            while (minSlope > 255)
                minSlope -= 255;
            double minRange = range_.Nominal + range_.LowTolerance;
            while (minRange < 0)
                minRange += 255;
            while (minRange > 255)
                minRange -= 255;
            double maxRange = range_.Nominal + range_.HighTolerance;
            while (maxRange < 0)
                maxRange += 255;
            while (maxRange > 255)
                maxRange -= 255;
            double maxSlope = range_.Nominal + range_.HighTolerance + range_.Softness;
            while (maxSlope < 0)
                maxSlope += 255;
            while (maxSlope > 255)
                maxSlope -= 255;
            bool isSlopeHandle = false;
            if (y > (7 * pbHist.Height) / 10)
                isSlopeHandle = true;
            int dist1, dist2;
            if (!isSlopeHandle)
            {
                dist1 = Math.Abs(x - (int)minRange);
                dist2 = Math.Abs(x - (int)maxRange);
                if ((dist1 > 10) && (dist2 > 10))
                    return HandleDefs.None;
                if (dist1 < dist2)
                    return HandleDefs.MinRange;
                return HandleDefs.MaxRange;
            }
            dist1 = (int)(Math.Abs(x - (int)minSlope));
            dist2 = (int)(Math.Abs(x - (int)maxSlope));
            if ((dist1 > 10) && (dist2 > 10))
                return HandleDefs.None;
            if (dist1 < dist2)
                return HandleDefs.MinSlope;
            return HandleDefs.MaxSlope;
        }

        /// <summary>
        /// With no range, only the axes are drawn. Otherwise the handler draws the colour bar, the
        /// axes, the histogram coloured by region, the nominal marker, the limit outline and the
        /// handles, in that order. It also sets hScale_ and vScale_ for the helpers.
        /// </summary>
        private void pbHist_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen p1 = new Pen(Color.Gray, 1);
            if (range_ == null)
            {
                drawScale(g, p1);
                p1.Dispose();
                return;
            }
            Color c1, c2;
            // c1 doubles as a sentinel: c2 only differs from it for the Red, Green and Blue
            // planes. Those planes get a black-to-primary gradient, Hue gets a rainbow, and other
            // planes get no bar.
            c2 = c1 = Color.FromArgb(250, 0, 0, 0);
            Rectangle r = new Rectangle(5, pbHist.Height - HIST_BOTTOM + 1, pbHist.Width - 10, 12);
            switch (range_.Plane)
            {
                case Cognex.VisionPro.CogImagePlaneConstants.Red:
                    c2 = Color.FromArgb(250, 255, 0, 0);
                    break;
                case Cognex.VisionPro.CogImagePlaneConstants.Green:
                    c2 = Color.FromArgb(250, 0, 255, 0);
                    break;
                case Cognex.VisionPro.CogImagePlaneConstants.Blue:
                    c2 = Color.FromArgb(250, 0, 0, 255);
                    break;
            }
            if (c2 != c1)
            {
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(r, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                g.FillRectangle(brush, r);
                brush.Dispose();
            } 
            else if (range_.Plane == Cognex.VisionPro.CogImagePlaneConstants.Hue)
            {
                Color[] color = new Color[7];
                color[0] = Color.FromArgb(250, 255, 0, 0);
                color[1] = Color.FromArgb(250, 255, 255, 0);
                color[2] = Color.FromArgb(250, 0, 255, 0);
                color[3] = Color.FromArgb(250, 0, 255, 255);
                color[4] = Color.FromArgb(250, 0, 0, 255);
                color[5] = Color.FromArgb(250, 255, 0, 255);
                color[6] = Color.FromArgb(250, 255, 0, 0);
                // The bar is split into six equal gradient pieces, centred in the bar. For
                // example, a 356-pixel bar gives pieces 59 pixels wide covering 354 pixels,
                // starting 1 pixel in.
                int w = (int)(r.Width / 6.0 + 0.5);
                int x0 = r.Left + (r.Width - 6*w) / 2;
                for (int i = 0; i < 6; i++)
                {
                    Rectangle r1 = new Rectangle(x0 + i*w, r.Top, w, r.Height);
                    System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(r1, color[i], color[i+1], System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                    g.FillRectangle(brush, r1);
                    brush.Dispose();
                }
            }

            drawScale(g, p1);
    
            vScale_ = 1.0;
            hScale_ = 1.0;
            int[] hist = null;
            Pen pMinRange = new Pen(Color.Gray, 1);
            Pen pRange = new Pen(Color.Yellow, 1);
            Pen pSlope = new Pen(Color.LightYellow, 1);
            Pen pHandle = new Pen(Color.IndianRed, 4);
            Pen pRef = new Pen(Color.Red, 3);
            Pen pLimits = new Pen(Color.LightSlateGray, 1);

            // Fallback scale used when there is no histogram, so the limits and handles still land
            // on a 256-bin axis.
            hScale_ = (pbHist.Width - 10.0) / 256.0;
            double minRange = range_.Nominal + range_.LowTolerance;
            while (minRange < 0)
                minRange += 255;
            while (minRange > 255)
                minRange -= 255;
            double minSlope = range_.Nominal + range_.LowTolerance - range_.Softness;
            while (minSlope < 0)
                minSlope += 255;
            while (minSlope > 255)
                minSlope -= 255;
            double maxRange = range_.Nominal + range_.HighTolerance;
            while (maxRange < 0)
                maxRange += 255;
            while (maxRange > 255)
                maxRange -= 255;
            double maxSlope = range_.Nominal + range_.HighTolerance + range_.Softness;
            while (maxSlope < 0)
                maxSlope += 255;
            while (maxSlope > 255)
                maxSlope -= 255;
            if ((hist = Histogram) != null)
            {
                // The log table is filled by setupLogarithmic, which runs when Range or
                // Histogram is assigned.
                if (logarithmic_)
                    hist = logHist_;
                int maxValue = 0;
                for (int i = 0; i < hist.Length; i++)
                    if (hist[i] > maxValue)
                        maxValue = hist[i];
                if (maxValue != 0)
                    vScale_ = (pbHist.Height - HIST_BOTTOM - 5.0) / maxValue;
                // Uses the actual bin count, so each bin spans Width - 10 pixels divided by the
                // length.
                if (hist.Length != 0)
                    hScale_ = (pbHist.Width - 10.0) / hist.Length;
                // The first matching layout decides which bins are drawn gray (outside the range),
                // light yellow (softness) and yellow (accepted). For example, Nominal 250,
                // tolerances -10 and +10 and Softness 5 give 235, 240, 5 and 10. That fails the
                // first test and matches the wrapped-range case: 0 to 5 yellow, 5 to 10 light
                // yellow, 10 to 235 gray, 235 to 240 light yellow and 240 onward yellow.
                if (minSlope < maxSlope)
                {
                    drawChart(g, hist, 0, minSlope, p1);
                    drawChart(g, hist, minSlope, minRange, pSlope);
                    drawChart(g, hist, minRange, maxRange, pRange);
                    drawChart(g, hist, maxRange, maxSlope, pSlope);
                    drawChart(g, hist, maxSlope, 256, p1);
                }
                else if (minRange > maxRange)
                {
                    drawChart(g, hist, 0, maxRange, pRange);
                    drawChart(g, hist, maxRange, maxSlope, pSlope);
                    drawChart(g, hist, maxSlope, minSlope, p1);
                    drawChart(g, hist, minSlope, minRange, pSlope);
                    drawChart(g, hist, minRange, 256, pRange);
                }
                else if (minSlope > minRange)
                {
                    drawChart(g, hist, 0, minRange, pSlope);
                    drawChart(g, hist, minRange, maxRange, pRange);
                    drawChart(g, hist, maxRange, maxSlope, pSlope);
                    drawChart(g, hist, maxSlope, minSlope, p1);
                    drawChart(g, hist, minSlope, 256, pSlope);
                }
                else if (maxSlope < maxRange)
                {
                    drawChart(g, hist, 0, maxSlope, pSlope);
                    drawChart(g, hist, maxSlope, minSlope, p1);
                    drawChart(g, hist, minSlope, minRange, pSlope);
                    drawChart(g, hist, minRange, maxRange, pRange);
                    drawChart(g, hist, maxRange, 256, pSlope);
                }
                else if (minSlope == maxSlope)
                {
                    // With all four boundaries on one bin, the whole histogram is drawn gray. If
                    // no condition in this chain holds, no curve is drawn.
                    drawChart(g, hist, 0, 255, p1);
                }
            }
            drawReference(g, (int)(range_.Nominal + 0.5), pRef);
            drawLimits(g, minSlope, minRange, maxRange, maxSlope, pLimits);
            drawHandles(g, minSlope, minRange, maxRange, maxSlope, pHandle);
            p1.Dispose();
            pMinRange.Dispose();
            pRange.Dispose();
            pSlope.Dispose();
            pHandle.Dispose();
            pRef.Dispose();
            pLimits.Dispose();
        }

        protected delegate void Range_ChangedDelegate(object sender, Cognex.VisionPro.CogChangedEventArgs e);

        /// <summary>
        /// The range can raise Changed on another thread. Invoke runs this handler again on the UI
        /// thread and waits for it to finish, and only that call touches the controls.
        /// </summary>
        void Range_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Range_ChangedDelegate(Range_Changed), new object[] { sender, e } );
            }
            else
            {
                refresh();
                OnRangeChanged();
            }
        }

        private void ColorHistoEdit_Resize(object sender, EventArgs e)
        {
            int w = this.Width;
            // Sizes the chart to the control width minus 134 pixels, which leaves room for the
            // limits box on the right.
            pbHist.Width = w - 134;
        }

        /// <summary>
        /// Writes one edited value into the range, keeping the other three as they are. Changes
        /// made by refresh are skipped through updating_, and changes made during a drag are
        /// skipped through mode_, so only user edits in a box reach the range.
        /// </summary>
        private void minMax__changed(object sender, EventArgs e)
        {
            if (range_ == null)
                return;
            if (updating_)
                return;
            if (mode_ == HistoEditMode.None)
            {
                if (sender == nbMin)
                    range_.UpdateWithClipping(range_.Nominal, (double)nbMin.Value, range_.HighTolerance, range_.Softness);
                else if (sender == nbMax)
                    range_.UpdateWithClipping(range_.Nominal, range_.LowTolerance, (double)nbMax.Value, range_.Softness);
                else if (sender == nbSlope)
                    range_.UpdateWithClipping(range_.Nominal, range_.LowTolerance, range_.HighTolerance, (double)nbSlope.Value);
                refresh();
                pbHist.Invalidate();
                OnHistoSettingsChanged();
            }
        }

        private void pbHist_MouseMove(object sender, MouseEventArgs e)
        {
            if (range_ == null)
                return;
            // Turns the pointer pixel into histogram units by removing the 5-pixel left margin and
            // scaling the drawable width to 256. For example, with a width of 366, e.X = 183 gives
            // 128.
            float scaleToCustom = 256.0f * (e.X - 5) / (pbHist.Width - 10);
            int x = (int)(scaleToCustom + 0.5);
            int y = e.Y;
            if (x > 255)
                return;
            if (x < 0)
                return;
            if (y < 0 || y > pbHist.Height)
                return;
            // With no drag in progress, the move only updates the cursor: a hand over a handle,
            // the default cursor elsewhere.
            HandleDefs handle = selectHandle(x, y);
            if (mode_ == HistoEditMode.None)
            {
                if (handle != HandleDefs.None)
                    pbHist.Cursor = System.Windows.Forms.Cursors.Hand;
                else
                    pbHist.Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }
            // The range update is bracketed between SuspendChangedEvent and
            // ResumeAndRaiseChangedEvent, so each mouse move ends in one Changed event and one
            // refresh.
            range_.SuspendChangedEvent();
            if (mode_ == HistoEditMode.DragMin)
            {
                range_.UpdateWithClipping(range_.Nominal, range_.LowTolerance + scaleToCustom - lastX_, range_.HighTolerance, range_.Softness);
                lastX_ = scaleToCustom;
            }
            else if (mode_ == HistoEditMode.DragMax)
            {
                range_.UpdateWithClipping(range_.Nominal, range_.LowTolerance, range_.HighTolerance + scaleToCustom - lastX_, range_.Softness);
                lastX_ = scaleToCustom;
            }
            else if (mode_ == HistoEditMode.DragSlopeMin)
            {
                // Moving the lower slope handle left widens the ramp, so the leftward distance is
                // added to Softness. The upper slope handle below adds the rightward distance
                // instead. Softness is shared by both ramps, so either drag moves both slope
                // boundaries.
                range_.UpdateWithClipping(range_.Nominal, range_.LowTolerance, range_.HighTolerance, range_.Softness + (lastX_ - scaleToCustom));
                lastX_ = scaleToCustom;
            }
            else if (mode_ == HistoEditMode.DragSlopeMax)
            {
                range_.UpdateWithClipping(range_.Nominal, range_.LowTolerance, range_.HighTolerance, range_.Softness + (scaleToCustom - lastX_));
                lastX_ = scaleToCustom;
            }
            range_.ResumeAndRaiseChangedEvent();
        }

        private void pbHist_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag and raises HistoSettingsChanged once. The drag moves themselves only
            // raised RangeChanged.
            if (mode_ != HistoEditMode.None)
            {
                mode_ = HistoEditMode.None;
                OnHistoSettingsChanged();
            }
        }

        private void pbHist_MouseDown(object sender, MouseEventArgs e)
        {
            if (range_ == null)
                return;
            // Unlike pbHist_MouseMove, the bin here is truncated rather than rounded, and x has no
            // 0 to 255 check. lastX_ is stored before the y checks so the first drag step is
            // measured from the press point.
            float scaleToCustom = 256.0f * (e.X - 5) / (pbHist.Width - 10);
            int x = (int)scaleToCustom;
            lastX_ = scaleToCustom;
            int y = e.Y;
            if (y < 0)
                return;
            if (y > pbHist.Height)
                return;
            if (mode_ == HistoEditMode.None)
            {
                HandleDefs handle = selectHandle(x, y);
                if (handle == HandleDefs.None)
                    return;
                if (handle == HandleDefs.MinRange)
                    mode_ = HistoEditMode.DragMin;
                else if (handle == HandleDefs.MaxRange)
                    mode_ = HistoEditMode.DragMax;
                else if (handle == HandleDefs.MinSlope)
                    mode_ = HistoEditMode.DragSlopeMin;
                else if (handle == HandleDefs.MaxSlope)
                    mode_ = HistoEditMode.DragSlopeMax;
            }
        }

        public delegate void HistoSettingsChangedEventHandler(object sender);

        public event HistoSettingsChangedEventHandler HistoSettingsChanged;
        /// <summary>
        /// Raised after an edit in a box and when a drag ends. The sender is this control.
        /// </summary>
        protected virtual void OnHistoSettingsChanged()
        {
            if (HistoSettingsChanged != null)
                HistoSettingsChanged(this);
        }

        public delegate void RangeChangedDelegate(object sender, CogPlaneRange range);

        public event RangeChangedDelegate RangeChanged;
        /// <summary>
        /// Passes the current range with each change, so listeners can read the new tolerances.
        /// </summary>
        void OnRangeChanged()
        {
            if (RangeChanged != null)
                RangeChanged(this, range_);
        }

        /// <summary>
        /// Replaces the designer's English texts and tooltips with localized strings. The Range
        /// setter later overrides the group title for the planes it knows.
        /// </summary>
        private void localizeGUI()
        {
            this.gbControl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkHistogram");
            this.toolTip1.SetToolTip(this.gbControl, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkHistogramToolTip"));
            this.toolTip1.SetToolTip(this.edMean, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkMeanToolTip"));
            this.label1.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkNominal");
            this.toolTip1.SetToolTip(this.label1, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "Rklabel1ToolTip"));
            this.toolTip1.SetToolTip(this.nbSlope, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkSlopeToolTip"));
            this.lblSlope.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblSlope");
            this.toolTip1.SetToolTip(this.lblSlope, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblSlopeToolTip"));
            this.toolTip1.SetToolTip(this.nbMax, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkMaxToolTip"));
            this.lblMax.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblMax");
            this.toolTip1.SetToolTip(this.lblMax, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblMaxToolTip"));
            this.toolTip1.SetToolTip(this.nbMin, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkMinToolTip"));
            this.lblMin.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblMin");
            this.toolTip1.SetToolTip(this.lblMin, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RklblMinToolTip"));
            this.toolTip1.SetToolTip(this.pbHist, Cognex.VisionPro.CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkHistToolTip"));

        }
    }
}
