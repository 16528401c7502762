/*
 * Draws a horizontal gauge: a rounded gray outline, then a green vertical gradient that fills from
 * the left edge to a width proportional to where FocusMetric lies between Minimum and Maximum. The
 * FocusMetric, Maximum and Minimum setters pull the metric back into range and invalidate the
 * control. The Paint handler wired in the designer then draws the border and the bar from the same
 * outline path. The bar is clipped to that outline so its corners follow the border.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>Displays a green bar filling a horizontal rectangle in proportion
    /// to the focus metric value.</summary>
    [ToolboxItem( false )]
    [Browsable( false )]
    public partial class FocusMetricGraph : UserControl
    {
        /// <summary>
        /// Pixel distance from each sharp corner to the two points where its rounded curve starts
        /// and ends.
        /// </summary>
        private const int CornerDistance = 3;

        private float mMaximum = 100f;
        private float mFocusMetric;
        private float mMinimum = 0f;

        private readonly Color mBarColor = Color.Green;
        private readonly Color mBarGradientColor= Color.FromArgb( 128, Color.DarkGreen );
        private readonly Color mBorderColor = Color.FromArgb( 128, 128, 128 );

        /// <summary>Initializes a new instance of a <see cref="FocusMetricGraph"/> object.</summary>
        public FocusMetricGraph()
        {
            this.InitializeComponent ();
            this.InitializeProperties ();
        }

        private void InitializeProperties()
        {
            this.SetStyle( ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.Selectable
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer
                , true );
        }

        /// <summary>
        /// Outlines the whole client area, inset by one pixel on the right and bottom so those
        /// edges land on the last visible column and row. Each corner is a Bezier whose first two
        /// points coincide and whose third is the sharp corner, which rounds it over CornerDistance
        /// pixels. At the default 395x33 size the corners are (0,0), (394,0), (394,32) and (0,32).
        /// </summary>
        private GraphicsPath CreateBarPath()
        {
            GraphicsPath path = new GraphicsPath();

            int x1 = 0; int y1 = 0;
            int x2 = 1; int y2 = 1;

            Point point1 = new Point( x1, y1 );
            Point point2 = new Point( point1.X, point1.Y + CornerDistance );
            Point point3 = new Point( point1.X + CornerDistance, point1.Y );

            Point point4 = new Point( ClientSize.Width - x2, y1 );
            Point point5 = new Point( point4.X, point4.Y + CornerDistance );
            Point point6 = new Point( point4.X - CornerDistance, point4.Y );

            Point point7 = new Point( ClientSize.Width - x2, ClientSize.Height - y2 );
            Point point8 = new Point( point7.X, point7.Y - CornerDistance );
            Point point9 = new Point( point7.X - CornerDistance, point7.Y );

            Point point10 = new Point( x1, ClientSize.Height - y2 );
            Point point11 = new Point( point10.X, point10.Y - CornerDistance );
            Point point12 = new Point( point10.X + CornerDistance, point10.Y );

            // top-left
            path.AddBezier( point2, point2, point1, point3 );

            // top-right
            path.AddLine( point3, point6 );
            path.AddBezier( point6, point6, point4, point5 );

            // bottom-right
            path.AddLine( point5, point8 );
            path.AddBezier( point8, point8, point7, point9 );

            // bottom left
            path.AddLine( point9, point12 );
            path.AddBezier( point12, point12, point10, point11 );

            path.CloseAllFigures();

            return path;
        }

        /// <summary>
        /// Maps the metric linearly onto a fraction: with range 0 to 100 and a metric of 40 it
        /// returns 0.4. If Maximum equals Minimum, float division gives NaN instead of throwing.
        /// </summary>
        private float CalculatePercent()
        {
            return ( mFocusMetric - mMinimum ) / ( mMaximum - mMinimum );
        }

        /// <summary>
        /// The border is drawn before the bar, so the fill paints over the outline. Any exception
        /// from drawing is caught here and not passed on.
        /// </summary>
        private void OnPaintProgressBar( object sender, PaintEventArgs e )
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            
            try
            {
                DrawBorder( e );
                DrawBar( e );
            }
            catch
            { }
        }

        private void DrawBar( PaintEventArgs e )
        {
            Graphics g = e.Graphics;

            RectangleF rectangle = new RectangleF(
                0,
                0,
                ClientSize.Width * CalculatePercent(),
                ClientSize.Height
            );

            // A metric at Minimum gives zero width; LinearGradientBrush rejects an empty
            // rectangle, so nothing is drawn.
            if ( rectangle.Width == 0 )
                return;

            using ( GraphicsPath path = CreateBarPath() )
            {
                // The gradient runs from translucent dark green at the top to solid green at the
                // bottom, sized to the bar rectangle.
                LinearGradientBrush brush = new LinearGradientBrush(
                    rectangle,
                    mBarGradientColor,
                    mBarColor,
                    LinearGradientMode.Vertical
                );

                // Where the bar reaches the border, the clip rounds its corners; a partial bar
                // ends in a straight right edge.
                g.SetClip( path );
                g.FillRectangle( brush, rectangle );
                brush.Dispose();
                g.ResetClip();
            }
        }

        private void DrawBorder( PaintEventArgs e )
        {
            Graphics g = e.Graphics;

            using ( GraphicsPath path = CreateBarPath() )
            {
                Pen pen = new Pen( mBorderColor );
                g.DrawPath( pen, path );
                pen.Dispose();
            }
        }
        
        /// <summary>The value that is displayed on the graph.</summary>
        [DefaultValue( 0 ), Description ( "The value that is displayed on the graph." )]
        public float FocusMetric
        {
            get
            {
                return mFocusMetric;
            }
            set
            {
                // Clamps into range. For example, with Maximum 100 and a value of 130, Min gives
                // 100 and Max with Minimum 0 keeps 100. If Minimum exceeds Maximum, the outer Max
                // wins and the value becomes Minimum.
                if ( value > this.Maximum || value < this.Minimum )
                {
                    value = Math.Max( Math.Min( value, this.Maximum ), this.Minimum );
                }

                mFocusMetric = value;
                Invalidate();
            }
        }

        /// <summary>The maximum value for the FocusMetric property.</summary>
        [DefaultValue( 100 ), Description ( "The maximum value for the FocusMetric property." )]
        public float Maximum
        {
            get { return mMaximum; }
            set
            {
                mMaximum = value;
                // Going through the FocusMetric setter pulls the metric down and repaints. Minimum
                // is not checked, so Maximum may end up below it.
                if ( mFocusMetric > this.Maximum )
                {
                    this.FocusMetric = this.Maximum;
                }
                Invalidate();
            }
        }

        /// <summary>The minimum value for the FocusMetric property.</summary>
        [DefaultValue( 0 ), Description ( "The minimum value for the FocusMetric property." )]
        public float Minimum
        {
            get { return mMinimum; }
            set
            {
                mMinimum = value;
                // Mirrors Maximum: a raised Minimum lifts the metric through the FocusMetric
                // setter, and it is not compared against Maximum.
                if ( mFocusMetric < this.Minimum )
                {
                    this.FocusMetric = this.Minimum;
                }
                Invalidate();
            }
        }
    }
}
