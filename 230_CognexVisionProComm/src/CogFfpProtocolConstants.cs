/*
 * Lists protocol choices numbered consecutively from zero to three.
 */
namespace Cognex.VisionPro.Comm {
  public enum CogFfpProtocolConstants {
    /// <summary>
    /// Because this member is zero, an unassigned field of this enum reads as None.
    /// </summary>
    None = 0,
    EthernetIp = 1,
    Profinet = 2,
    Slmp = 3,
  }
}
