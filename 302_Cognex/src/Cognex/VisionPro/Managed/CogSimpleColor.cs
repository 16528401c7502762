using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// One colour: a name, the colour space it is in and its three planes (red, green, blue or hue, saturation,
    /// intensity, each 0 to 255), as the colour editors and the colour tools hold it. No part holds this class; it
    /// is written from its callers. The state flags are distinct bits of this class (no source gives the engine's).
    /// </summary>
    [Serializable]
    public class CogSimpleColor : CogSerializableChangedEventBase, ICloneable
    {
        public const long SfName = 1L;
        public const long SfColorSpace = 2L;
        public const long SfPlane0 = 4L;
        public const long SfPlane1 = 8L;
        public const long SfPlane2 = 16L;

        private string mName = "";
        private CogImageColorSpaceConstants mColorSpace = CogImageColorSpaceConstants.RGB;
        private double mPlane0, mPlane1, mPlane2;

        public CogSimpleColor() { }

        public CogSimpleColor(CogImageColorSpaceConstants colorSpace) { mColorSpace = colorSpace; }

        public CogSimpleColor(CogImageColorSpaceConstants colorSpace, double plane0, double plane1, double plane2)
        {
            mColorSpace = colorSpace;
            mPlane0 = plane0; mPlane1 = plane1; mPlane2 = plane2;
        }

        /// <summary>A copy of other.</summary>
        public CogSimpleColor(CogSimpleColor other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            mName = other.mName; mColorSpace = other.mColorSpace;
            mPlane0 = other.mPlane0; mPlane1 = other.mPlane1; mPlane2 = other.mPlane2;
        }

        public string Name
        {
            get { return mName; }
            set { if (value == mName) return; mName = value ?? ""; OnChanged(SfName); }
        }

        public CogImageColorSpaceConstants ColorSpace
        {
            get { return mColorSpace; }
            set { if (value == mColorSpace) return; mColorSpace = value; OnChanged(SfColorSpace); }
        }

        public double Plane0 { get { return mPlane0; } set { if (value == mPlane0) return; mPlane0 = value; OnChanged(SfPlane0); } }
        public double Plane1 { get { return mPlane1; } set { if (value == mPlane1) return; mPlane1 = value; OnChanged(SfPlane1); } }
        public double Plane2 { get { return mPlane2; } set { if (value == mPlane2) return; mPlane2 = value; OnChanged(SfPlane2); } }

        /// <summary>The colour as the screen shows it (an HSI colour converted to RGB first), planes rounded into 0 to 255.</summary>
        public System.Drawing.Color SystemColorValue
        {
            get
            {
                CogSimpleColor rgb = mColorSpace == CogImageColorSpaceConstants.RGB ? this : CogImageConvert.GetRGBColor(this);
                return System.Drawing.Color.FromArgb(ToByte(rgb.mPlane0), ToByte(rgb.mPlane1), ToByte(rgb.mPlane2));
            }
        }

        private static int ToByte(double v) { return v <= 0 ? 0 : v >= 255 ? 255 : (int)Math.Round(v); }

        public void UpdateUsingMeanColorFromImageRegion(ICogImage image, ICogRegion region)
        {
            UpdateUsingMeanColorFromImageRegion(image, region, mColorSpace);
        }

        /// <summary>
        /// Takes the mean colour of the image's pixels whose centres lie inside the region (all of them for a null
        /// region), in the given colour space. A grey image gives a grey colour.
        /// </summary>
        public void UpdateUsingMeanColorFromImageRegion(ICogImage image, ICogRegion region, CogImageColorSpaceConstants colorSpace)
        {
            if (image == null) throw new ArgumentNullException(nameof(image));
            CogImage24PlanarColor color = image as CogImage24PlanarColor;
            CogImage8Grey grey = image as CogImage8Grey;
            if (color == null && grey == null) throw new ArgumentException("The image is neither an 8-bit grey nor a planar colour image.", nameof(image));
            ICogTransform2D toRegion = region == null ? null : image.GetTransform(region.SelectedSpaceName, "#");
            double sum0 = 0, sum1 = 0, sum2 = 0;
            long count = 0;
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                {
                    if (toRegion != null)
                    {
                        double rx, ry;
                        toRegion.MapPoint(x + 0.5, y + 0.5, out rx, out ry);
                        if (region.DistanceToPoint(rx, ry) > 0) continue;
                    }
                    byte v0, v1, v2;
                    if (color != null) color.GetPixel(x, y, out v0, out v1, out v2);
                    else v0 = v1 = v2 = grey.GetPixel(x, y);
                    sum0 += v0; sum1 += v1; sum2 += v2;
                    count++;
                }
            if (count == 0) throw new ArgumentException("The region holds no pixel of the image.", nameof(region));
            CogSimpleColor mean = new CogSimpleColor(CogImageColorSpaceConstants.RGB, sum0 / count, sum1 / count, sum2 / count);
            if (colorSpace != CogImageColorSpaceConstants.RGB) mean = CogImageConvert.GetHSIColor(mean);
            SuspendChangedEvent();
            try
            {
                ColorSpace = mean.mColorSpace;
                Plane0 = mean.mPlane0; Plane1 = mean.mPlane1; Plane2 = mean.mPlane2;
            }
            finally
            {
                ResumeAndRaiseChangedEvent();
            }
        }

        public object Clone() { return new CogSimpleColor(this); }
    }

    public partial class CogImageConvert
    {
        /// <summary>
        /// The colour in HSI: intensity the mean of R, G, B; saturation 255 (1 - min / intensity); hue the angle of
        /// the colour around the grey axis, 0 to 360 degrees scaled to 0 to 255 (red 0, green 85, blue 170).
        /// An HSI colour comes back as a copy.
        /// </summary>
        public static CogSimpleColor GetHSIColor(CogSimpleColor color)
        {
            if (color == null) throw new ArgumentNullException(nameof(color));
            if (color.ColorSpace == CogImageColorSpaceConstants.HSI) return new CogSimpleColor(color);
            double r = color.Plane0, g = color.Plane1, b = color.Plane2;
            double i = (r + g + b) / 3;
            double min = Math.Min(r, Math.Min(g, b));
            double s = i <= 0 ? 0 : 255 * (1 - min / i);
            double h = 0;
            double den = Math.Sqrt((r - g) * (r - g) + (r - b) * (g - b));
            if (den > 0)
            {
                double theta = Math.Acos(Math.Max(-1, Math.Min(1, ((r - g) + (r - b)) / 2 / den)));
                h = b > g ? 2 * Math.PI - theta : theta;
            }
            CogSimpleColor hsi = new CogSimpleColor(CogImageColorSpaceConstants.HSI, h * 256 / (2 * Math.PI) % 256, s, i);
            hsi.Name = color.Name;
            return hsi;
        }

        /// <summary>The colour in RGB, the inverse of GetHSIColor; an RGB colour comes back as a copy.</summary>
        public static CogSimpleColor GetRGBColor(CogSimpleColor color)
        {
            if (color == null) throw new ArgumentNullException(nameof(color));
            if (color.ColorSpace == CogImageColorSpaceConstants.RGB) return new CogSimpleColor(color);
            double h = color.Plane0 * 2 * Math.PI / 256, s = color.Plane1 / 255, i = color.Plane2;
            double third = 2 * Math.PI / 3;
            int sector = h < third ? 0 : h < 2 * third ? 1 : 2;
            double hh = h - sector * third;
            double x = i * (1 - s);
            double y = i * (1 + s * Math.Cos(hh) / Math.Cos(Math.PI / 3 - hh));
            double z = 3 * i - (x + y);
            double r, g, b;
            if (sector == 0) { b = x; r = y; g = z; }
            else if (sector == 1) { r = x; g = y; b = z; }
            else { g = x; b = y; r = z; }
            CogSimpleColor rgb = new CogSimpleColor(CogImageColorSpaceConstants.RGB, Clamp(r), Clamp(g), Clamp(b));
            rgb.Name = color.Name;
            return rgb;
        }

        private static double Clamp(double v) { return v < 0 ? 0 : v > 255 ? 255 : v; }
    }
}
