/*
 * Renders a list of displayable graphics onto a copy of an image and returns the result as a
 * bitmap. The creator converts the image into a 24-bit RGB buffer and paints each graphic into it
 * through a display context. That context serves an unscaled, unrotated view whose client
 * coordinates differ from sensor coordinates only by the image's start row and column. Cell
 * formats (colors, fonts, line widths) come from a provider. If none is given, a default provider
 * returns one format for the entire job.
 */
using Cognex.Telvaren.Framework;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Creates marked image.
    /// </summary>
    public class SolmetorMarkedImageCreator
    {
        private readonly SolmetorInSight mInSight;
        private readonly SolmetorImage mImage;
        private readonly List<SolmetorDisplayableGraphic> mGraphics;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="graphics"></param>
        /// <param name="insight"></param>
        public SolmetorMarkedImageCreator(SolmetorImage image, IEnumerable<SolmetorDisplayableGraphic> graphics, SolmetorInSight insight)
        {
            mImage = image;
            mInSight = insight;
            // Copies the graphics into a new list, so later changes to the caller's sequence do
            // not affect painting; a null sequence makes the List constructor throw.
            mGraphics = new List<SolmetorDisplayableGraphic>(graphics);
        }

        /// <summary>
        /// CellFormatProvider.
        /// </summary>
        public ISolmetorCellFormatProvider CellFormatProvider { get; set; }
        /// <summary>
        /// Creates image.
        /// </summary>
        /// <returns></returns>
        public Image CreateImage()
        {
            // With no graphics there is nothing to draw, so the plain bitmap is returned without
            // building a buffer or context.
            if (mGraphics.Count == 0)
            {
                return mImage.ToBitmap();
            }
            // The buffer is forced to 24-bit RGB whatever the source format, and the using block
            // disposes it once the result bitmap has been created.
            using(var buffer = SolmetorImageBuffer.FromBitmap(mImage.ToBitmap(), SolmetorPixelFormat.Format24bppRgb))
            {
                var context = new SolmetorMarkedImageDisplayContext(mImage, buffer, mInSight);
                // The context already starts with the default provider, so it is replaced only
                // when the caller set one.
                if (CellFormatProvider != null)
                {
                    context.CellFormatProvider = CellFormatProvider;
                }
                foreach (var graphic in mGraphics)
                {
                    // Graphics paint in list order, so later ones draw over earlier ones. A
                    // graphic that throws is traced and skipped, and the remaining graphics still
                    // paint.
                    try
                    {
                        graphic.Paint(buffer, context);
                    }
                    catch (Exception msg)
                    {
                        Trace.WriteLine(msg.Message);
                        Trace.Write(msg.StackTrace);
                        Trace.WriteLine(string.Empty);
                    }
                }
                // Called inside the using block so the bitmap is produced before the buffer is
                // disposed.
                return buffer.CreateBitmap();
            }
        }

        /// <summary>
        /// Creates a marked image.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="graphics"></param>
        /// <param name="inSight"></param>
        /// <returns></returns>
        public static Image CreateImage(SolmetorImage image, IEnumerable<SolmetorDisplayableGraphic> graphics, SolmetorInSight inSight)
        {
            // A one-shot creator, so this overload cannot set a CellFormatProvider and always
            // paints with the default formats.
            var gen = new SolmetorMarkedImageCreator(image, graphics, inSight);
            return gen.CreateImage();
        }

        /// <summary>
        /// Creates a marked image.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="graphics"></param>
        /// <param name="inSight"></param>
        /// <returns></returns>
        public static Image CreateImage(SolmetorGraphicImage image, IEnumerable<SolmetorDisplayableGraphic> graphics, SolmetorInSight inSight)
        {
            // Unwraps the graphic image and delegates to the SolmetorImage overload.
            return CreateImage(image.Image, graphics, inSight);
        }

        /// <summary>
        /// Create marked image with one graphics.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="graphic"></param>
        /// <param name="inSight"></param>
        /// <returns></returns>
        public static Image CreateImage(SolmetorGraphicImage image, SolmetorDisplayableGraphic graphic, SolmetorInSight inSight)
        {
            // Wraps the single graphic in a one-element array so the list-based path handles it.
            return CreateImage(image.Image, new[] { graphic }, inSight);
        }

        /// <summary>
        /// CreateImage
        /// </summary>
        /// <param name="imageBuffer"></param>
        /// <param name="graphics"></param>
        /// <param name="inSight"></param>
        /// <returns></returns>
        public static Image CreateImage(ISolmetorImageBuffer imageBuffer, IEnumerable<SolmetorDisplayableGraphic> graphics, SolmetorInSight inSight)
        {
            // The temporary SolmetorImage around the buffer is disposed when this overload
            // returns, after the marked bitmap has been created.
            using (var image = new SolmetorImage(imageBuffer))
            {
                return CreateImage(image, graphics, inSight);
            }
        }
    }

    /// <summary>
    ///  Default cell format provider
    /// </summary>
    class SolmetorMarkedImageDefaultCellFormatProvider : ISolmetorCellFormatProvider
    {
        /// <summary>
        /// One format covering the entire job is created per provider and returned for every
        /// location, so every cell gets the same colors, font and line width.
        /// </summary>
        private readonly SolmetorCellFormat mFormat = new SolmetorCellFormat(SolmetorCellRange.EntireJob);

        /// <summary>
        /// GetCellFormat
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public SolmetorCellFormat GetCellFormat(SolmetorCellLocation location)
        {
            return mFormat;
        }
    }


    /// <summary>
    /// Display context used only for off-screen painting onto a buffer: no zoom, rotation or
    /// cropping. Members that need a live control or grid throw instead.
    /// </summary>
    class SolmetorMarkedImageDisplayContext : ISolmetorDisplayContext
    {
        
        public SolmetorMarkedImageDisplayContext(SolmetorImage image, ISolmetorImageBuffer buffer, SolmetorInSight inSight)
        {
            Image = image;
            ImageBuffer = buffer;
            InSight = inSight;
            // Set through the property so the null check in its setter also applies here.
            CellFormatProvider = new SolmetorMarkedImageDefaultCellFormatProvider();
        }

      
        private ISolmetorCellFormatProvider mCellFormatProvider;

        public ISolmetorCellFormatProvider CellFormatProvider
        {
            get => mCellFormatProvider;
            // A null assignment falls back to a new default provider, so the format lookups below
            // never dereference a null provider.
            set => mCellFormatProvider = value ?? new SolmetorMarkedImageDefaultCellFormatProvider();
        }

        /// <summary>
        /// The bounds sit at the image's sensor offset, not at the origin, and keep the image's
        /// full size.
        /// </summary>
        public Rectangle DisplayBounds => new Rectangle(Image.StartColumn, Image.StartRow, Image.Width, Image.Height);

        public SolmetorImageLocation ClientToSensor(PointF pt)
        {
            // Client points are shifted by the image's start column and row. For example, with
            // StartColumn 100 and StartRow 50, client (10, 20) maps to column 110, row 70.
            return new SolmetorImageLocation { Column = Image.StartColumn + pt.X, Row = Image.StartRow + pt.Y };
        }

        public PointF SensorToClient(SolmetorImageLocation pt)
        {
            // Inverse of ClientToSensor: with the same offsets, column 110, row 70 maps back to
            // client (10, 20).
            return new PointF { X = pt.Column - Image.StartColumn, Y = pt.Row - Image.StartRow };
        }

        public RectangleF SensorToClient(RectangleF rect)
        {
            // Only the rectangle's origin is shifted; its width and height stay the same because
            // the scale is 1.
            return new RectangleF { X = rect.X - Image.StartColumn, Y = rect.Y - Image.StartRow, Width = rect.Width, Height = rect.Height };
        }

        public SolmetorImageOrientation ImageOrientation => SolmetorImageOrientation.Normal;

        /// <summary>
        /// With normal orientation and a scale of 1, vectors, directions and sweeps pass through
        /// unchanged.
        /// </summary>
        public PointF TransformClientVector(PointF pt)
        {
            return pt;
        }

        public double TransformClientDirection(double angle)
        {
            return angle;
        }

        public double TransformClientSweep(double angle)
        {
            return angle; 
        }

        public ISolmetorImageBuffer ImageBuffer { get; }

        public SolmetorImage Image { get; }

        public double ImageScale => 1;

        /// <summary>
        /// Each access returns a new identity matrix, which the caller owns and should dispose.
        /// </summary>
        public System.Drawing.Drawing2D.Matrix Transform => new System.Drawing.Drawing2D.Matrix();

        public SolmetorDisplayState State => SolmetorDisplayState.Normal;

        public SolmetorInSight InSight { get; }

        public bool Monochrome => false;

        public SolmetorInSightDisplayCropScaleMode ActualCropScaleMode => SolmetorInSightDisplayCropScaleMode.None;
       
        /// <summary>
        /// Returns blue for every display color, location and tag.
        /// </summary>
        public Color GetColor(SolmetorDisplayColor color, SolmetorCellLocation location, SolmetorCellTag tag)
        {
            return Color.Blue;
        }

        public Color GetDrawColor(SolmetorCellLocation location, Color color)
        {
            // Uses the provider's fore color for the cell and falls back to blue when the lookup
            // yields null.
            var fmt = CellFormatProvider.GetCellFormat(location);
            return fmt?.ForeColor ?? Color.Blue;
        }

        public Color SelectedColor => Color.Blue;

        public Color UnselectedColor => Color.Red;

        public SolmetorFont GetGraphicCellFont(SolmetorCellLocation location)
        {
            var fmt = CellFormatProvider.GetCellFormat(location);
            // Null when the provider has no format for the location; callers must handle a missing
            // font.
            return fmt?.UnscaledFont;
        }

        public int GetLineWidth(SolmetorCellLocation location)
        {
            var fmt = CellFormatProvider.GetCellFormat(location);
            // Defaults to a width of 1 when no format is found.
            return fmt != null ? fmt.LineWidth : 1;
        }

        public Bitmap GetToolBitmap(bool selected, bool enabled)
        {
            // No tool bitmaps exist in this context, so callers always get null.
            return null;
        }


        #region NotImplementedProperties

        public bool Focused => false;

        /// <summary>
        /// This member and every one after it up to KeyboardState throws NotImplementedException. A
        /// graphic that touches one fails, and CreateImage traces the exception and moves on to the
        /// next graphic.
        /// </summary>
        public void Invalidate()
        {
            throw new NotImplementedException();
        }

        public System.Windows.Forms.Cursor Cursor { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public Point PointToScreen(Point pt)
        {
            throw new NotImplementedException();
        }

        public int[] RowLocations => throw new NotImplementedException();

        public int[] ColumnLocations => throw new NotImplementedException();

        public int[] UnscaledRowHeights => throw new NotImplementedException();

        public int[] UnscaledColumnWidths => throw new NotImplementedException();

        public Rectangle CellsRectangle => throw new NotImplementedException();

        public ISolmetorImageBuffer GridBuffer => throw new NotImplementedException();

        public double GridScale => throw new NotImplementedException();


        public Rectangle GridToClient(Rectangle rect)
        {
            throw new NotImplementedException();
        }

        public Point GridToClient(Point pt)
        {
            throw new NotImplementedException();
        }

        public void InvalidateGridBufferContents()
        {
            throw new NotImplementedException();
        }

        public void EditCellValue(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            throw new NotImplementedException();
        }

        public void EditCellGraphic(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            throw new NotImplementedException();
        }

        public void EndEditCellValue()
        {
            throw new NotImplementedException();
        }

        public void ShowPopup(SolmetorCellLocation location, System.Windows.Forms.Form popupForm)
        {
            throw new NotImplementedException();
        }

        public void HidePopup(SolmetorCellLocation location, System.Windows.Forms.Form popupForm)
        {
            throw new NotImplementedException();
        }

        public void AddControl(SolmetorCellLocation cellLocation, System.Windows.Forms.Control control)
        {
            throw new NotImplementedException();
        }

        public void RemoveControl(SolmetorCellLocation cellLocation, System.Windows.Forms.Control control)
        {
            throw new NotImplementedException();
        }

        public void Link(string hostName, string destination, string cursorPosition)
        {
            throw new NotImplementedException();
        }

        public void BeginWaitingForDialog()
        {
            throw new NotImplementedException();
        }

        public string GetOpcTag(Cell.SolmetorCell cell)
        {
            throw new NotImplementedException();
        }

        public SolmetorCellFormat.TextScaleModeType GetTextScalingMode(SolmetorCellLocation cellLocation)
        {
            throw new NotImplementedException();
        }

        public SolmetorKeyboardState KeyboardState => throw new NotImplementedException();

        #endregion 

    }
}
