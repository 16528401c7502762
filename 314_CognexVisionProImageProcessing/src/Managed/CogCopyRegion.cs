using System;

namespace Cognex.VisionPro.ImageProcessing
{
    /// <summary>
    /// Copies a region of pixels into a destination image, managed (the engine wrapper in CogCopyRegion.cs is kept
    /// out). The region is the whole input image (null) or a rectangle, taken as the pixel-aligned bounding box of its
    /// corners mapped from its selected space into the input's pixel space and clipped to the input. The pixels go to
    /// the destination's upper-left corner (or where image alignment puts them; clipped to it), or into a new image of
    /// the box's size when there is no destination. 8-bit grey, 24-bit color, 16-bit grey and range images are copied.
    /// </summary>
    public class CogCopyRegion
    {
        /// <summary>How the copy's coordinate space tree is made. Kept as set; the pixels copied here land in a new
        /// image (or the destination) with that image's own spaces, whatever the mode.</summary>
        public CogCopyRegionSpaceTreeModeConstants SpaceTreeMode { get; set; }

        /// <summary>Whether the input's alignment point is put on the destination's alignment point.</summary>
        public bool ImageAlignmentEnabled { get; set; }

        public double InputImageAlignmentX { get; set; }

        public double InputImageAlignmentY { get; set; }

        public double DestinationImageAlignmentX { get; set; }

        public double DestinationImageAlignmentY { get; set; }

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
                if (inputImage is CogImage24PlanarColor) destination = new CogImage24PlanarColor(w, h);
                else if (inputImage is CogImage16Range) destination = new CogImage16Range(w, h, new Cognex.VisionPro3D.Cog3DTransformLinear());
                else if (inputImage is CogImage16Grey) destination = new CogImage16Grey(w, h);
                else destination = new CogImage8Grey(w, h);
            }
            Action<int, int, int, int> copyPixel = PixelCopier(inputImage, destination);
            // Where the box goes: the destination's upper-left corner, or with image alignment the place that puts
            // the input's alignment point on the destination's (both points in the images' selected spaces).
            int dx = 0, dy = 0;
            if (ImageAlignmentEnabled && destinationImage != null)
            {
                double ix, iy, ox, oy;
                inputImage.GetTransform("#", inputImage.SelectedSpaceName).MapPoint(InputImageAlignmentX, InputImageAlignmentY, out ix, out iy);
                destination.GetTransform("#", destination.SelectedSpaceName).MapPoint(DestinationImageAlignmentX, DestinationImageAlignmentY, out ox, out oy);
                dx = x0 + (int)Math.Round(ox - ix);
                dy = y0 + (int)Math.Round(oy - iy);
            }
            int tx0 = Math.Max(0, dx), ty0 = Math.Max(0, dy);
            int tx1 = Math.Min(destination.Width, dx + w), ty1 = Math.Min(destination.Height, dy + h);
            clippedDst = tx0 != dx || ty0 != dy || tx1 != dx + w || ty1 != dy + h;
            for (int ty = ty0; ty < ty1; ty++)
                for (int tx = tx0; tx < tx1; tx++)
                    copyPixel(x0 + tx - dx, y0 + ty - dy, tx, ty);
            destinationRegion = new CogRectangle { X = tx0, Y = ty0, Width = Math.Max(0, tx1 - tx0), Height = Math.Max(0, ty1 - ty0), SelectedSpaceName = "#" };
            return destination;
        }

        /// <summary>Copies one pixel (source x, y to target x, y) between two images of one kind.</summary>
        private static Action<int, int, int, int> PixelCopier(ICogImage input, ICogImage destination)
        {
            if (input is CogImage8Grey && destination is CogImage8Grey)
            {
                var i = (CogImage8Grey)input; var o = (CogImage8Grey)destination;
                return (sx, sy, tx, ty) => o.SetPixel(tx, ty, i.GetPixel(sx, sy));
            }
            if (input is CogImage24PlanarColor && destination is CogImage24PlanarColor)
            {
                var i = (CogImage24PlanarColor)input; var o = (CogImage24PlanarColor)destination;
                return (sx, sy, tx, ty) => { byte r, g, b; i.GetPixel(sx, sy, out r, out g, out b); o.SetPixel(tx, ty, r, g, b); };
            }
            if (input is CogImage16Range && destination is CogImage16Range)
            {
                var i = (CogImage16Range)input; var o = (CogImage16Range)destination;
                return (sx, sy, tx, ty) => { bool visible; ushort v = i.GetPixel(sx, sy, out visible); o.SetPixel(tx, ty, visible, v); };
            }
            if (input is CogImage16Grey && destination is CogImage16Grey)
            {
                var i = (CogImage16Grey)input; var o = (CogImage16Grey)destination;
                return (sx, sy, tx, ty) => o.SetPixel(tx, ty, i.GetPixel(sx, sy));
            }
            throw new NotSupportedException("The input and destination must be images of one kind: 8-bit grey, 24-bit color, 16-bit grey or 16-bit range.");
        }
    }
}
