/*
 * Defines the two outputs each SampleCamera registers when it is constructed: a read-only,
 * published Image of type ICogImage and a saved Int64 Timestamp.
 */
using Cognex.Designer.Imaging;
using Cognex.VisionPro;
using System;

namespace Cognex.Designer.ExampleCamera
{
    internal class CameraDefinition
    {
        /// <summary>
        /// Also the output name that SampleCamera updates with each completed image's time.
        /// </summary>
        public const string TimestampKey = "Timestamp";
        public const string TriggerNumberKey = "TriggerNumber";
        /// <summary>
        /// Builds a new array on every call, so a caller can change it without affecting later
        /// callers.
        /// </summary>
        public static ImageDeviceOutput[] GetRequiredOutputs()
        {
            return new ImageDeviceOutput[]
                {
                    new ImageDeviceOutput
                    {
                        Name = "Image",
                        TagName = "Image",
                        DataType = typeof(ICogImage),
                        OutputMode = OutputType.ReadOnly | OutputType.Published
                    },
                    new ImageDeviceOutput
                    {
                        Name = TimestampKey,
                        TagName = TimestampKey,
                        DataType = typeof(Int64),
                        OutputMode = OutputType.Saved
                    }
                };
        }
    }
}
