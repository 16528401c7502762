/*
 * Maps a bool to one of two images whose locations are set through TruePath and FalsePath. Each
 * path setter immediately loads its BitmapImage, and ConvertValue only hands back the cached
 * instance, so every bound element shares the same two image objects. In designer mode no image is
 * loaded and the conversion yields null.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shell;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    [ValueConversion(typeof(bool), typeof(ImageSource))]
    public class BoolToImageSourceConverter : StrongTypedConverterBase<bool, ImageSource>
    {
        string mTruePath;
        string mFalsePath;
        /// <summary>
        /// Cached images built once per path assignment; they stay null until the matching path is
        /// set outside the designer.
        /// </summary>
        BitmapImage mTrueImage;
        BitmapImage mFalseImage;

        public string TruePath
        {
            get
            {   
                return mTruePath;
            }
            set
            {
                mTruePath = value;
                // Skipping the load in the designer leaves the image null there, so bound elements
                // show nothing rather than failing to resolve the URI.
                if (!CogDesignerHelper.IsDesingMode)
                {
                    // new Uri(string) accepts only an absolute URI, such as a pack URI, and throws
                    // UriFormatException on a relative path, so a bad path fails when the property
                    // is set rather than during conversion.
                    mTrueImage = new BitmapImage(new Uri(TruePath));
                }
            }
        }
        public string FalsePath
        {
            get
            {
                return mFalsePath;
            }
            set
            {
                mFalsePath = value;
                if (!CogDesignerHelper.IsDesingMode)
                {
                    mFalseImage = new BitmapImage(new Uri(FalsePath));
                }
            }
        }

        protected override ImageSource ConvertValue(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // false picks mFalseImage and true picks mTrueImage; either may be null if its path
            // was never set.
            if (!value)
            {
                return mFalseImage;
            }
            else
            {
                return mTrueImage;
            }
        }

        protected override bool ConvertValueBack(ImageSource value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported.");
        }
    }
}
