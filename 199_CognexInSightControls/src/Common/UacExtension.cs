using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.Controls;

namespace Cognex.InSight.Controls.Common
{
	/// <summary>
	/// Adds User Access Control (UAC) shield to buttons usually tasks that require elevation 
	/// and might invoke the UAC prompt.
	/// </summary>
	public static class UacExtension
	{
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private extern static IntPtr SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		public static void AddUacShield(this Cognex.Controls.Button thisButton)
		{
			if (thisButton == null)
				return;

			// These are Win32 button messages; BCM_SETSHIELD is 0x160C.
			const int BCM_FIRST = 0x1600; //Normal button
			const int BCM_SETSHIELD = (BCM_FIRST + 0x000C); //Elevated button

			uint shieldMsg = BCM_SETSHIELD;
			// The shield is drawn only by the system-styled native button, so FlatStyle must be
			// System before the message is sent.
			thisButton.FlatStyle = FlatStyle.System;
			// Reading Handle creates the native window if it does not exist yet; an lParam of 1
			// turns the shield on. The return value is not used.
			IntPtr res = SendMessage(new HandleRef(thisButton, thisButton.Handle), shieldMsg, new IntPtr(0), new IntPtr(1));
		}
	}
}
