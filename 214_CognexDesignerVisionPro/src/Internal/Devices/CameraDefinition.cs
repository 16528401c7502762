/*
 * Holds the string constants that name camera image formats and metadata keys. It also builds the
 * fixed pair of outputs a camera device exposes: a pooled, reusable image and an on-demand trigger
 * latency value.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Formulas;
using Cognex.Designer.Imaging;
using Cognex.Designer.VisionPro.Internal.Common;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    class CameraDefinition
    {
        public const string ImageFormat = "VisionPro.ICogImage";
        public const string ImageFormatCdb = "VisionPro.ICogImage (CDB)";
        public const string ImageFormatPNG = "VisionPro.ICogImage (PNG)";
        public const string ImageFormatRecord = "VisionPro.ICogRecord";
        public const string ImageFormatRecordBmp = "VisionPro.ICogRecord (BMP)";
        public const string ImageFormatRecordPng = "VisionPro.ICogRecord (PNG)";
        public const string TimestampKey = "Timestamp";
        public const string TriggerNumberKey = "TriggerNumber";

        
        /// <summary>
        /// Builds a new array with new entries on each call, so a caller can change the result
        /// without affecting other callers. The image output comes first, then the latency output.
        /// </summary>
        public static ImageDeviceOutput[] GetRequiredOutputs()
        {
            ImageDeviceOutput[] outputs = new ImageDeviceOutput[]
            {
                new ImageDeviceOutput()
                {
                    Name = "Image",
                    TagName = "Image",
                    DataType = typeof(ICogImage),
                    OutputMode = OutputType.PooledOnDemand | OutputType.Reusable | OutputType.LatestDataExpected | OutputType.SupportsSink
                },
                new ImageDeviceOutput()
                {
                    Name = InputTagConstants.TriggerLatency,
                    TagName = InputTagConstants.TriggerLatency,
                    DataType = typeof(long),
                    OutputMode = OutputType.OnDemand
                }
            };
            return outputs;
        }
    }
}
