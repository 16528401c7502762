/*
 * Turns a bound image, an optional region and a region mode into a WPF BitmapImage for display.
 * Convert picks each input out of the binding values by its type. When a region is present, it
 * crops the image through GetCroppedImage. It then passes the image to a shared image-to-bitmap
 * converter. GetCroppedImage runs a shared static affine transform on a rectangle taken from the
 * region, and returns a deep copy of the full image whenever any step throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using MivaNix;
using InvalidOperationException = System.InvalidOperationException;
using NotImplementedException = System.NotImplementedException;
using MivaNix.ImageProcessing;

namespace Cognex.VisionProUI.Controls.Internal.Converters
{
  public class ImageRegionConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Inputs are matched by type, not position, so binding order does not matter. A missing
      // image or region gives null, and a missing mode gives the enum's zero value.
      var image = Extract<IImage>(values);
      var region = Extract<IRegion>(values);
      var regionMode = Extract<RegionModeConstants>(values);

      // Without an image, an empty BitmapImage is returned instead of null.
      if (image == null)
      {
        return new BitmapImage();
      }

      var croppedImage = region == null ? image : GetCroppedImage(image, region, regionMode);

      return _bitmapImageConverter.Convert(croppedImage, typeof(BitmapImage), null, System.Globalization.CultureInfo.CurrentCulture) as BitmapImage;
    }

    public static IImage GetCroppedImage(IImage fullImage, IRegion region, RegionModeConstants regionMode)
    {
      IImage result;
      try
      {
        switch (regionMode)
        {
          case RegionModeConstants.UsePixelAlignedBoundingBox:
          case RegionModeConstants.UseCalibrationRectAffine:
            // The region is mapped through the image's transform from its selected space to the
            // "#" space, linearized at (0,0). Its enclosing rectangle is then rebuilt as an affine
            // rectangle in "#".
            var rectangleFromAffine = region.Map(fullImage.GetTransform("#", region.SelectedSpaceName).LinearTransform(0, 0)).EnclosingRectangle();
            var targetRectangle = new RectangleAffine();
            targetRectangle.SetFromRectangle(rectangleFromAffine);
            targetRectangle.SelectedSpaceName = "#";
            result = _affineTransform.Execute(fullImage, targetRectangle);
            break;

          case RegionModeConstants.UseExplicitRectAffine:
            // An explicit affine rectangle is used exactly as given.
            if (region is RectangleAffine explicitAffine)
            {
              result = _affineTransform.Execute(fullImage, explicitAffine);
            }
            else
            {
              throw new InvalidOperationException("Invalid Region for Affine Transform Region Mode");
            }

            break;

          default:
            throw new InvalidOperationException("Invalid Region Mode");
        }
      }
      catch (Exception)
      {
        // Any failure, including a wrong region type or an unknown mode, yields an uncropped copy
        // of the full image.
        result = Serializer.DeepCopyObject(fullImage) as IImage;
      }

      return result;
    }

    private static T Extract<T>(IEnumerable<object> values)
    {
      return values.OfType<T>().FirstOrDefault();
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }

    private static readonly AffineTransform _affineTransform = new AffineTransform();
    private static readonly IImageToBitmapImageConverter _bitmapImageConverter = new IImageToBitmapImageConverter();
  }
}
