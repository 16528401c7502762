/*
 * Status levels numbered in declaration order from None at 0. Unknown, OK and Info are aliases for
 * Undetermined, Ok and Information. The enum is serializable.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.ComponentModel
{
  [Serializable]
  public enum TelvarenStatusLevel
  {
    None,
    Pass,
    Fail,
    Warn,
    Accepted,
    Bad,
    Error,
    ExpectedFail,
    ExpectedPass,
    GeneralError,
    Good,
    Information,
    Ok,
    Reject,
    Rejected,
    Unavailable,
    Unchecked,
    Undetermined,
    Verified,
    Warning,
    Off,
    Ready,
    Partial,
    Unknown = Undetermined,
    OK = Ok,
    Info = Information
  }

  [ComVisible(true)]
  public enum TelvarenStatusLevelStyle
  {
    Geometric,
    OKorNG,
    Check,
    Custom,
    Industrial,
    Nion,
    /// <summary>
    /// Default equals Geometric, which is 0. Standard through Text are fixed at 6 through 9, after
    /// Nion at 5.
    /// </summary>
    Default = Geometric,
    Standard = 6,
    Large = 7,
    Symbol = 8,
    Text = 9
  }
}
