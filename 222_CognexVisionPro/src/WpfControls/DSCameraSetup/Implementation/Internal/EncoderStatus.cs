/*
 * Plain holder for encoder values with no logic. Any code in the assembly can set and read every
 * property, and unset values keep their type defaults: zero, false or null.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{ /// <summary> Encoder Status holds data reported by the API
  /// </summary>
  internal class EncoderStatus
  {
    internal double DistancePerLine { get; set; }
    internal double MaximumLineFrequency { get; set; }
    internal double MaximumMotionSpeed { get; set; }
    internal int EncoderCount { get; set; }
    internal double LineFrequency { get; set; }
    internal double CycleTimeUSec { get; set; }
    internal bool QuerySuccessful { get; set; }
    /// <summary>
    /// Nullable, so a missing measurement stays null instead of reading as zero.
    /// </summary>
    internal double? MeasuredEncoderFrequency { get; set; }
  }
}
