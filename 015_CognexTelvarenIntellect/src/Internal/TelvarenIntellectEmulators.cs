/*
 * Finds running emulator windows and collects the port each one reports. FindEnumators replaces
 * the shared static list, then EnumWindows calls Detect for each top-level window. Detect keeps
 * only windows whose class name matches, sends them a custom message and stores the reply as a
 * port. Because the list is static, a later call empties the list returned earlier.
 */
using System;
using System.Runtime.InteropServices;

using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Text;
using System.Globalization;

#pragma warning disable 0169 // warning CS0169: The private field ... is never used
#pragma warning disable 1591 // The above class does not have documentation for the listed errors, duplicate field value and method descriptions.
#pragma warning disable 0168 // warning CS0168: The variable ... is declared but never used


namespace Cognex.Telvaren.Intellect.Internal
{
	public class TelvarenIntellectEmulators
	{
		private delegate bool CallBackPtr (IntPtr hwnd, int lParam);

		private const UInt32 WM_APP = 0x8000;
		/// <summary>
		/// Sits 0x0400 above WM_APP, giving 0x8400 in the application-defined message range.
		/// </summary>
		private const UInt32 WM_EMULATOR_MESSAGE = WM_APP + 0x0400;

		[DllImport("user32.dll")]
		private static extern int EnumWindows (CallBackPtr callPtr, int lPar);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr GetClassName (IntPtr hWnd, StringBuilder lpClassName, int nMaxCount); 

		[Flags]
		private enum SendMessageTimeoutFlags : uint
		{
			SMTO_NORMAL             = 0x0,
			SMTO_BLOCK              = 0x1,
			SMTO_ABORTIFHUNG        = 0x2,
			SMTO_NOTIMEOUTIFNOTHUNG = 0x8
		}

		[DllImport("user32.dll", SetLastError=true, CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessageTimeout (IntPtr windowHandle,
			UInt32 Msg,IntPtr wParam, IntPtr lParam,
			SendMessageTimeoutFlags flags, uint timeout,
			out IntPtr result);

		private static bool Detect (IntPtr hwnd, int lParam)
		{
			// lParam not used.
			if (IsEmulatorWindow(hwnd)) {

				// if we dont get a reply in 5 secs, abort...
				// emulator will take around 800ms to create its port, so pick something reasonably longer
				IntPtr pResult = IntPtr.Zero;
				// A nonzero return means the window answered within 5000 ms; SMTO_ABORTIFHUNG
				// returns at once for a hung window, which is then skipped.
				if (SendMessageTimeout(
					hwnd, 
					WM_EMULATOR_MESSAGE, 
					IntPtr.Zero, 
					IntPtr.Zero, 
					SendMessageTimeoutFlags.SMTO_ABORTIFHUNG, 
					5000,
					out pResult) != IntPtr.Zero) {

					TelvarenEmulatorNode node = new TelvarenEmulatorNode();
					// The window's reply value to the custom message is taken as the port number.
					node.Port = pResult.ToInt32();
					_nodes.Add(node);
				}
			}

			// Returning true keeps EnumWindows going, so every window is checked.
			return true;
		}

		private static bool IsEmulatorWindow(IntPtr hWnd) {
			StringBuilder sbClassName = new StringBuilder(100);
			// A zero return means the class name could not be read, and the window is treated as
			// not an emulator.
			IntPtr result = GetClassName(hWnd, sbClassName, sbClassName.Capacity);
			if (result != IntPtr.Zero && string.Compare(sbClassName.ToString(), "DVTEmulatorFrame", true, CultureInfo.InvariantCulture) == 0) {
				return true;
			}
			return false;
		}

		internal List<TelvarenEmulatorNode> FindEnumators ()
		{
			// cleanup in case this is a refresh
			if (_nodes != null) {
				_nodes.Clear();
				_nodes = null;
			}
			_nodes = new List<TelvarenEmulatorNode>();
			// Keeping the delegate in a field stops it from being collected while native code
			// still calls it.
			_callBackPtr = new CallBackPtr(Detect);
			EnumWindows(_callBackPtr, 0);
			return _nodes;
		}

        private CallBackPtr _callBackPtr;
		private static List<TelvarenEmulatorNode> _nodes;
		public class TelvarenEmulatorNode {
			int _port;
			public int Port {
				get { return _port; }
				set { _port = value; }
			}
		}
	}
}
