/*
 * Turns an SVG chart string into a bitmap and draws it centred, at a fixed aspect ratio, over a
 * black background that fills the control. Setting ChartSvg parses the text, replaces its view box
 * with one fixed size, puts a black rectangle first among its elements, fits that view box into
 * the control's current size and rasterises it into a cached image. OnRender only paints the
 * cached image and its placement; it rebuilds them first when SVG text is present but nothing
 * usable was produced earlier. A size change rebuilds the bitmap, because it is rasterised at
 * exact pixel dimensions.
 */
using System;
using System.IO;
using System.Text;
using Cognex.Explorer.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.InSight.Remoting.Serialization;
using Svg;

namespace Cognex.Designer.InSight.IDE.Charts
{
    /// <summary>
    /// Interaction logic for ChartControl.xaml
    /// </summary>
    public partial class ChartControl : UserControl
    {
        /// <summary>
        /// Last SVG text that was processed, kept so that setting the same text again does no work.
        /// </summary>
        private string _chartSvg = string.Empty;
        private ImageSource _bitmap;
        /// <summary>
        /// Placement of the bitmap inside the control; it is Empty until a layout size is known,
        /// and OnRender then skips drawing.
        /// </summary>
        private Rect _chartDrawArea = Rect.Empty;
        /// <summary>
        /// Total margin taken off each dimension; centring leaves half of it, 5 units, on each
        /// side.
        /// </summary>
        private static readonly int offsetSize = 10;

        private static readonly SvgViewBox SvgViewBox = new SvgViewBox(0, 0, SolmetorCogSvgLayer.ChartSize.Width, SolmetorCogSvgLayer.ChartSize.Height);
        /// <summary>
        /// Width-to-height ratio that every chart keeps, whatever the control's shape.
        /// </summary>
        private static readonly double ImageRatio = SvgViewBox.Width / SvgViewBox.Height;

        private static readonly SvgRectangle ChartBackgroundRectangle = new SvgRectangle
        {
            X = new SvgUnit(-1),
            Y = new SvgUnit(-1)
        };

        private static readonly SvgColourServer ChartBackgroundColor = new SvgColourServer(System.Drawing.Color.Black);
        private static readonly SolidColorBrush ChartBackgroundBrush = new SolidColorBrush(Colors.Black);

        static ChartControl()
        {
            // sets the width and height of the background area to just larger
            // than the SVG size
            ChartBackgroundRectangle.Width = new SvgUnit(SvgViewBox.Width + 1);
            ChartBackgroundRectangle.Height = new SvgUnit(SvgViewBox.Height + 1);

            ChartBackgroundRectangle.FillOpacity = 1f;
            ChartBackgroundRectangle.Color = ChartBackgroundColor;
            ChartBackgroundRectangle.Fill = ChartBackgroundColor;
        }

        public static readonly DependencyProperty ChartSvgProperty =
            DependencyProperty.Register(nameof(ChartSvg), typeof(string), typeof(ChartControl), new PropertyMetadata(string.Empty, OnChartSvgChanged));

        public ChartControl()
        {
            _chartSvg = string.Empty;
            _chartDrawArea = Rect.Empty;
            InitializeComponent();
            DefaultStyleKey = typeof(ChartControl);
        }

        public string ChartSvg
        {
            get => GetValue(ChartSvgProperty) as string;
            set => SetValue(ChartSvgProperty, value);
        }

