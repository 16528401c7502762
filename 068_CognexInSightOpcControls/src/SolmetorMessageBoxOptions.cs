/*
 * Defines the message box vocabulary: result names as strings, an icon list, a flags enum of
 * buttons with preset combinations, dialog results that share the button bit values, and a
 * three-way timeout result. Each single button is a distinct power of two, so any set of buttons
 * fits in one int.
 */
using System;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// A wrapper class to hide the InSight Explorer's exact message box classes
	/// To make sure we use exactly the same values
	/// </summary>
	/// 

	public struct SolmetorMessageBoxResult
	{
		/// <summary>
		/// Each result constant's text is the same as its name.
		/// </summary>
		public const string Ok = "Ok";
		public const string Cancel = "Cancel";
		public const string Yes = "Yes";
		public const string No = "No";
		public const string Abort = "Abort";
		public const string Retry = "Retry";
		public const string Ignore = "Ignore";
		public const string Timeout = "Timeout";
	}

	public enum SolmetorMessageBoxIcons
	{
		None,
		Asterisk,
		Error,
		Exclamation,
		Hand,
		Information,
		Question,
		Stop,
		Warning
	}

	[Flags]
	public enum SolmetorMessageBoxButtons
	{
		/// <summary>
		/// Single buttons run from 1 up to 4096, one bit each, so each preset below is a bitwise
		/// OR; for example OKCancel is 1 | 1024 = 1025.
		/// </summary>
		OK = 1,
		Yes = 2,
		YesToAll = 4,
		No = 8,
		NoToAll = 16,
		Abort = 32,
		Retry = 64,
		Ignore = 128,
		Append = 256,
		Discard = 512,
		Cancel = 1024,
		View = 2048,
		Close = 4096,
		OKCancel = OK | Cancel,
		YesNo = Yes | No,
		/// <summary>
		/// This preset is 2 | 4 | 8 | 16 | 1024 = 1054.
		/// </summary>
		YesYesToAllNoNoToAllCancel = Yes | YesToAll | No | NoToAll | Cancel,
		AbortRetryIgnore = Abort | Retry | Ignore,
		RetryCancel = Retry | Cancel,
		YesNoCancel = Yes | No | Cancel,
		YesAppendCancel = Yes | Append | Cancel,
		YesDiscardCancel = Yes | Discard | Cancel,
		YesYesToAllNoCancel = Yes | YesToAll | No | Cancel,
		YesNoNoToAllCancel = Yes | No | NoToAll | Cancel
	}

	public enum SolmetorDialogResult
	{
		/// <summary>
		/// Each result reuses its button's bit, so (buttons &amp;
		/// (SolmetorMessageBoxButtons)result) != 0 tells whether that result's button is in a given
		/// button set.
		/// </summary>
		OK = (int)SolmetorMessageBoxButtons.OK,
		Yes = (int)SolmetorMessageBoxButtons.Yes,
		YesToAll = (int)SolmetorMessageBoxButtons.YesToAll,
		No = (int)SolmetorMessageBoxButtons.No,
		NoToAll = (int)SolmetorMessageBoxButtons.NoToAll,
		Abort = (int)SolmetorMessageBoxButtons.Abort,
		Retry = (int)SolmetorMessageBoxButtons.Retry,
		Ignore = (int)SolmetorMessageBoxButtons.Ignore,
		Append = (int)SolmetorMessageBoxButtons.Append,
		Discard = (int)SolmetorMessageBoxButtons.Discard,
		Cancel = (int)SolmetorMessageBoxButtons.Cancel,
		View = (int)SolmetorMessageBoxButtons.View,
		Close = (int)SolmetorMessageBoxButtons.Close
	}

	/// <summary>
	/// SolmetorMessageBoxDialogs
	/// </summary>
	public enum SolmetorMessageBoxTimeoutResult
	{
		/// <summary>
		/// Default is 0, the value a new variable of this type holds.
		/// </summary>
		Default = 0,
		Cancel = 1,
		Timeout = 2
	}
}
