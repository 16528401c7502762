/*
 * Flag set of dialog buttons in which each single button owns one bit and the named layouts are
 * ORs of those bits. For example, OKCancel = 1 | 1024 = 1025.
 */
using System;

namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	/// <summary>
	/// Summary description for SolmetorMessageBoxButtons.
	/// </summary>
    [Flags]
    public enum SolmetorMessageBoxButtons
	{
        OK = 1 << 0,
        Yes = 1 << 1,
        YesToAll = 1 << 2,
        No = 1 << 3,
        NoToAll = 1 << 4,
        Abort = 1 << 5,
        Retry = 1 << 6,
        Ignore = 1 << 7,
        Append = 1 << 8,
        Discard = 1 << 9,
        Cancel = 1 << 10,
        View = 1 << 11,
        Close = 1 << 12,

        /// <summary>
        /// A combination can be tested for one button with a bitwise AND. YesNo is 2 | 8 = 10.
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
        YesNoNoToAllCancel = Yes | No | NoToAll | Cancel
    }
}
