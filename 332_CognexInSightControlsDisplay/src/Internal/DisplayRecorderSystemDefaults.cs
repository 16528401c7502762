using System.IO;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The record settings a new display recorder starts with. The explorer and EasyBuilder set
    /// them from their options; RecordMaxLimit also caps every recorder's RecordMax.
    /// </summary>
    public static class DisplayRecorderSystemDefaults
    {
        private static int sRecordMaxLimit = 1000;
        private static int sRecordMax = 100;

        static DisplayRecorderSystemDefaults()
        {
            RecordFolder = Path.Combine(global::Cognex.Explorer.Options.ISEWriteDirectory, "Images");
            RecordResolution = SolmetorImageResolution.Full;
            RecordBitDepth = SolmetorColorBitDepth.D24;
            RecordFilenameFormat = "Image";
        }

        /// <summary>
        /// The folder under which each sensor's images are recorded (a folder per sensor name).
        /// </summary>
        public static string RecordFolder { get; set; }

        /// <summary>
        /// The most images a recorder may be set to keep; at least 1.
        /// </summary>
        public static int RecordMaxLimit
        {
            get { return sRecordMaxLimit; }
            set
            {
                sRecordMaxLimit = System.Math.Max(1, value);
                if (sRecordMax > sRecordMaxLimit)
                {
                    sRecordMax = sRecordMaxLimit;
                }
            }
        }

        /// <summary>
        /// How many images a recorder keeps before it starts again at index 0; within
        /// 0..RecordMaxLimit.
        /// </summary>
        public static int RecordMax
        {
            get { return sRecordMax; }
            set { sRecordMax = System.Math.Max(0, System.Math.Min(value, sRecordMaxLimit)); }
        }

        public static SolmetorImageResolution RecordResolution { get; set; }

        public static SolmetorColorBitDepth RecordBitDepth { get; set; }

        public static string RecordFilenameFormat { get; set; }
    }
}
