/*
 * Renders a training image with the selected class's region shapes drawn over it, as a WPF bitmap.
 * Convert builds a record display holding the image and adds deep copies of the matching class's
 * shapes as static graphics, with line widths scaled by image height over target height. It then
 * exports the display content and converts it to a BitmapImage. Converting back is not supported.
 */
using Cognex.VisionPro.ELCore;
using Cognex.VisionPro.ELSegment.Controls.ViewModels;
using Cognex.VisionPro.Implementation.Converters;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using CogDisplay = Cognex.VisionPro.Display.CogDisplay;
using CogDisplayContentBitmapConstants = Cognex.VisionPro.Display.CogDisplayContentBitmapConstants;
using CogImageDisplay = Cognex.VisionPro.CogRecordDisplay;

namespace Cognex.VisionPro.ELSegment.Controls.Converters
{
    public class CogHorizontalListViewTrainDataImageConverter : IMultiValueConverter
    {
        public object? Convert(object?[] values, Type targetType, object? parameter, CultureInfo culture)
        {
            // The bound values must arrive in this order: train data, selected class, a bool, then
            // the target height. The casts throw on a value of another type.
            CogTrainDataViewModel trainData = (CogTrainDataViewModel)values[0]!;
            CogELClass selectedClass = (CogELClass)values[1]!;
            bool useColor = (bool)values[2]!;
            double height = (double)values[3]!;

            // Return null if the data is invalid
            if (trainData.BoundedImage?.Allocated != true || height == 0)
            {
                return null;
            }

            // Example: a 600-pixel-high image shown at 150 gives 4, so a 1-pixel line is drawn 4
            // pixels wide before the bitmap is shrunk.
            double scaling = trainData.BoundedImage.Height / height;
            System.Drawing.Image drawingBitmap;

            // Get image
            using (CogImageDisplay display = new CogImageDisplay() { Image = trainData.BoundedImage })
            {
                // Configure Regions
                var regions = trainData.Regions.FirstOrDefault(region => region.Class.Name == selectedClass.Name)?.Shapes?
                            .Select(s => (ICogGraphic?)CogSerializer.DeepCopyObject(s))
                            .Where(s => s != null)
                            .Cast<ICogGraphic>();

                foreach (var item in regions ?? Enumerable.Empty<ICogGraphic>())
                {
                    item.LineWidthInScreenPixels = Math.Max((int)(item.LineWidthInScreenPixels * scaling), 1);
                    display.StaticGraphics.Add(item, "Regions");
                }

                drawingBitmap = display.CreateContentBitmap(CogDisplayContentBitmapConstants.Export, null, 0);
            }

            System.Windows.Media.Imaging.BitmapImage bitmapImage;
            using (drawingBitmap)
            {
                bitmapImage = ICogImageToBitmapImageConverter.ConvertImageToBitmapImage(drawingBitmap)!;
            }

            return bitmapImage;
        }

        public object?[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
        {
            throw new InvalidOperationException();
        }
    }
}
