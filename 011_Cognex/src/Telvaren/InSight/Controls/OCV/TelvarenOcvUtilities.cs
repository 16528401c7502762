namespace Cognex.Telvaren.InSight.Controls.OCV
{
    #region Using Directives
    using System;
    using System.Drawing;

    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Imaging.Implementation;
    using Cognex.Telvaren.View;
    using Cognex.Telvaren.View.Implementation;
    using Cognex.InSight.Internal;
    using Cognex.Telvaren.Drawing.Implementation;
    using System.Drawing.Drawing2D;
    using Cognex.InSight;
    #endregion

    /// <summary>
    /// Static utility class for the Telvaren.InSight.Controls.OCV assembly.
    /// </summary>
    public static class TelvarenOcvUtilities
    {

        #region Standard Methods
        /// <summary>
        /// Create a View
        /// </summary>
        /// <param name="services">The service provider that supplies the view service.</param>
        /// <param name="browseName">The browse name of the view to create.</param>
        /// <returns>The created view, or null if no view service is available.</returns>
        public static ITelvarenView CreateView(ITelvarenServiceProvider services, string browseName)
        {
            ITelvarenView view = null;

            // GetService may return null, in which case no view is created and the caller receives
            // null.
            ITelvarenViewService viewservice = (ITelvarenViewService)services.GetService(typeof(ITelvarenViewService));

            if (viewservice != null)
            {
                view = viewservice.CreateView(browseName);
            }

            return view;
        }

        /// <summary>
        /// Utility method to clamp a value to the 'closed' range min to max. That
        /// is value will satisfy the condition: min <= value <= max. If value is within this range it
        /// is returned unchanged. If it is larger than max, the method returns max. If it is smaller
        /// than min it returns min.
        /// </summary>
        /// <typeparam name="T">The type of the value parameter and the return value.</typeparam>
        /// <param name="value">The value to clamp.</param>
        /// <param name="min">The minimum value allowed in the result.</param>
        /// <param name="max">The maximum value allowed in the result.</param>
        /// <returns>value adjusted to fit between min and max inclusive.</returns>
        public static T Clamp<T>(T value, T min, T max) where T : IComparable
        {
            // Max is applied first and min second, so if min is greater than max the result is
            // min; for example Clamp(5, 10, 3) returns 10.
            value = value.CompareTo(max) > 0 ? max : value;
            value = value.CompareTo(min) < 0 ? min : value;
            return value;
        }

        /// <summary>
        /// Finds the image view in an aggregate view if there is one.
        /// </summary>
        /// <param name="view">View to find image view in.</param>
        /// <returns>The image view if found, null otherwise.</returns>
        public static TelvarenImageView FindImageView(ITelvarenView view)
        {
            if (view is TelvarenImageView)
            {
                return view as TelvarenImageView;
            }
            else if (view is TelvarenAggregateView)
            {
                // Image view children and aggregate children are searched, recursively, depth first.
                foreach (var child in ((TelvarenAggregateView)view).GetViews())
                {
                    if (child is TelvarenAggregateView || child is TelvarenImageView)
                    {
                        TelvarenImageView imageView = TelvarenOcvUtilities.FindImageView((ITelvarenView)child);

                        if (imageView != null)
                        {
                            return imageView;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Converts an ITelvarenImageBuffer to an ISolmetorImageBuffer
        /// </summary>
        /// <param name="telvarenBuffer">ITelvarenImageBuffer to convert</param>
        /// <returns>Converted ISolmetorImageBuffer.</returns>
        public static ISolmetorImageBuffer ConvertITelvarenImageBufferToISolmetorImageBuffer(ITelvarenImageBuffer telvarenBuffer)
        {
            // The native handle is turned into a GDI+ Image first, and SolmetorImageBuffer.FromBitmap
            // then builds the buffer from it using the source pixel format.
            IntPtr hbitmap = (IntPtr)telvarenBuffer.GetNativeStorage();
            Image image = Image.FromHbitmap(hbitmap);
            ISolmetorImageBuffer cvsbuffer = SolmetorImageBuffer.FromBitmap((Bitmap)image, (SolmetorPixelFormat)telvarenBuffer.PixelFormat);
            return cvsbuffer;
        }

        /// <summary>
        /// Converts an ISolmetorImageBuffer to a TelvarenImage
        /// </summary>
        /// <param name="solmetorBuffer">ISolmetorImageBuffer to convert</param>
        /// <returns>Converted TelvarenImage.</returns>
        public static TelvarenImage ConvertISolmetorImageBufferToTelvarenImage(ISolmetorImageBuffer solmetorBuffer)
        {
            // Copies pixel by pixel, so the cost grows with width times height; a 640x480 buffer
            // makes 307,200 GetPixel/SetPixel pairs.
            TelvarenImage image = new TelvarenImage(new TelvarenVector2(
                solmetorBuffer.Size.Width, solmetorBuffer.Size.Height), (TelvarenPixelFormat)solmetorBuffer.PixelFormat);
            for (int y = 0; y < solmetorBuffer.Size.Height; y++)
            {
                for (int x = 0; x < solmetorBuffer.Size.Width; x++)
                {
                    image.SetPixel(new TelvarenVector2(x, y), solmetorBuffer.GetPixel(x, y));
                }
            }

            return image;
        }

        /// <summary>
        /// Scales an image to fit the specified width and height.
        /// </summary>
        /// <param name="image">The image to scale.</param>
        /// <param name="width">The width to scale the image to fit.</param>
        /// <param name="height">The height to scale the image to fit.</param>
        /// <returns>The scaled image.</returns>
        public static Bitmap ScaleImageToFit(ISolmetorImageBuffer image, int width, int height)
        {
            Bitmap scaledImage = null;

            if (image != null)
            {
                // Create an image block of the requested size and draw the node image in the center.
                Bitmap retEmbedded = new Bitmap(width, height);
                Graphics gr = Graphics.FromImage(retEmbedded);

                // Can set these according to user preference.
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gr.SmoothingMode = SmoothingMode.HighQuality;

                // Figure out what to scale to to maintain the aspect ratio.
                double scaleX = (double)width / image.Size.Width;
                double scaleY = (double)height / image.Size.Height;

                // Figure out the dimensions of the destination rect.
                Rectangle dst;
                // Letterbox: the height shrinks and the image is centred vertically, leaving equal
                // empty bands above and below.
                if (scaleX < scaleY)
                {
                    int h = (int)(image.Size.Height * scaleX);
                    dst = new Rectangle(0, (height - h) / 2, width, h);
                }
                else
                {
                    // Pillarbox: the width shrinks and the image is centred horizontally.
                    int w = (int)(image.Size.Width * scaleY);
                    dst = new Rectangle((width - w) / 2, 0, w, height);
                }

                Rectangle src = new Rectangle(0, 0, image.Size.Width, image.Size.Height);
                gr.DrawImage(image.ToBitmap(), dst, src, GraphicsUnit.Pixel);
                gr.Dispose();

                scaledImage = retEmbedded;
            }

            // Null is returned when the input image is null, and callers must expect it.
            return scaledImage;
        }

        #endregion

        #region Other Methods

        private static int __CurrentIDSalt;
        
        /// <summary>
        /// Create a Unique Id for a component. Uses the current UTC Timestamp.
        /// </summary>
        /// <returns>A string containing the Id.</returns>
        public static string CreateUniqueID()
        {
            // The lock makes the increment atomic, and the incremented salt is captured inside it
            // for formatting the id.
            int salt;
            lock (typeof(TelvarenOcvUtilities))
            {
                salt = ++__CurrentIDSalt;
            }

            DateTime dt = DateTime.UtcNow;

            // Date fields are joined with no separators or padding, so only the salt after "::"
            // keeps ids made in the same millisecond apart.
            string id = string.Format("{0}{1}{2}{3}{4}{5}{6}::{7}", dt.Day, dt.Month, dt.Year, dt.Hour, dt.Minute, dt.Second, dt.Millisecond, salt);

            return id;
        }

        /// <summary>
        /// Centers an image in a 32x32 image.
        /// Behavior for images not square will likely change in the future for now keeping image aspect and centering.
        /// </summary>
        /// <param name="buffer">image to be centered</param>
        /// <returns>centered image</returns>
        public static TelvarenImage CenterImage(ISolmetorImageBuffer buffer)
        {
            // Always scaled into a fixed 32x32 box with aspect ratio kept; non-square input gets
            // transparent bands.
            var btmp = ScaleImageToFit(buffer, 32, 32);
            return new TelvarenImage(btmp);
        }

        #endregion

    }

}
