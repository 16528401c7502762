/*
 * Turns a TrainData value into a Record tree for display. The training image becomes the root
 * record, and each shape assignment's shape is added as a sub-record typed by the shape's runtime
 * type. Any other input, including null, yields an empty Record.
 */
using MivaNix;
using NotImplementedException = System.NotImplementedException;
using MivaNix.ELCore;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.VisionProUI.Controls.Internal.Converters
{
    public class TrainDataRecordConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TrainData trainData)
            {
                Record record = new Record("Image", typeof(IImage), RecordUsageConstants.Result, false, trainData.Image, "Image");

                // Sub-records keep the order of the assignments, and repeated shapes are each
                // added again.
                foreach (ClassItemToShapeAssignment p in trainData.Assignments)
                {
                    var itemRecord = new Record("Shape", p.Shape.GetType(), RecordUsageConstants.Result, false, p.Shape, "Shape");
                    record.SubRecords.Add(itemRecord);
                }

                return record;
            }

            return new Record();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
