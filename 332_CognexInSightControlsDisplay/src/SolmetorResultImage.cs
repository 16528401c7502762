using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cognex.Telvaren.Imaging;
using Cognex.InSight.Remoting.Serialization;
using Cognex.Extensions;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// A 2D camera result image corresponding to a single cell in a multi-cell display.
    /// </summary>
    internal class SolmetorResultImage : IDisposable
    {
        /// <summary>
        /// Owned by this object and disposed in Dispose; getters hand out clones so callers never
        /// share it.
        /// </summary>
        private Bitmap mBitmap;
        private readonly Rectangle mAcquiredRectangle;
        private readonly Rectangle mCroppedRectangle;
        private readonly Size mImageSize;
        private readonly SolmetorCogImageLayer mImageLayer;
        private readonly SolmetorCellLocation mCellLocation;
        /// <summary>
        /// Derived from the image layer's mask at construction and owned here; null when there is
        /// no mask or no bitmap.
        /// </summary>
        private Region mMaskRegion;

        private static byte sHighSaturationLevel = 240;
        private static byte sLowSaturationLevel = 5;

        /// <summary>
        /// Gets or sets the high saturation level
        /// </summary>
        public static byte HighSaturationLevel
        {
            get { return sHighSaturationLevel; }
            // Clearing the lookup table forces GetSaturationLut to rebuild it with the new level
            // on its next call.
            set { sHighSaturationLevel = value; sSaturationLut = null; }
        }

        /// <summary>
        /// Gets or sets the low saturation level
        /// </summary>
        public static byte LowSaturationLevel
        {
            get { return sLowSaturationLevel; }
            set { sLowSaturationLevel = value; sSaturationLut = null; }
        }

        /// <summary>
        /// Creates a <see cref="SolmetorResultImage"/> that uses the same bitmap as the
        /// input <paramref name="resultImage"/>.
        /// </summary>
        /// <param name="resultImage">The image to copy.</param>
        /// <returns>The new <see cref="SolmetorResultImage"/>.</returns>
        public static SolmetorResultImage CreateImage(SolmetorResultImage resultImage)
        {
            // An image without a bitmap is copied as another empty image, which also drops its
            // cell location back to (0, 0).
            if (!resultImage.IsDisplayableImage)
            {
                return CreateEmptyImage(resultImage.AcquiredRectangle,
                                        resultImage.CroppedRectangle,
                                        resultImage.mImageLayer);
            }
            // GetBitmap returns a clone, so the new image owns its own bitmap and either one can
            // be disposed independently.
            return new SolmetorResultImage(resultImage.GetBitmap(),
                                      resultImage.AcquiredRectangle,
                                      resultImage.CroppedRectangle,
                                      resultImage.mImageLayer,
                                      resultImage.CellLocation);
        }

        /// <summary>
        /// Creates a <see cref="SolmetorResultImage"/> that has no bitmap or size information.
        /// The output resultImage is only a rectangle.
        /// </summary>
        /// <param name="acqRect">The affine region in the camera image.</param>
        /// <param name="cropRect">The affine cropped region.</param>
        /// <param name="imageLayer">The image layer information for the image.</param>
        public static SolmetorResultImage CreateEmptyImage(Rectangle acqRect, Rectangle cropRect,
                                                      SolmetorCogImageLayer imageLayer)
        {
            // Size stays empty and no mask region is built for an image without a bitmap.
            return new SolmetorResultImage(acqRect, cropRect, imageLayer);
        }

        /// <summary>
        /// Creates a <see cref="SolmetorResultImage"/> that uses the input bitmap.
        /// </summary>
        /// <param name="bmp">The bitmap to copy.</param>
        /// <param name="acqRect">The affine region in the camera image.</param>
        /// <param name="cropRect">The affine cropped region.</param>
        /// <param name="imageLayer">The image layer information for the image.</param>
        public static SolmetorResultImage CreateImage(Bitmap bmp,
            Rectangle acqRect, Rectangle cropRect, SolmetorCogImageLayer imageLayer)
        {
            // The caller keeps ownership of bmp; the new image owns only the clone.
            Bitmap newBitmap = bmp.CloneBitmap();
            return new SolmetorResultImage(newBitmap,
                                      acqRect, cropRect, imageLayer);
        }

        /// <summary>
        /// Creates a <see cref="SolmetorResultImage"/> that uses the input bitmap.
        /// </summary>
        /// <param name="bmp">The bitmap to copy.</param>
        /// <param name="acqRect">The affine region in the camera image.</param>
        /// <param name="cropRect">The affine cropped region.</param>
        /// <param name="imageLayer">The image layer information for the image.</param>
        /// <param name="cellLoc">The grid cell location composing this image.</param>
        public static SolmetorResultImage CreateImage(Bitmap bmp,
            Rectangle acqRect, Rectangle cropRect, SolmetorCogImageLayer imageLayer,
            SolmetorCellLocation cellLoc)
        {
            Bitmap newBitmap = bmp.CloneBitmap();
            return new SolmetorResultImage(newBitmap,
                                      acqRect, cropRect, imageLayer, cellLoc);
        }

        private SolmetorResultImage(Rectangle acqRect, Rectangle cropRect, SolmetorCogImageLayer imageLayer)
        {
            mBitmap = null;
            mAcquiredRectangle = acqRect;
            mCroppedRectangle = cropRect;
            mImageSize = Size.Empty;
            mImageLayer = imageLayer;
            IsDisposed = false;
            mCellLocation = new SolmetorCellLocation(0, 0);

            SolmetorResultImageTracer.Create(this);
        }

        private SolmetorResultImage(Bitmap bmp, Rectangle acqRect, Rectangle cropRect, 
                               SolmetorCogImageLayer imageLayer)
        {
            mBitmap = bmp;
            mAcquiredRectangle = acqRect;
            mCroppedRectangle = cropRect;
            mImageSize = bmp.Size;
            mImageLayer = imageLayer;
            IsDisposed = false;
            mCellLocation = new SolmetorCellLocation(0, 0);

            // A mask region is only built when the layer carries an image with a mask; otherwise
            // clipping is skipped.
            if (mImageLayer.Image?.Mask != null)
            {
                mMaskRegion = CalculateClippingRegion(mImageLayer.Image.Mask, mAcquiredRectangle);
            }
            else
            {
                mMaskRegion = null;
            }

            SolmetorResultImageTracer.Create(this);
        }

        private SolmetorResultImage(Bitmap bmp, Rectangle acqRect, Rectangle cropRect, 
                               SolmetorCogImageLayer imageLayer, 
                               SolmetorCellLocation cellLoc)
            : this(bmp, acqRect, cropRect, imageLayer)
        {
            mCellLocation = cellLoc;
        }

        /// <summary>
        /// Disposes the resources.
        /// </summary>
        public void Dispose()
        {
            // The hook runs before the disposed check, so it also fires for repeated calls.
            SolmetorResultImageTracer.Dispose(this);

            // A second Dispose only reports an error trace and returns, so calling it twice never
            // throws.
            if (IsDisposed)
            {
                SolmetorResultImageTracer.Message(this, "Attempting to Dispose() of an already Dispose()d", TraceLevel.Error);
                return;
            }

            if (mBitmap != null)
            {
                mBitmap.Dispose();
                mBitmap = null;
            }
            if (mMaskRegion != null)
            {
                mMaskRegion.Dispose();
                mMaskRegion = null;
            }

            IsDisposed = true;
        }

        /// <summary>
        /// Gets a value indicating whether the object is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Gets the ability to obtain a displayable bitmap.
        /// </summary>
        public bool IsDisplayableImage => mBitmap != null;

        /// <summary>
        /// Gets the <see cref="SolmetorCellLocation"/> corresponding to this result image
        /// in a multi cell grid display.
        /// </summary>
        public SolmetorCellLocation CellLocation => mCellLocation;

        /// <summary>
        /// Gets the <see cref="Rectangle"/> in camera that was acquired.
        /// </summary>
        public Rectangle AcquiredRectangle => mAcquiredRectangle;

        /// <summary>
        /// Gets the <see cref="Rectangle"/> that is the cropped region.
        /// </summary>
        public Rectangle CroppedRectangle => mCroppedRectangle;

        /// <summary>
        /// Gets the <see cref="Size"/> of the image.
        /// </summary>
        public Size ImageSize => mImageSize;

        /// <summary>
        /// Gets the clipping region.
        /// </summary>
        public Region MaskRegion => mMaskRegion;

        /// <summary>
        /// Unknown when there is no bitmap.
        /// </summary>
        public TelvarenPixelFormat PixelFormat
        {
            get { return (mBitmap != null) ? SolmetorImageBufferFactory.GetTelvarenPixelFormat(mBitmap.PixelFormat) : TelvarenPixelFormat.Unknown; }
        }

        /// <summary>
        /// Gets the Url referring to this image's source.
        /// </summary>
        public string Url => mImageLayer.Url;

        /// <summary>
        /// Gets a cloned bitmap for display.
        /// </summary>
        public Bitmap GetBitmap()
        {
            // Null when there is no bitmap; the caller owns and must dispose the clone.
            Bitmap cloned = mBitmap?.CloneBitmap();
            return cloned;
        }

        /// <summary>
        /// Get the <see cref="Color"/> of the pixel at the location indicated.
        /// </summary>
        public Color GetPixel(Point pt)
        {
            // Color.Empty when there is no bitmap; a point outside the bitmap still throws from
            // GetPixel.
            return mBitmap?.GetPixel(pt.X, pt.Y) ?? Color.Empty;
        }

        /// <summary>
        /// Converts a <see cref="SolmetorResultImage"/> to an <see cref="ISolmetorImageBuffer"/>.
        /// </summary>
        public ISolmetorImageBuffer ToImageBuffer()
        {
            // The buffer is built from a clone so disposing it leaves this image's bitmap intact.
            return (mBitmap != null)
                       ? SolmetorImageBufferFactory.FromBitmap(mBitmap.CloneBitmap(), PixelFormat)
                       : null;
        }

        /// <summary>
        /// Transpose this image to a copy of this image using the requested orientation.
        /// </summary>
        public SolmetorResultImage Transpose(SolmetorImageOrientation orientation)
        {
            if (mBitmap == null)
            {
                // Empty images stay empty; the orientation is ignored and the cell location resets
                // to (0, 0).
                return new SolmetorResultImage(mAcquiredRectangle, mCroppedRectangle, mImageLayer);
            }

            // Rotation happens in place, so it must act on a clone and never on this image's own
            // bitmap.
            var newBitmap = mBitmap.CloneBitmap();
            switch (orientation)
            {
                case SolmetorImageOrientation.Rotate90:
                    newBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case SolmetorImageOrientation.Rotate180:
                    newBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case SolmetorImageOrientation.Rotate270:
                    newBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                // Any other orientation returns an unrotated copy.
                default:
                    break;
            }

            return new SolmetorResultImage(newBitmap, mAcquiredRectangle, mCroppedRectangle, 
                                      mImageLayer, mCellLocation);
        }

        /// <summary>
        /// Creates a new, replaced color type version of this imate.
        /// </summary>
        /// <param name="rect">The rectangle region to replace colors in.</param>
        /// <param name="colors">The 256 element color palette to use for conversion.</param>
        /// <returns>A new SolmetorResultImage with the rectangle region replaced by new colors.</returns>
        public SolmetorResultImage ReplaceGrayValues(Rectangle rect, Color[] colors)
        {
            if (mBitmap == null)
            {
                return new SolmetorResultImage(mAcquiredRectangle, mCroppedRectangle, mImageLayer);
            }

            // Each intermediate is disposed by the using blocks, so the returned image must get
            // its own copy made before they close.
            using (var copyBitmap = mBitmap.CopyBitmap())
            using (var newImageBuffer = SolmetorImageBufferFactory.FromBitmap(copyBitmap, TelvarenPixelFormat.Grayscale8Bpp))
            {
                // colors is indexed by gray value, so it needs 256 entries as the palette
                // documentation says.
                newImageBuffer.ReplaceGrayValues(rect, colors);
                using (var cloneNew = newImageBuffer.ToBitmap())
                {
                    return new SolmetorResultImage(cloneNew.CopyBitmap(), mAcquiredRectangle,
                                              mCroppedRectangle, mImageLayer, mCellLocation);
                }
            }
        }

        private static Color[] sSaturationLut;
        /// <summary>
        /// Lookup table mapping each gray value to a saturation colour. With the defaults 240 and
        /// 5, values 240 to 255 map to red, 0 to 5 map to blue, and 6 to 239 map to Color.Empty.
        /// The table is shared and cached, so callers must not modify it.
        /// </summary>
        public static Color[] GetSaturationLut()
        {
            if (sSaturationLut == null)
            {
                sSaturationLut = new Color[256];
                for (var i = 0; i < 256; ++i)
                {
                    // High is tested first, so if the levels overlap a value meeting both tests
                    // shows as red.
                    sSaturationLut[i] = (i >= sHighSaturationLevel) ? Color.Red
                        : (i <= sLowSaturationLevel) ? Color.Blue
                        : Color.Empty;
                }
            }
            return sSaturationLut;
        }

        /// <summary>
        /// Gets a clipping Region for the requested mask shape.
        /// </summary>
        /// <param name="mask">The mask to calculate</param>
        /// <param name="acqRect">The Affine Region of interest of the camara image that produced this image.</param>
        public static Region CalculateClippingRegion(SolmetorCogRegion mask, Rectangle acqRect)
        {
            // No mask means no clipping region, which callers treat as unclipped.
            if (mask == null)
            {
                return null;
            }

            var maskLeft = (float)mask.X;
            var maskTop = (float)mask.Y;
            var maskRight = (float)(mask.X + mask.Width);
            var maskBottom = (float)(mask.Y + mask.Height);

            // All rotation is around the upper left corner of the mask region, unless
            // the mask is off of the camera image, in which case we rotate around the
            // upper left corner of the camera image (least surprising to the user)
            var rotationOrigin = new PointF(Math.Max(maskLeft, 0.0f),
                                            Math.Max(maskTop, 0.0f));

            PointF[] points = new PointF[]{ new PointF(maskLeft, maskTop),
                                            new PointF(maskRight, maskTop),
                                            new PointF(maskRight, maskBottom),
                                            new PointF(maskLeft, maskBottom) };
            // The four corners are rotated as one rigid rectangle, so the region can come out as a
            // tilted quadrilateral rather than an axis-aligned rectangle.
            var angleInRadians = GraphicMath.NormalizeAngle(mask.Angle);
            for (int i = 0; i < points.Length; ++i)
            {
                points[i] = GraphicMath.RotatePoint(rotationOrigin, points[i], angleInRadians);
            }

            using (var gp = new GraphicsPath())
            {
                gp.AddPolygon(points);

                // The caller owns the returned Region and must dispose it.
                return new Region(gp);
            }
        }
    }
}
