using System;
using System.Reflection;
using System.IO;
using System.Drawing;

using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Provides the images used at the end of handles in the SolmetorEditHandle tool.
    /// </summary>
    /// <exclude />
    internal class SolmetorEditHandleImage
    {
        /// <summary>
        /// Embedded resource names must match the assembly's manifest names exactly; a mismatch
        /// makes GetManifestResourceStream return null and the handle image null.
        /// </summary>
        private const string SizeHandleResource = "Cognex.InSight.Controls.Display.SizeHandle.bmp";
        private const string LargeSizeHandleResource = "Cognex.InSight.Controls.Display.SizeHandleLarge.bmp";
        private const string RoundSizeHandleResource = "Cognex.InSight.Controls.Display.RoundSizeHandle.bmp";
        private const string LargeRoundSizeHandleResource = "Cognex.InSight.Controls.Display.RoundSizeHandleLarge.bmp";
        private const string BendHandleResource = "Cognex.InSight.Controls.Display.BendHandle.bmp";
        private const string RotateHandleResource = "Cognex.InSight.Controls.Display.RotateHandle.bmp";

        private static readonly SolmetorEditHandleImage sSizeHandle;
        private static readonly SolmetorEditHandleImage sBendHandle;
        private static readonly SolmetorEditHandleImage sRotateHandle;
        private static readonly SolmetorEditHandleImage sSelectedSizeHandle;
        private static readonly SolmetorEditHandleImage sRoundSizeHandle;
        private static readonly SolmetorEditHandleImage sSelectedRoundSizeHandle;

        private static readonly Color sHandleColor = Color.Magenta;
        private static readonly Color sSelectedColor = Color.GreenYellow;

        private readonly Point mCenter;
        private readonly System.Lazy<ISolmetorImageBuffer> mImage;

        static SolmetorEditHandleImage()
        {
            // Each center is the pixel offset within its bitmap that lands on the handle point, so
            // Draw can position the image by its center.
            sSizeHandle = new SolmetorEditHandleImage(SizeHandleResource, new Point(8, 7));
            sBendHandle = new SolmetorEditHandleImage(BendHandleResource, new Point(7, 7));
            sRotateHandle = new SolmetorEditHandleImage(RotateHandleResource, new Point(8, 5));
            sSelectedSizeHandle = new SolmetorEditHandleImage(LargeSizeHandleResource, new Point(8, 7));
            sRoundSizeHandle = new SolmetorEditHandleImage(RoundSizeHandleResource, new Point(7, 7));
            sSelectedRoundSizeHandle = new SolmetorEditHandleImage(LargeRoundSizeHandleResource, new Point(8, 7));
        }

        private SolmetorEditHandleImage(string resourceName, Point center)
        {
            mCenter = center;

            // Loading is deferred until Image is first read, so the static constructor never
            // touches the resources and a missing resource costs nothing until a handle is drawn.
            mImage = new System.Lazy<ISolmetorImageBuffer>(() => LoadBitmap(resourceName));
        }

        /// <summary>
        /// Gets the center position of the image.
        /// </summary>
        /// <value>The center position of the image.</value>
        public Point Center
        {
            get
            {
                return mCenter;
            }
        }

        /// <summary>
        /// Gets the cached image.
        /// </summary>
        /// <value>The cached image.</value>
        public ISolmetorImageBuffer Image
        {
            get
            {
                // Lazy defaults to thread-safe initialization, so concurrent first reads load the
                // bitmap once.
                return mImage.Value;
            }
        }

        /// <summary>
        /// Draws the item with its center at the specified location.
        /// </summary>
        /// <param name="imageBuffer">The image buffer to draw on.</param>
        /// <param name="location">The location to draw the center of the image at.</param>
        public void Draw(ISolmetorImageBuffer imageBuffer, Point location)
        {
            //Adjust the location to account for the center when drawing.
            location.Offset(-this.Center.X, -this.Center.Y);

            // Location is already shifted by Center, e.g. drawing at (100, 50) with center (8, 7)
            // places the top-left corner at (92, 43).
            Rectangle destinationRectangle = new Rectangle(location.X,
                location.Y,
                this.Image.Size.Width,
                this.Image.Size.Height);

            //The entire image is handled in full.
            Rectangle sourceRectangle = new Rectangle(0, 0, this.Image.Size.Width, this.Image.Size.Height);
            // Black pixels are treated as transparent, so only the non-black parts of the handle
            // cover the target buffer.
            imageBuffer.DrawImageTransparent(this.Image, destinationRectangle, sourceRectangle, Color.Black);
        }

        internal static Color DefaultHandleColor
        {
            get
            {
                return sHandleColor;
            }
        }

        internal static Color SelectedHandleColor
        {
            get
            {
                return sSelectedColor;
            }
        }

        /// <summary>
        /// Gets the image used for a handle at the end of a size side in the SolmetorEditEditHandle type tool.
        /// </summary>
        public static SolmetorEditHandleImage SizeHandleImage
        {
            get
            {
                return sSizeHandle;
            }
        }

        /// <summary>
        /// Gets the image used for a selected handle at the end of a size side in the SolmetorEditEditHandle type tool.
        /// </summary>
        public static SolmetorEditHandleImage SelectedSizeHandleImage
        {
            get
            {
                return sSelectedSizeHandle;
            }
        }

        /// <summary>
        /// Gets the image used for a bend handle at the end of a size side in the SolmetorEditEditHandle type tool.
        /// </summary>
        public static SolmetorEditHandleImage BendHandleImage
        {
            get
            {
                return sBendHandle;
            }
        }

        /// <summary>
        /// Gets the image used for a rotate handle at the end of rotation expansion in the SolmetorEditEditHandle type tool.
        /// </summary>
        public static SolmetorEditHandleImage RotateHandleImage
        {
            get
            {
                return sRotateHandle;
            }
        }

        /// <summary>
        /// Gets the image used for a round unselected handle in the SolmetorEditEditHandle type tool.
        /// </summary>
        public static SolmetorEditHandleImage RoundSizeHandleImage
        {
            get
            {
                return sRoundSizeHandle;
            }
        }

        /// <summary>
        /// Gets the image used for a round selected handle in the SolmetorEditEditHandle type tool.
        /// </summary>
        public static SolmetorEditHandleImage SelectedRoundSizeHandleImage
        {
            get
            {
                return sSelectedRoundSizeHandle;
            }
        }

        /// <summary>
        /// Returns null when the resource is not found; callers reading Image get null in that
        /// case.
        /// </summary>
        private static ISolmetorImageBuffer LoadBitmap(string strBmp, Color clr)
        {
            ISolmetorImageBuffer ret = null;
            Assembly asmDisplay = Assembly.GetExecutingAssembly();
            using (Stream bmp = asmDisplay.GetManifestResourceStream(strBmp))
            {
                if (bmp != null)
                {
                    // Resets the stream to the start before the Bitmap constructor reads it.
                    bmp.Position = 0;

                    using (Bitmap bitmap = new Bitmap(bmp))
                    {
                        // Tinting must happen before conversion to Gray8, because the color
                        // replacement works on the RGB bitmap.
                        PaintBmp(bitmap, clr);

                        // The buffer is built from the bitmap while it is still open; the bitmap
                        // is disposed right after.
                        ret = SolmetorImageBuffer.FromBitmap(bitmap, SolmetorPixelFormat.Format8bppGrayscale);
                    }
                }
            }

            return ret;
        }

        private static ISolmetorImageBuffer LoadBitmap(string resource)
        {
            // Every handle is tinted with the default handle color; the selected color is not
            // applied here.
            return LoadBitmap(resource, sHandleColor);
        }

        /// <summary>
        /// Every pure white pixel is replaced with the given color; all other pixels are left as
        /// they are.
        /// </summary>
        private static void PaintBmp(Bitmap bmp, Color clr)
        {
            Color trans = Color.FromArgb(255, 255, 255);

            for (int i = 0; i < bmp.Width; i++)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    // Compares by ARGB value, so only opaque white (255, 255, 255) matches.
                    if (bmp.GetPixel(i, j) == trans)
                        bmp.SetPixel(i, j, clr);
                }
            }
        }
    }
}
