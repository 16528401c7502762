using System;

namespace Cognex.VisionPro.ImageProcessing
{
    /// <summary>
    /// Copies a region of pixels into a destination image, managed (the engine wrapper in CogCopyRegion.cs is kept
    /// out). The region is the whole input image (null) or a rectangle, taken as the pixel-aligned bounding box of its
    /// corners mapped from its selected space into the input's pixel space and clipped to the input. The pixels go to
    /// the destination's upper-left corner (clipped to it), or into a new image of the box's size when there is no
    /// destination. 8-bit grey and 24-bit color images are copied.
    /// </summary>
    public class CogCopyRegion
    {
        public ICogImage Execute(ICogImage inputImage, ICogRegion region, ICogImage destinationImage,
            out bool clippedSrc, out bool clippedDst, out ICogRegion destinationRegion)
        {
            if (inputImage == null)
                throw new ArgumentNullException("inputImage");
            int x0 = 0, y0 = 0, x1 = inputImage.Width, y1 = inputImage.Height;
            clippedSrc = false;
            if (region != null)
            {
                var rect = region as CogRectangle;
                if (rect == null)
                    throw new NotSupportedException("Only a rectangle region is copied.");
                ICogTransform2D pixelFromRegion = inputImage.GetTransform("#", rect.SelectedSpaceName);
                double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
                foreach (var corner in new[] { new[] { rect.X, rect.Y }, new[] { rect.X + rect.Width, rect.Y }, new[] { rect.X, rect.Y + rect.Height }, new[] { rect.X + rect.Width, rect.Y + rect.Height } })
                {
                    double px, py;
                    pixelFromRegion.MapPoint(corner[0], corner[1], out px, out py);
                    minX = Math.Min(minX, px); minY = Math.Min(minY, py);
                    maxX = Math.Max(maxX, px); maxY = Math.Max(maxY, py);
                }
                int bx0 = (int)Math.Floor(minX), by0 = (int)Math.Floor(minY), bx1 = (int)Math.Ceiling(maxX), by1 = (int)Math.Ceiling(maxY);
                x0 = Math.Max(0, bx0); y0 = Math.Max(0, by0);
                x1 = Math.Min(inputImage.Width, bx1); y1 = Math.Min(inputImage.Height, by1);
                clippedSrc = x0 != bx0 || y0 != by0 || x1 != bx1 || y1 != by1;
                if (x1 <= x0 || y1 <= y0)
                    throw new ArgumentException("The region lies outside the input image.", "region");
            }
            int w = x1 - x0, h = y1 - y0;
            ICogImage destination = destinationImage;
            if (destination == null)
            {
                destination = inputImage is CogImage24PlanarColor ? (ICogImage)new CogImage24PlanarColor(w, h) : new CogImage8Grey(w, h);
            }
            int cw = Math.Min(w, destination.Width), ch = Math.Min(h, destination.Height);
            clippedDst = cw != w || ch != h;
            var greyIn = inputImage as CogImage8Grey;
            var colorIn = inputImage as CogImage24PlanarColor;
            var greyOut = destination as CogImage8Grey;
            var colorOut = destination as CogImage24PlanarColor;
            if (greyIn != null && greyOut != null)
            {
                for (int y = 0; y < ch; y++)
                    for (int x = 0; x < cw; x++)
                        greyOut.SetPixel(x, y, greyIn.GetPixel(x0 + x, y0 + y));
            }
            else if (colorIn != null && colorOut != null)
            {
                for (int y = 0; y < ch; y++)
                    for (int x = 0; x < cw; x++)
                    {
                        byte r, g, b;
                        colorIn.GetPixel(x0 + x, y0 + y, out r, out g, out b);
                        colorOut.SetPixel(x, y, r, g, b);
                    }
            }
            else
            {
                throw new NotSupportedException("The input and destination must both be 8-bit grey or both 24-bit color images.");
            }
            destinationRegion = new CogRectangle { X = 0, Y = 0, Width = cw, Height = ch, SelectedSpaceName = "#" };
            return destination;
        }
    }
}
