using System;
using System.Drawing;
using System.Drawing.Imaging;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Class for containing helper functions specific to TelvarenOcv.
    /// </summary>
    public static class TelvarenOcvUtilities
    {
        /// <summary>
        /// Incremented under a lock in CreateUniqueID so that calls within the same millisecond
        /// still get distinct IDs.
        /// </summary>
        private static int __CurrentIDSalt;

        public static string CreateUniqueID()
        {
            // Uses UTC so the timestamp part does not shift with the device's time zone.
            DateTime now = DateTime.UtcNow;

            string uniqueID;
            int salt;
            // Locks on the type object because the class is static and has no instance to lock on.
            lock (typeof(TelvarenOcvUtilities))
            {
                salt = ++__CurrentIDSalt;
            }

            // Fields are written without padding or separators, so the timestamp part alone can
            // repeat for different times; the salt after "::" keeps IDs distinct within one
            // process run. For example, 1/12 and 11/2 of the same year both give "112" followed by
            // the year.
            uniqueID = string.Format("{0}{1}{2}{3}{4}{5}{6}::{7}",
                now.Day, now.Month, now.Year,
                now.Hour, now.Minute, now.Second, now.Millisecond, salt);

            return uniqueID;
        }

        /// <summary>
        /// Creates and returns a TelvarenView object.
        /// </summary>
        /// <param name="services">The ITelvarenServiceProvider used to find the ITelvarenViewService.</param>
        /// <param name="browseName">The name of the view within the browse tree.</param>
        /// <returns>A new TelvarenView object.</returns>
        public static ITelvarenView CreateView(ITelvarenServiceProvider services, string browseName)
        {
            // Returns null when the provider has no ITelvarenViewService.
            ITelvarenView view = null;

            ITelvarenViewService viewService =
                (ITelvarenViewService)services.GetService(typeof(ITelvarenViewService));

            if (viewService != null)
            {
                view = viewService.CreateView(browseName);
            }

            return view;
        }

        /// <summary>
        /// Returns the value of T parameter <b>value</b>, Clamps it to <b>max</b> and <b>min</b>.
        /// </summary>
        /// <typeparam name="T">Generic Type for value.</typeparam>
        /// <param name="value">The value to Clamp.</param>
        /// <param name="min">The minimum value for Clamping.</param>
        /// <param name="max">The maximum value for Clamping.</param>
        /// <returns>The Clamped value.</returns>
        public static T Clamp<T>(T value, T min, T max) where T : IComparable
        {
            // The max test runs first and the min test second, so if min is greater than max the
            // result is min.
            value = value.CompareTo(max) > 0 ?
                max : value;

            value = value.CompareTo(min) < 0 ?
                min : value;

            return value;
        }

        /// <summary>
        /// Helper function for extracting image view from a view object.
        /// </summary>
        /// <param name="view">Parent view to search for ImageView.</param>
        /// <returns>ImageView if found. Else returns null</returns>
        public static TelvarenImageView FindImageView(ITelvarenView view)
        {
            // Searches depth first and returns the first image view found, including ones nested
            // in inner aggregate views.
            if (view is TelvarenImageView)
                return (view as TelvarenImageView);

            if (view is TelvarenAggregateView)
            {
                foreach (ITelvarenView child in (view as TelvarenAggregateView).GetViews())
                {
                    TelvarenImageView imgView = FindImageView(child);
                    if (imgView != null)
                        return imgView;
                }
            }

            return null;
        }

        /// <summary>
        /// Converts an ITelvarenImageBuffer into an ISolmetorImageBuffer datatype.  This is necessary for displaying
        /// images from a TELVAREN ImageView into a SOLMETOR TileView control.
        /// </summary>
        /// <param name="telvarenBuffer">TELVAREN ITelvarenImageBuffer to be converted into a SOLMETOR ISolmetorImageBuffer.</param>
        /// <returns>ISolmetorImageBuffer containing the pixel data copied from the parent ITelvarenImageBuffer.</returns>
        public static ISolmetorImageBuffer ConvertITelvarenImageBufferToISolmetorImageBuffer(ITelvarenImageBuffer telvarenBuffer)
        {
            SolmetorImage img = new SolmetorImage();
            // The new image copies the source pixel format, but each pixel goes through a 32-bit
            // ARGB colour on the way.
            img.Initialize(telvarenBuffer.Size.X, telvarenBuffer.Size.Y, telvarenBuffer.PixelFormat);

            for (int x = 0; x < img.Width; ++x)
                for (int y = 0; y < img.Height; ++y)
                {
                    TelvarenColor color = telvarenBuffer.GetPixel(new TelvarenVector2(x, y));
                    img.Buffer.SetPixel(x, y, System.Drawing.Color.FromArgb(color.Argb));
                }

            return img.Buffer;
        }

        /// <summary>
        /// Converts an ISolmetorImageBuffer into a TelvarenImage.  This is necessary for displaying
        /// images from a SOLMETOR control into a TELVAREN view (for example a composite view).  
        /// </summary>
        /// <param name="solmetorBuffer">SOLMETOR ISolmetorImageBuffer to be converted into a TELVAREN image.</param>
        /// <returns>TelvarenImage containing the pixel data copied from the parent ISolmetorImageBuffer.</returns>
        public static TelvarenImage ConvertISolmetorImageBufferToTelvarenImage(ISolmetorImageBuffer solmetorBuffer)
        {
            TelvarenImage img = new TelvarenImage(new TelvarenVector2(solmetorBuffer.Size.Width, solmetorBuffer.Size.Height), solmetorBuffer.PixelFormat);
            // Copies one pixel at a time, so the cost grows with width times height.
            for (int y = 0; y < solmetorBuffer.Size.Height; ++y)
                for (int x = 0; x < solmetorBuffer.Size.Width; ++x)
                {
                    img.SetPixel(new TelvarenVector2(x, y), solmetorBuffer.GetPixel(x, y));
                }

            return img;
        }

        /// <summary>
        /// Helper Method for Scaling an image to fit within dimensions.
        /// </summary>
        /// <param name="image">Image to be scaled.</param>
        /// <param name="width">Desired width.</param>
        /// <param name="height">Desired height.</param>
        /// <returns>Scaled image.</returns>
        public static Bitmap ScaleImageToFit(ISolmetorImageBuffer image, int width, int height)
        {
            Bitmap toReturn = null;

            if (image != null)
            {
                //Create a bitmap that is the desired width and height of the output
                Bitmap bitmap = new Bitmap(width, height);

                //This code calculates the area of the output the scaled image will fill.
                double widthScale = (double)width / image.Size.Width;
                double heightScale = (double)height / image.Size.Height;

                System.Drawing.Rectangle renderRect;

                // Uses the smaller scale so the whole image fits, centring it on the other axis.
                // For example, a 640x480 image into 32x32 gives widthScale 0.05 and heightScale
                // about 0.067, so it draws 32x24 at y offset 4.
                if (widthScale < heightScale)
                {
                    int sceneImageHeight = (int)(image.Size.Height * widthScale);
                    renderRect = new System.Drawing.Rectangle(0, (height - sceneImageHeight) / 2,
                        width, sceneImageHeight);
                }
                else
                {
                    int sceneImageWidth = (int)(image.Size.Width * heightScale);
                    renderRect = new System.Drawing.Rectangle((width - sceneImageWidth) / 2, 0,
                        sceneImageWidth, height);
                }

                System.Drawing.Rectangle sourceRect =
                    new System.Drawing.Rectangle(0, 0, image.Size.Width, image.Size.Height);

                // The drawing happens in a 24-bit scene buffer and is then copied into the bitmap
                // only inside renderRect, so the letterbox margins keep the new bitmap's initial
                // pixels.
                ISolmetorImageBuffer sceneImage =
                        SolmetorImageBuffer.CreateNew(
                        new System.Drawing.Size(width, height), SolmetorPixelFormat.Bgr24);

                if (sceneImage != null)
                {
                    sceneImage.DrawImage(image, renderRect, sourceRect);
                    // Per-pixel SetPixel is slow, but the output is kept small, such as the 32x32
                    // thumbnail.
                    for (int dy = renderRect.Top; dy < renderRect.Bottom; dy++)
                    {
                        for (int dx = renderRect.Left; dx < renderRect.Right; dx++)
                        {
                            bitmap.SetPixel(dx, dy, sceneImage.GetPixel(dx, dy));
                        }
                    }
                    //dispose the scene image now that we've drawn everything we need to it.
                    ((IDisposable)sceneImage).Dispose();
                }
                toReturn = bitmap;
            }

            return toReturn;
        }

        /// <summary>
        /// Helper to convert a bitmap into a center justified 32x32 image.  This is what the controls
        /// need for instantiating a TELVAREN Image object.
        /// </summary>
        /// <param name="buffer">bitmap image buffer to convert.</param>
        /// <returns>TelvarenImage to use within Telvaren controls.</returns>
        public static TelvarenImage CenterImage(ISolmetorImageBuffer buffer)
        {
            // The bitmap comes out 32x32 with the image centred; a null buffer passes null on to
            // the TelvarenImage constructor.
            Bitmap convert = ScaleImageToFit(buffer, 32, 32);

            return new TelvarenImage(convert);
        }
    }
}
