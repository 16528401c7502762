/*
 * Two byte-backed enums: ButtonArrowType has four directions, and HMSType ends with unknown after
 * ten other members.
 */
namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{

  public enum ButtonArrowType : byte 
  { 
    Down,
    Up,
    Left,
    Right
  }

  internal enum HMSType : byte
  {
    Hour,
    HHour,
    hour,
    hhour,
    minute,
    mminute,
    second,
    ssecond,
    t,
    tt,
    unknown
  }
}
