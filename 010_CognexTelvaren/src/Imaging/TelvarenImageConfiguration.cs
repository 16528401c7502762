using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Imaging
{
    /// <summary>
    /// How an image is sent or shown: its size, the part of it that holds valid pixels, its pixel
    /// format, its orientation and its quality. Two configurations are equal when all of these are.
    /// </summary>
    public struct TelvarenImageConfiguration
    {
        // Fields, not properties: callers change Size.Y and ValidBounds.SizeY in place.
        public TelvarenVector2 Size;
        public TelvarenRectangleF ValidBounds;
        public TelvarenPixelFormat PixelFormat { get; set; }
        public TelvarenCoordinateOrientation Orientation { get; set; }
        public TelvarenImageQuality ImageQuality { get; set; }
        /// <summary>How scaled pixels are computed (the display's crop-and-scale settings give it).</summary>
        public TelvarenInterpolationAlgorithm InterpolationAlgorithm { get; set; }

        /// <summary>
        /// True for a configuration that was never set.
        /// </summary>
        public bool IsEmpty
        {
            get { return this == default(TelvarenImageConfiguration); }
        }

        public static bool operator ==(TelvarenImageConfiguration a, TelvarenImageConfiguration b)
        {
            return a.Size.Equals(b.Size) && a.ValidBounds.Equals(b.ValidBounds) && a.PixelFormat == b.PixelFormat
                && a.Orientation == b.Orientation && a.ImageQuality == b.ImageQuality;
        }

        public static bool operator !=(TelvarenImageConfiguration a, TelvarenImageConfiguration b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is TelvarenImageConfiguration && this == (TelvarenImageConfiguration)obj;
        }

        public override int GetHashCode()
        {
            return Size.GetHashCode() ^ ValidBounds.GetHashCode() ^ ((int)PixelFormat << 8) ^ ((int)Orientation << 16) ^ ((int)ImageQuality << 24);
        }
    }
}