        private static void OnChartSvgChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as ChartControl)?.OnChartSvgChanged();
        }

        private void OnChartSvgChanged()
        {
            var newValue = ChartSvg;
            // Skips parsing and rasterising again when the value has not really changed.
            if (string.Equals(newValue, _chartSvg))
            {
                return;
            }

            _chartSvg = newValue;
            InvalidateSvg(_chartSvg);
            InvalidateVisual();
        }

        private void InvalidateSvg(string newValue)
        {
            var svgDocument = SvgDocumentFromXmlString(newValue);
            if (svgDocument == null)
            {
                return;
            }

            // Forcing a single view box means every chart scales with the same ratio that
            // ComputeSvgDrawArea fits.
            svgDocument.ViewBox = SvgViewBox;

            // Add background rect
            svgDocument.Children.Insert(0, ChartBackgroundRectangle);

            _chartDrawArea = ComputeSvgDrawArea(svgDocument);
            if (_chartDrawArea.IsEmpty)
            {
                return;
            }

            var bitmapSvg = RenderSvgDocumentToBitmap(svgDocument, _chartDrawArea);

            // Convert Bitmap to an ImageSource.
            try
            {
                if (bitmapSvg != null)
                {
                    // The GDI bitmap is only an intermediate; the finally block disposes it once
                    // the WPF image holds its own copy.
                    _bitmap = ConvertBitmapToBitmapSourceThroughStream(bitmapSvg);
                }
            }
            finally
            {
                bitmapSvg?.Dispose();
            }
        }

        private BitmapImage ConvertBitmapToBitmapSourceThroughStream(System.Drawing.Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }

            BitmapImage image;
            using (var stream = new System.IO.MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                stream.Position = 0;

                image = new BitmapImage();
                image.BeginInit();

                stream.Seek(0, System.IO.SeekOrigin.Begin);
                image.StreamSource = stream;
                // OnLoad decodes all pixels during EndInit, so the image stays valid after the
                // using block disposes the stream.
                image.CacheOption = BitmapCacheOption.OnLoad;

                image.EndInit();
            }

            return image;
        }

        private Rect ComputeImageDrawArea()
        {

            if (ActualWidth == 0.0 || ActualHeight == 0.0)
            {
                // Forces a layout pass so that a control not yet measured can report its real size
                // before the chart is rasterised.
                UpdateLayout();

                // we are likely in the initialization, draw empty
                if (ActualWidth == 0.0 || ActualHeight == 0.0)
                {
                    return Rect.Empty;
                }
            }

            return new Rect(new Size(ActualWidth, ActualHeight));
        }

        private Rect ComputeSvgDrawArea(SvgDocument svgDocument)
        {
            var imageDrawArea = ComputeImageDrawArea();
            if (imageDrawArea.IsEmpty)
            {
                return Rect.Empty;
            }

            // The largest region the chart may use, with the margin removed and never negative.
            var ow = Math.Max(imageDrawArea.Width - offsetSize, 0.0);
            var oh = Math.Max(imageDrawArea.Height - offsetSize, 0.0);
            // ew is the height needed when the full width is used; eh is the width needed when the
            // full height is used.
            var ew = ow / ImageRatio;
            var eh = oh * ImageRatio;

            var widthFits = ew <= oh;
            var heightFits = eh <= ow;

            if (widthFits && heightFits)
            {
                // Both fit only when the two results are almost equal; the larger area wins, and a
                // tie goes to the height-limited case.
                widthFits = ow * ew > oh * eh;
                heightFits = !widthFits;
            }

            // With ImageRatio 2, a 410x310 control gives ow=400, oh=300, ew=200 (fits) and eh=600
            // (does not), so the chart is 400x200 at offset (5, 55).
            if (widthFits)
            {
                return CenterInArea(imageDrawArea, ow, ew);
            }

            if (heightFits)
            {
                return CenterInArea(imageDrawArea, eh, oh);
            }

            return Rect.Empty;
        }

        private static Rect CenterInArea(Rect area, double width, double height)
        {
            // Offsets are measured from the origin, which works because ComputeImageDrawArea
            // always returns a rectangle that starts at (0, 0).
            var offsetX = (area.Width - width) / 2;
            var offsetY = (area.Height - height) / 2;

            return new Rect(new Point(offsetX, offsetY), new Size(width, height));
        }

        private static SvgDocument SvgDocumentFromXmlString(string svgString)
        {
            using (SolmetorTrace.Display.Svg.TraceFunction("Create"))
            {
                try
                {
                    SvgDocument svgDocument = null;
                    // The string is encoded as UTF-8 bytes so the SVG library can read it as a
                    // stream; parse errors are traced and turned into null.
                    using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(svgString)))
                    {
                        svgDocument = SvgDocument.Open<SvgDocument>(stream);
                    }

                    return svgDocument;
                }
                catch (Exception exception)
                {
                    SolmetorTrace.Display.Error.TraceException(exception);
                }
                return null;
            }
        }

        private static System.Drawing.Bitmap RenderSvgDocumentToBitmap(SvgDocument svgDocument, Rect drawArea)
        {
            using (SolmetorTrace.Display.Svg.TraceFunction("Render"))
            {
                try
                {
                    // Convert.ToInt32 rounds the fractional layout size to whole pixels for the
                    // raster.
                    return svgDocument.Draw(Convert.ToInt32(drawArea.Width), Convert.ToInt32(drawArea.Height));
                }
                catch (Exception exception)
                {
                    SolmetorTrace.Display.Error.TraceException(exception);
                }
                return null;
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Rebuilds now when the SVG text was set before the control had a size, which left no
            // bitmap or an empty placement.
            if (!string.IsNullOrEmpty(_chartSvg) && (_bitmap == null || _chartDrawArea.IsEmpty))
            {
                InvalidateSvg(_chartSvg);
            }

            if (_bitmap == null || _chartDrawArea.IsEmpty)
            {
                return;
            }

            // The whole control is painted black first, so the margins around the centred chart
            // match its background.
            drawingContext.DrawRectangle(ChartBackgroundBrush, null, ComputeImageDrawArea());
            drawingContext.DrawImage(_bitmap, _chartDrawArea);
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A new size needs a new raster at the new pixel size, not only a scaled copy of the
            // old one.
            InvalidateSvg(_chartSvg);
            InvalidateVisual();
        }
    }
}
