/*
 * Bit-flag results and button sets for dialogs and screens, so one value can name several buttons
 * at once.
 */
namespace Cognex.Telvaren.UserInterface {
  [System.Flags]
  public enum TelvarenDialogResult {
    None = 0,
    OK = 1,
    Cancel = 2,
    Abort = 4,
    Retry = 8,
    Ignore = 16, // 0x00000010
    Yes = 32, // 0x00000020
    No = 64, // 0x00000040
    Next = 128, // 0x00000080
    Previous = 256, // 0x00000100
    Menu = 512, // 0x00000200
    Finish = 1024, // 0x00000400
    Apply = 2048, // 0x00000800
    Timeout = 4096, // 0x00001000
    Authorize = 8192, // 0x00002000,
    Accept = 0x4000,
    Accepted = 0x8000,
    Back = 0x10000,
    Close = 0x20000,
    Complete = 0x40000,
    DialogClosed = 0x80000,
    Failure = 0x100000,
    Help = 0x200000,
    IndicateDirty = 0x400000,
    Logon = 0x800000,
    Never = 0x1000000,
    Destroyed = 0x2000000,
    /// <summary>
    /// Aliases share another member's value, so Ok, DialogResultOK and OK are equal and cannot be
    /// told apart at run time.
    /// </summary>
    Ok = OK,
    /// <summary>
    /// Combined sets are bitwise ORs: OkCancel is 1 | 2, which is 3.
    /// </summary>
    OkCancel = OK | Cancel,
    Rejected = 0x8000000,
    Return = 0x10000000,
    Save = 0x20000000,
    DialogResultOK = OK,
    YES = Yes,
    RetryAbort = Retry | Abort,
    Action = Apply,
    Continue = Next,
    Done = Finish,
    /// <summary>
    /// Demo takes 0x4000000, the bit between Destroyed and Rejected.
    /// </summary>
    Demo = 0x4000000,
    /// <summary>
    /// FirstButton and SecondButton map to Yes and No, so BothButtons is 32 | 64, which is 96.
    /// </summary>
    FirstButton = Yes,
    SecondButton = No,
    BothButtons = Yes | No
  }
}
