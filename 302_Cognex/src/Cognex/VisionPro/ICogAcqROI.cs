namespace Cognex.VisionPro
{
/// <summary>
/// A fifo's region of interest (the rectangle of the sensor it acquires): the members the acquisition editors and
/// fifo handlers call.
/// </summary>
public interface ICogAcqROI
{
  void GetROIXYWidthHeight(out int X, out int Y, out int Width, out int Height);
  void SetROIXYWidthHeight(int X, int Y, int Width, int Height);
  CogAcqROIModeConstants ROIMode {get; set;}
}

/// <summary>
/// A profile (displacement) camera's settings on its fifo: the members the camera-setup pages and fifo handlers call.
/// </summary>
public interface ICogAcqProfileCamera
{
  CogProfileCameraFamilyConstants CameraFamily {get;}
  CogAcqCameraModeConstants CameraMode {get; set;}
  CogAcqLaserModeConstants LaserMode {get; set;}
  CogProfileCameraLaserDetectionModeConstants LaserDetectionMode {get; set;}
  CogProfileCameraPeakDetectionModeConstants PeakDetectionMode {get; set;}
  int BinarizationThreshold {get; set;}
  int MinimumBinarizationLineWidth {get; set;}
  bool Binning {get; set;}
  bool HighDynamicRange {get; set;}
  bool BridgeDetectionZones {get; set;}
  bool LinkDetectionZones {get; set;}
  double DetectionSensitivity {get; set;}
  int DetectionSensitivityMax {get;}
  bool ZDetectionEnable {get; set;}
  double ZDetectionBase {get; set;}
  double ZDetectionHeight {get; set;}
  double ZDetectionHeightMax {get;}
  int ZDetectionSampling {get; set;}
  int ZDetectionSamplingMax {get;}
  // the second detection zone, as 222's camera-setup wizard reads and sets it
  bool ZDetectionEnable2 {get; set;}
  double ZDetectionBase2 {get; set;}
  double ZDetectionHeight2 {get; set;}
  int ZDetectionSampling2 {get; set;}
  void Set2ZDetectionZones(double Base, double Height, double Base2, double Height2);
  CogProfileCameraTriggerSignalConstants TriggerSignal {get; set;}
  CogProfileCameraTriggerTypeConstants TriggerType {get; set;}
}
}
