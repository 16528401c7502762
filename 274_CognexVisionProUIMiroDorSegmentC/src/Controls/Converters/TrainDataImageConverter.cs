/*
 * Draws each assignment's shape over a train-data item's affined image and returns the result as a
 * frozen WPF BitmapImage. The binding supplies four values: the item, a bool, and a maximum width
 * and height. From the image size and that maximum it derives a ratio used to thicken shape line
 * widths. Each shape passes through Serializer.DeepCopyObject before its width changes and is
 * nested as a sub-record under an image record. That record is rendered to a System.Drawing
 * bitmap, encoded as PNG in memory and loaded into the BitmapImage.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.Implementation;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel;
using Image = System.Drawing.Image;
using Record = MivaNix.Record;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.Converters {
  public class TrainDataImageConverter : IMultiValueConverter {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      var trainDataItem = (AffinedTrainData) values[0];
      var showBorders = (bool) values[1];
      // The values must arrive as boxed ints, because unboxing a boxed int straight to double
      // throws, so each is unboxed to int first.
      double maxWidth = (int) values[2];
      double maxHeight = (int) values[3];

      var affinedTrainDataImage = trainDataItem.AffinedTrainDataImage;

      // Calculate ratio from image size and container size
      var imageSizeRatioWidth = ((double) affinedTrainDataImage.Width)/maxWidth;
      var imageSizeRatioHeight = ((double) affinedTrainDataImage.Height)/maxHeight;
      // Get the max of the two ratios
      var graphicRatio = Math.Max(imageSizeRatioHeight, imageSizeRatioWidth);

      var recordImage = new Record("Image", typeof(IImage), RecordUsageConstants.SessionRecordMinusImage, false, affinedTrainDataImage, "Image");
      foreach (var assignment in trainDataItem.Assignments) {
        // Black shadow appeared when we changed sizes of images. To fix this issue, we need to make a copy of the graphics
        var shape = (IGraphic) Serializer.DeepCopyObject((Rbbt.IObject) assignment.Shape);

        // Make Line width size to match image 
        shape.LineWidthInScreenPixels = Math.Max((int) (shape.LineWidthInScreenPixels*graphicRatio), 1);

        // The record's type comes from the original shape, while its value is the copy.
        var shaperecord = new Record("Shape", assignment.Shape.GetType(), RecordUsageConstants.SessionRecordMinusImage, false, shape, "Shape");
        recordImage.SubRecords.Add(shaperecord);
      }

      Image bitmap = MivaNix.Display.DisplayControlBase.CreateRecordBitmap(recordImage, affinedTrainDataImage.Width, affinedTrainDataImage.Height);
      using (bitmap)
      using (var ms = new MemoryStream()) {
        bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
        // Save leaves the stream at its end, so without rewinding the BitmapImage would read
        // nothing.
        ms.Position = 0;

        var bi = new BitmapImage();
        bi.BeginInit();
        bi.StreamSource = ms;
        // OnLoad reads the whole stream during EndInit, so the stream can be disposed when the
        // using block exits, and Freeze lets the image be used from other threads.
        bi.CacheOption = BitmapCacheOption.OnLoad;
        bi.EndInit();
        bi.Freeze();

        return bi;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
      throw new System.NotImplementedException();
    }
  }
}
