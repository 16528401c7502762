using System;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Identifies the buttons of a screen and the button that closed it.
	/// </summary>
	[Flags]
	public enum TelvarenDialogResult
	{
		/// <summary>
		/// Flags values: a combination such as OK | Cancel, which is 3, describes which buttons a
		/// screen has, while a single value names the button that closed it; None means the screen
		/// was cancelled.
		/// </summary>
		None = 0,
		OK = 1,
		Cancel = 2,
		Abort = 4,
		Retry = 8,
		Ignore = 16,
		Yes = 32,
		No = 64,
		Next = 128,
		Previous = 256,
		Menu = 512,
		Finish = 1024,
		Apply = 2048,
		Timeout = 4096,
		Authorize = 8192,
	}
}
