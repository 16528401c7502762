/*
 * Names the coordinate spaces a field calibrated range image offers, as implicit values Phys3D 0,
 * Sensor3D 1 and YLockedToMotion3D 2. Phys3D, being 0, is the default.
 */
namespace Cognex.VisionPro
{
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocSummaryAttribute("Enumeration of coordinate spaces that are available in a field calibrated range image.")]
  public enum CogFieldCalibrationSpaceConstants
  {
    [CogDocSummaryAttribute("A common 3D coordinate space for all DS sensors.")]
    Phys3D,
    [CogDocSummaryAttribute("The 3D coordinate space attached to the sensor.")]
    Sensor3D,
    [CogDocSummaryAttribute("A 3D coordinate space that has the same origin as Sensor3D, but whose Y-axis is parallel to the motion observed during field calibration.  The Z-axis direction is as close as possible to the Z-axis of Sensor3D.")]
    YLockedToMotion3D
  }
}
