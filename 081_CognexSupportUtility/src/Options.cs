using System.IO;

namespace Cognex.SupportUtility
{
    /// <summary>
    /// How one run of the utility goes: the device and application to report on, whether the user is asked,
    /// and where the report is written (null: a new file in the temporary folder).
    /// </summary>
    public class Options
    {
        public string DesignatedDevice { get; set; }

        public string DesignatedApplication { get; set; }

        public bool BypassDeviceSelection { get; set; }

        public bool ShouldContinueWithoutUserInput { get; set; }

        public FileInfo OutputFile { get; set; }
    }
}
