/*
 * Wraps an ITelvarenImage for the filmstrip and reads its size, bounds, pixel format and a Bitmap
 * from it on demand. Each member tolerates a null image. All but Bounds also tolerate a null
 * buffer, returning a zero size, zero, Undefined or null instead of throwing. Width and Height
 * read the same buffer dimensions that Size combines, while Bounds comes from the image itself, so
 * the two can disagree. ToBitmap is the only member here that throws, and only for an image that
 * is not the concrete TelvarenImage type.
 */
using Cognex.Telvaren.Imaging;
using System;
using Cognex.Telvaren.Imaging.Implementation;
using System.Drawing;
using System.Diagnostics;

namespace Cognex.InSight.Controls.Filmstrip
{
    internal class SolmetorFilmstripImage : ISolmetorFilmstripImage
    {
        /// <summary>
        /// Held as given and never reassigned; it may be null, which every member checks before
        /// use.
        /// </summary>
        readonly ITelvarenImage mTelvarenImage;

        #region Constructors

        public SolmetorFilmstripImage(ITelvarenImage telvarenImage)
        {
            mTelvarenImage = telvarenImage;
        }

        #endregion Constructors

        #region ISolmetorFilmstripImage Members

        public Size Size
        {
            get
            {
                // Starts at 0 by 0, which is returned unchanged when either the image or its
                // buffer is missing.
                Size value = new Size();
                if (mTelvarenImage != null)
                {
                    var buff = mTelvarenImage.Buffer;
                    if (buff != null)
                    {
                        value.Width = buff.Size.X;
                        value.Height = buff.Size.Y;
                    }
                }
                return value;
            }
        }

        public RectangleF Bounds
        {
            get
            {
                // Bounds needs only the image, not its buffer, so an image without a buffer still
                // reports real bounds while Size reports 0 by 0.
                RectangleF bounds = new RectangleF();
                if (mTelvarenImage != null)
                {
                    bounds.X = mTelvarenImage.Bounds.X;
                    bounds.Y = mTelvarenImage.Bounds.Y;
                    bounds.Width = mTelvarenImage.Bounds.SizeX;
                    bounds.Height = mTelvarenImage.Bounds.SizeY;
                }
                return bounds;
            }
        }

        public int Width
        {
            get
            {
                var width = 0;
                if (mTelvarenImage != null && mTelvarenImage.Buffer != null)
                {
                    width = mTelvarenImage.Buffer.Size.X;
                }

                return width;
            }
        }

        public int Height
        {
            get
            {
                var height = 0;
                if (mTelvarenImage != null && mTelvarenImage.Buffer != null)
                {
                    height = mTelvarenImage.Buffer.Size.Y;
                }
                return height;
            }
        }

        public System.Drawing.Imaging.PixelFormat PixelFormat
        {
            get
            {
                var pixelFormat = System.Drawing.Imaging.PixelFormat.Undefined;
                if (mTelvarenImage != null && mTelvarenImage.Buffer != null)
                {
                    // The buffer's format is cast to SolmetorPixelFormat by numeric value and then
                    // mapped to a System.Drawing format by SolmetorImageBuffer.
                    pixelFormat = Cognex.InSight.Internal.SolmetorImageBuffer.GetImagingPixelFormat((SolmetorPixelFormat)mTelvarenImage.Buffer.PixelFormat);
                }
                return pixelFormat;
            }
        }
        
        public Bitmap ToBitmap()
        {
            Bitmap retValue = null;

            if (mTelvarenImage != null && mTelvarenImage.Buffer != null)
            {
                var telvarenImpl = mTelvarenImage as TelvarenImage;
                if (telvarenImpl != null)
                {
                    try
                    {
                        // The native storage value is treated as a GDI bitmap handle; any failure
                        // here is traced and leaves the result null rather than propagating.
                        retValue = Bitmap.FromHbitmap((IntPtr)mTelvarenImage.Buffer.GetNativeStorage());
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("Unable to get the handle of the image buffer: {0}", ex.Message);
                    }
                }
                else
                {
                    // Only the concrete TelvarenImage type is accepted; any other image type
                    // throws, unlike the null cases above.
                    throw new NotSupportedException("The image is not a supported type.");
                }
            }

            // Null means no image, no buffer or a failed conversion; otherwise the caller receives
            // a new Bitmap and is responsible for disposing it.
            return retValue;
        }

        #endregion ISolmetorFilmstripImage Members

        /// <summary>
        /// A telvaren filmstrip image.
        /// </summary>
        internal ITelvarenImage Subject
        {
            // Gives internal code the wrapped image, which may be null; unlike ToBitmap it never
            // throws.
            get { return mTelvarenImage; }
        }
    }
}
