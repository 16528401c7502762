namespace Cognex.InSight.Controls.Internal
{
  /// <summary>
  /// Single choice returned by a message box; values match the SolmetorMessageBoxButtons bits, so a
  /// result can be tested against them.
  /// </summary>
  public enum SolmetorDialogResult
  {
    OK = 0x01,
    Yes = 0x02,
    YesToAll = 0x04,
    No = 0x08,
    NoToAll = 0x10,
    Abort = 0x20,
    Retry = 0x40,
    Ignore = 0x80,
    Append = 0x100,
    Discard = 0x200,
    Cancel = 0x400,
    View = 0x800,
    Close = 0x1000,
    Add = 0x2000,
    Update = 0x4000
  }
}
