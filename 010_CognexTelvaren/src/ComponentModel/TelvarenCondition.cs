/*
 * Flags that describe a condition. True and False are bits 1 and 2, so Both is 3 and None is 0.
 * The other states are single higher bits. Yes, No and Unknown are aliases for True, False and
 * Indeterminate.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{

  [Flags]
  public enum TelvarenCondition
  {
    None   = 0,
    True   = 1,
    False  = 2,
    Both   = 3,
    Active = 0x4,
    Disabled = 0x8,
    Failed = 0x10,
    High = 0x20,
    Idle = 0x40,
    Inactive = 0x80,
    Indeterminate = 0x100,
    Off = 0x200,
    On = 0x400,
    Operational = 0x800,
    Processing = 0x1000,
    Running = 0x2000,
    StandBy = 0x4000,
    TelvarenCondition_False = False,
    TelvarenCondition_True = True,
    Yes = True,
    No = False,
    Unknown = Indeterminate,
    Normal = 0x8000,
    ExecutingOn = 0x10000
  }
}
