/*
 * Defines the string keys used to look up localized text for calibration and fixturing messages;
 * each key's value equals its field name.
 */
namespace Cognex.VisionPro.CalibFix.Implementation.Resources
{
  public class CogCalibFixResourceKeys
  {
    public CogCalibFixResourceKeys()
    {
    }

    /// <summary>
    /// These fields are static but not readonly, so assigning one changes that key for every later
    /// lookup.
    /// </summary>
    public static string RkHelpFile = "RkHelpFile";
    public static string RkCheckerboardFinderDotGridRequires = "RkCheckerboardFinderDotGridRequires";
    public static string RkCheckerboardMarkDotGridAxesRequires = "RkCheckerboardMarkDotGridAxesRequires";
    public static string RkCheckerboardFinderExhaustiveMultiRegionRequires = "RkCheckerboardFinderExhaustiveMultiRegionRequires";
    public static string RkCheckerboardFinderEfficientMultiRegionRequires = "RkCheckerboardFinderEfficientMultiRegionRequires";
  }
}
