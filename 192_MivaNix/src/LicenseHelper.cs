// The licence check that the tool edits ask (229's line edit, 272's OCR edit); no part holds it. The licence
// runtime that answers it (a licence server or dongle) is not here, so every feature is refused.
namespace MivaNix.Utility
{
    /// <summary>The licensed features the edits ask about.</summary>
    public enum LicenseConstants
    {
        VisionProLineMaxMultipleLines = 1
    }

    public static class LicenseHelper
    {
        /// <summary>Whether a licensed feature is enabled: without a licence runtime, never.</summary>
        public static bool IsLicenseEnabled(LicenseConstants feature)
        {
            return false;
        }
    }
}
