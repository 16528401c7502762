using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cognex.Explorer.Framework
{
	/// <summary>
	/// A list of win32 interop to communicate more directly with Windows.
	/// </summary>
	[CLSCompliant(false)]
	public static class Win32
	{
		#region Constructor

		/// <summary>
		/// When sent through SendMessage, wParam false suspends a window's redrawing and true
		/// resumes it.
		/// </summary>
		public const int WM_SETREDRAW = 0x000B;

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Send windows custom messages
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

		/// <summary>
		/// Compares count bytes and returns 0 when they are equal; the sign gives the order
		/// otherwise.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("msvcrt.dll")]
		public static extern int memcmp(IntPtr b1, IntPtr b2, long count);

		/// <summary>
		/// A Win32 call to create a mouse event.
		/// </summary>
		/// <param name="dwFlags">eg MOUSEEVENTF_LEFTDOWN</param>
		/// <param name="dx">The x position</param>
		/// <param name="dy">The y position</param>
		/// <param name="dwData">no idea, but there is a None value</param>
		/// <param name="dwExtraInfo">more zeros</param>
		[DllImport("user32.dll")]
		public static extern void mouse_event(
			uint dwFlags,
			uint dx,
			uint dy,
			uint dwData,
			UIntPtr dwExtraInfo);

		/// <summary>
		/// Without a move flag, mouse_event ignores dx and dy and acts at the current cursor
		/// position.
		/// </summary>
		public static uint MOUSEEVENTF_LEFTDOWN = 0x02;
		public static uint MOUSEEVENTF_LEFTUP = 0x04;

		#endregion Methods
	}

	/// <summary>
	/// A .Net wrapper around a bunch of win32 calls to create mouse events.  Includes stuff that
	/// Microsoft should have made painless to interop with (note: not communicate with, we are talking here about within c#)
	/// but may have removed due to about a 60:40 breakdown:  Good for customer versus Bad for security.
	/// </summary>
	public static class Win32Net
	{
		#region Methods

		/// <summary>
		/// The cursor is moved first because the events below carry no coordinates. A press and a
		/// release make one click. The cursor returns to its old position unless
		/// maintainCursorPosition is true.
		/// </summary>
		public static void ClickMouse(Point position, bool maintainCursorPosition = false)
		{
			var point = Cursor.Position;
			Cursor.Position = position;
			Win32.mouse_event(Win32.MOUSEEVENTF_LEFTDOWN, 0, 0, 0, UIntPtr.Zero);
			Win32.mouse_event(Win32.MOUSEEVENTF_LEFTUP, 0, 0, 0, UIntPtr.Zero);
			if (!maintainCursorPosition)
			{
				Cursor.Position = point;
			}
		}

		#endregion Methods
	}
}
