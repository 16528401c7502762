namespace Cognex.VisionPro
{
/// <summary>
/// A fifo's line scan (encoder) settings: the members that the acquisition editors and fifo handlers call.
/// </summary>
public interface ICogAcqLineScan
{
  void GetStepsPerLine(out int StepsPerLine, out int Step16thsPerLine);
  void SetStepsPerLine(int StepsPerLine, int Step16thsPerLine = 0);
  void ResetCounter();
  CogEncoderResolutionConstants EncoderResolution {get; set;}
  CogMotionInputConstants MotionInput {get; set;}
  CogProfileCameraDirectionConstants ProfileCameraAcquireDirection {get; set;}
  CogProfileCameraDirectionConstants ProfileCameraPositiveEncoderDirection {get; set;}
  bool AcquireDirectionPositive {get; set;}
  bool IgnoreBackwardsMotionBetweenAcquires {get; set;}
  bool IgnoreTooFastEncoder {get; set;}
  bool ResetCounterOnHardwareTrigger {get; set;}
  bool TestEncoderDirectionPositive {get; set;}
  bool TestEncoderEnabled {get; set;}
  bool UseSingleChannel {get; set;}
  int CurrentEncoderCount {get;}
  int EncoderOffset {get; set;}
  int StartAcqOnEncoderCount {get; set;}
  int EndAcqOnEncoderCount {get; set;}
  double DistancePerCycle {get; set;}
  double DistancePerCycleMax {get;}
  double DistancePerCycleMin {get;}
  double DistancePerLine {get;}
  double ExpectedDistancePerLine {get; set;}
  double ExpectedMotionSpeed {get; set;}
  double LineFrequency {get;}
  double MaximumLineFrequency {get;}
  double MaximumMotionSpeed {get;}
}
}
