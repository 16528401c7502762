using System;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// Flags for a system's state. Single bits run upward from Offline at 0x01, together with named
  /// combinations of those bits and some aliases. A state is tested by masking one bit, so a
  /// combined value such as PausedOnline, 0x08 | 0x02 = 0x0A, matches both Paused and Online.
  /// </summary>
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
    ForcedOffline      = Forced | Offline,
    PausedOnline       = Paused | Online,
    PausedOffline      = Paused | Offline,
    PausedForcedOffline= Paused | Forced | Offline,
    /// <summary>
    /// Combines Paused, not Frozen, with saving: 0x08 | 0x02 | 0x40 = 0x4A.
    /// </summary>
    PausedAutoSaving   = Paused | Online | Saving ,
    FrozenOnline       = Frozen | Online,
    FrozenOffline      = Frozen | Offline,
    FrozenForcedOffline= Frozen | ForcedOffline,
    /// <summary>
    /// Each Saving combination also sets Frozen. SavingOnline is 0x40 | 0x10 | 0x02 = 0x52.
    /// </summary>
    SavingOnline       = Saving | Frozen | Online,
    SavingOffline      = Saving | Frozen | Offline,
    SavingForcedOffline= Saving | Frozen | ForcedOffline,
    ActiveAlert = 0x80,
    Configuring = 0x100,
    Deployed = 0x200,
    Deploying = 0x400,
    Disconnected = 0x800,
    Faulted = 0x1000,
    ForceOffline = ForcedOffline,
    FrozenOfflineFaulted = 0x2000,
    FrozenOfflineHardwareRequired = 0x4000,
    LiveAcquisition = 0x8000,
    OnlineEdit = 0x10000,
    OperatorControlled = 0x20000,
    Pause = Paused,
    Ready = 0x40000,
    Running = 0x80000,
    SavingOfflineFaulted = 0x100000,
    SavingOfflineHardwareRequired = 0x200000,
    SavingOnlineHardwareRequired = 0x400000,
    SoftOffline = 0x800000,
    Starting = 0x1000000,
    Uninitialized = 0x2000000,
    Unknown = 0x4000000,
    Warning = 0x8000000,
    StandBy = 0x10000000,
    Error = 0x20000000,
    Modal = 0x40000000,
    Human = OperatorControlled,
    CommandsEnabled = Online,
    /// <summary>
    /// Busy sets the sign bit. unchecked lets the literal 0x80000000 become int.MinValue, since the
    /// enum's underlying type is int.
    /// </summary>
    Busy = unchecked((int)0x80000000),
    OfflineCantRun = unchecked((int)0x80000000) | Offline,
    // The intellect system's names for live acquisition and a frozen image.
    Acquire = LiveAcquisition,
    Freeze = Frozen
  }
}
