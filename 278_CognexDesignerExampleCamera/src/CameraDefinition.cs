/*
 * Declares the two outputs that SampleCamera registers when it is built: Image, which carries the
 * acquired ICogImage, and Timestamp, a long that the camera fills each time it completes an
 * acquisition.
 */
using Cognex.VisionPro;
using Cognex.Designer.Imaging;
using Cognex.Designer.Devices;


namespace Cognex.Designer.ExampleCamera
{
    internal class CameraDefinition
    {
        /// <summary>
        /// Serves as both name and tag of the timestamp output, and as the key SampleCamera passes
        /// to Outputs.Update.
        /// </summary>
        public const string TimestampKey = "Timestamp";
        public const string TriggerNumberKey = "TriggerNumber";

        public static ImageDeviceOutput[] GetRequiredOutputs()
        {
            ImageDeviceOutput[] requiredOutputs = new ImageDeviceOutput[]
            {
                new ImageDeviceOutput()
                {
                    Name = "Image",
                    TagName = "Image",
                    DataType = typeof(ICogImage),
                    OutputMode = (OutputType)65535
                },

                new ImageDeviceOutput()
                {
                    Name = Cognex.Designer.ExampleCamera.CameraDefinition.TimestampKey,
                    TagName = Cognex.Designer.ExampleCamera.CameraDefinition.TimestampKey,
                    DataType = typeof(long),
                    OutputMode = OutputType.Available
                },
            };

            return requiredOutputs;
        }
    }
}
