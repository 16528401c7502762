/*
 * Describes one registered camera product type: its URL prefix, its icon type, and a large and a
 * small icon bitmap, added to the names and manual-add flag the base class keeps. Icon requests
 * return the small bitmap when a non-empty requested size is smaller than the large bitmap in
 * either dimension, and the large one otherwise. Prefix and UrlPrefix return the same string,
 * which the manager uses for address matching and for building URLs.
 */
using System.Drawing;
using System.Resources;

using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.InSight.Sensor;

namespace Cognex.Telvaren.InSight
{
    internal class TelvarenInSightSystemTypeInformation : TelvarenSystemTypeInformation
    {
        private readonly Bitmap _largeBitmap;
        private readonly Bitmap _smallBitmap;
        private readonly string _urlPrefix;
        private readonly SolmetorSensorIconType _type;

        /// <summary>
        /// Passes browseName before displayName to the base, the reverse of this constructor's own
        /// parameter order.
        /// </summary>
        internal TelvarenInSightSystemTypeInformation(string displayName, string browseName, Bitmap largeIcon, Bitmap smallIcon,
                                                 string urlPrefix, SolmetorSensorIconType type, bool bAllowManualAdd)
            : base(browseName, displayName, null, null, null, bAllowManualAdd)
        {
            _largeBitmap = largeIcon;
            _smallBitmap = smallIcon;
            _urlPrefix = urlPrefix;
            _type = type;
        }

        /// <summary>
        /// With a 32x32 large icon, for example, a 16x16 or 32x16 request returns the small image,
        /// while an empty or 48x48 request returns the large one. AddReference gives the caller its
        /// own counted reference to the cached image.
        /// </summary>
        public override ITelvarenImage GetSystemIcon(TelvarenVector2F desiredSize, TelvarenPixelFormat desiredFormat)
        {
            ITelvarenImage image;

            if (!desiredSize.IsEmpty &&
                (desiredSize.X < _largeBitmap.Width ||
                desiredSize.Y < _largeBitmap.Height))
            {
                image = TelvarenImage.CacheBitmap(_smallBitmap);
            }
            else
            {
                image = TelvarenImage.CacheBitmap(_largeBitmap);
            }

            image.AddReference();

            return image;
        }

        // REDMINE CNXDEV-37447 
        // We need the color-keyed standard .Net bitmap, with Magenta as the transparency color.
        public override Bitmap GetSystemBitmap(TelvarenVector2 desiredSize)
        {
            // Uses the same size rule as GetSystemIcon but copies the chosen bitmap, so
            // MakeTransparent changes only the copy, and the caller owns the returned Bitmap.
            Bitmap icon = null;
            if (!desiredSize.IsEmpty &&
                (desiredSize.X < _largeBitmap.Size.Width ||
                desiredSize.Y < _largeBitmap.Size.Height))
            {
                icon = new Bitmap(_smallBitmap);
            }
            else
            {
                icon = new Bitmap(_largeBitmap);
            }

            icon.MakeTransparent(Color.Magenta);
            return icon;
        }

        /// <summary>
        /// True only for the InSightEmulator icon type.
        /// </summary>
        public override bool IsEmulator
        {
            get { return _type == SolmetorSensorIconType.InSightEmulator; }
        }

        protected override string Prefix
        {
            get { return _urlPrefix; }
        }

        public string UrlPrefix
        {
            get { return _urlPrefix; }
        }
    }
}
