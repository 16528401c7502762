namespace Cognex.Designer.VisionPro.Internal.Devices
{
    using Cognex.Designer.Imaging;
    using Cognex.VisionPro;

    /// <summary>
    /// Definition of the Camera Device
    /// </summary>
    internal class CameraDefinition
    {
        /// <summary>
        /// The Image output tag format for a <see cref="CogImage8Grey"/> image.
        /// </summary>
        public const string ImageFormat = "VisionPro.ICogImage";
        /// <summary>
        /// Further output tag format names, each naming an image or record type with an optional
        /// encoding in parentheses.
        /// </summary>
        public const string ImageFormatCdb = "VisionPro.ICogImage (CDB)";
        public const string ImageFormatPNG = "VisionPro.ICogImage (PNG)";
        public const string ImageFormatRecord = "VisionPro.ICogRecord";
        public const string ImageFormatRecordBmp = "VisionPro.ICogRecord (BMP)";
        public const string ImageFormatRecordPng = "VisionPro.ICogRecord (PNG)";

        /// <summary>
        /// The output tag key for the timestamp.
        /// </summary>
        public const string TimestampKey = "Timestamp";

        /// <summary>
        /// The output tag key for the triggerNumber.
        /// </summary>
        public const string TriggerNumberKey = "TriggerNumber";

        /// <summary>
        /// Gets the supported output tags.
        /// </summary>
        /// <returns></returns>
        public static ImageDeviceOutput[] GetRequiredOutputs()
        {
            // Both outputs are always returned. The image is published on every acquisition, while
            // the trigger number is published only when its value changes.
            return new ImageDeviceOutput[]
            {
                new ImageDeviceOutput
                {
                    Name = "CameraImage",
                    TagName = "CameraImage",
                    DataType = typeof(ICogImage),
                    OutputMode = OutputType.All,
                },
                new ImageDeviceOutput
                {
                    Name = CameraDefinition.TriggerNumberKey,
                    TagName = CameraDefinition.TriggerNumberKey,
                    DataType = typeof(long),
                    OutputMode = OutputType.Changed,
                }
            };
        }
    }
}
