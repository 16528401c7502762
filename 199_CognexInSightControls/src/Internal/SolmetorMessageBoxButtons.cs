/*
 * Flag set of message box buttons. Each single button has its own bit, and the combined members
 * are unions of those bits.
 */
using System;

namespace Cognex.InSight.Controls.Internal
{
  [Flags]
  public enum SolmetorMessageBoxButtons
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
    Update = 0x4000,
    /// <summary>
    /// For example, OKCancel is 0x01 | 0x400 = 0x401; a SolmetorDialogResult of OK (0x01) tests as
    /// part of it.
    /// </summary>
    OKCancel = OK | Cancel,
    YesNo = Yes | No,
    YesYesToAllNoNoToAllCancel = Yes | YesToAll | No | NoToAll | Cancel,
    AbortRetryIgnore = Abort | Retry | Ignore,
    RetryCancel = Retry | Cancel,
    YesNoCancel = Yes | No | Cancel,
    YesAppendCancel = Yes | Append | Cancel,
    YesDiscardCancel = Yes | Discard | Cancel,
    YesYesToAllNoCancel = Yes | YesToAll | No | Cancel,
    YesNoNoToAllCancel = Yes | No | NoToAll | Cancel,
    AddUpdateCancel = Add | Update | Cancel,
    AddCancel = Add | Cancel,
    UpdateCancel = Update | Cancel
  }
}
