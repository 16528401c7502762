using System;

namespace Cognex.Telvaren.ComponentModel
{

  [Flags]
  public enum TelvarenCondition
  {
    None   = 0,
    True   = 1,
    False  = 2,
    /// <summary>
    /// Both is True | False, so a test for either bit also matches Both.
    /// </summary>
    Both   = 3
  }
}
