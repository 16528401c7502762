using System.Drawing;
using Cognex.Telvaren.Framework.Properties;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Logging;
using Cognex.InSight.Sensor;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.InSight
{
	/// <summary>
	/// Class that extends TelvarenSystemTypeInformation with icons, a URL prefix and a model pattern
	/// </summary>
    class TelvarenInSightSystemTypeInformation : TelvarenSystemTypeInformation
    {
        readonly Bitmap _largeBitmap;
        readonly Bitmap _smallBitmap;
        readonly string _urlPrefix;
        readonly string _modelPattern;
        readonly SolmetorHostSubtype _type;

        /// <summary>
        /// The base receives null for its own prefix and icon because this class overrides Prefix
        /// and both icon getters with its own values. Note the base takes browseName before
        /// displayName.
        /// </summary>
        internal TelvarenInSightSystemTypeInformation(string displayName, 
			string browseName,
			string modelPattern,
            Bitmap largeIcon,
			Bitmap smallIcon,
            string urlPrefix,
			SolmetorHostSubtype type, bool bAllowManualAdd
            ) : base (browseName,displayName, (string)null, (Bitmap)null, (string)null, bAllowManualAdd)
        {
			_modelPattern = modelPattern;
            _largeBitmap = largeIcon;
            _smallBitmap = smallIcon;
            _urlPrefix = urlPrefix;
            _type = type;
		}

        /// <summary>
        /// Returns the icon of the server of the best size for the requested size.
        /// </summary>
        /// <param name="desiredSize">The desired size of the server icon.  
        /// Returns the largest size.  IsEmpty implies the largest size.</param>
        /// <param name="desiredFormat">The format to convert the loaded image into.</param>
        public override ITelvarenImage GetSystemIcon(TelvarenVector2F desiredSize, TelvarenPixelFormat desiredFormat)
        {
            // Use a smaller O& M icon when small icons are desired.
            ITelvarenImage icon;
            // Any requested dimension below the large bitmap's size selects the small icon; an
            // empty size or one at least as large in both axes gets the large one. For example,
            // with a 32x32 large bitmap, 48x16 still picks the small icon because 16 < 32.
            if (! desiredSize.IsEmpty && (desiredSize.X < _largeBitmap.Width || desiredSize.Y < _largeBitmap.Height))
            {
                icon = TelvarenImage.CacheBitmap(_smallBitmap);
            }
            else
            {
                icon =  TelvarenImage.CacheBitmap(_largeBitmap);
            }
            // The caller receives its own reference to the cached image and is expected to release
            // it.
            icon.AddReference();
            return icon;
        }

        public override Bitmap GetSystemBitmap(TelvarenVector2 desiredSize)
        {
            // Use a smaller O& M icon when small icons are desired.
            Bitmap icon;
            // Same rule as GetSystemIcon, but the result is a new Bitmap copy, so the caller owns
            // and disposes it while the stored bitmaps stay untouched.
            if (!desiredSize.IsEmpty && (desiredSize.X < _largeBitmap.Size.Width || desiredSize.Y < _largeBitmap.Size.Height))
                icon = new Bitmap(_smallBitmap);
            else
                icon = new Bitmap(_largeBitmap);
            return icon;
        }

        /// <summary>
        /// Gets whether the system is an emulator.
        /// </summary>
        public override bool IsEmulator
        {
            // Only the SimInSightServer subtype counts as an emulator.
            get { return ( _type == SolmetorHostSubtype.SimInSightServer);}
        }

        /// <summary>
        /// Gets the URL prefix for the system type.
        /// </summary>
        protected override string Prefix
        {
            get
            {
                return _urlPrefix;
            }
        }

		/// <summary>
		/// Public counterpart of the protected Prefix, returning the same value.
		/// </summary>
		public string UrlPrefix
		{
			get { return _urlPrefix; }
		}

		public string ModelPattern
		{
			get { return _modelPattern; }
		}
    }
}
