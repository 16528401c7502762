using System;

namespace Cognex.Telvaren.ComponentModel
{
  [Flags, Serializable]
  public enum TelvarenSystemState
  {
    None               = 0,
    Offline            = 0x01,
    Online             = 0x02,
    Forced             = 0x04,
    Paused             = 0x08,
    Frozen             = 0x10,
    Focus              = 0x20,
    Saving             = 0x40,
    /// <summary>
    /// Composite states are bit unions, so test one condition with a mask; PausedOnline == Online
    /// is false.
    /// </summary>
    ForcedOffline      = Forced | Offline,
    PausedOnline       = Paused | Online,
    PausedOffline      = Paused | Offline,
    PausedForcedOffline= Paused | Forced | Offline,
    PausedAutoSaving   = Paused | Online | Saving ,
    FrozenOnline       = Frozen | Online,
    FrozenOffline      = Frozen | Offline,
    FrozenForcedOffline= Frozen | ForcedOffline,
    /// <summary>
    /// Every Saving composite also carries Frozen, so a Frozen test matches it.
    /// </summary>
    SavingOnline       = Saving | Frozen | Online,
    SavingOffline      = Saving | Frozen | Offline,
    SavingForcedOffline= Saving | Frozen | ForcedOffline,
  }
}
