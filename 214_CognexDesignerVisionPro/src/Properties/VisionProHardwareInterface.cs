// The strings of the hardware scan that part 214's VisionProHardware reads (no .resx of the part stands in the tree):
// the texts its names give, the pieces it concatenates with a grabber or detector name.
namespace Cognex.Designer.VisionPro.Properties
{
    internal static class VisionProHardwareInterface
    {
        public static string VisionProHardwareInterface_InvalidPortID => "Invalid port ID.";
        public static string VisionProLogMessage_ScanningHardware => "Scanning hardware";
        public static string VisionProHardware_FoundPort => "Found port {0}";
        public static string VisionProHardware_FailedFrameGrabber => "Failed to read the frame grabber ";
        public static string VisionProHardware_FailedDetector => "Failed to scan with the detector ";
        public static string VisionProHardware_FailedScanAttemptGeneral => "The hardware scan failed.";
        public static string VisionProHardware_FrameGrabberExcluded => " excluded the frame grabber ";
    }
}
