/*
 * Sets the Win32 WS_EX_CONTROLPARENT extended style, which lets Tab move into child windows, on a
 * control's window through user32 GetWindowLong and SetWindowLong.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.WaferID.Utility
{
    static public class ControlParentFix
    {
        // P/Invoke declarations
        private const int GWL_EXSTYLE = -20;
        public const Int32 WS_EX_CONTROLPARENT = 0x10000;

    public static void AddControlParentStyle(Control ctrl)
    {
        if (ctrl == null || ctrl.Handle == IntPtr.Zero) return;

        int exStyles = GetWindowLong(ctrl.Handle, GWL_EXSTYLE);
        // The OR keeps every extended style already set.
        exStyles |= WS_EX_CONTROLPARENT;
        SetWindowLong(ctrl.Handle, GWL_EXSTYLE, exStyles);
    }
    public static void Control_HandleCreated(Object sender, EventArgs e)
    {
        // This matches EventHandler, so it can handle HandleCreated and reapply the style to each
        // new handle; a sender that is not a Control becomes null and is ignored.
        AddControlParentStyle(sender as Control);
    }
    [DllImport("User32.dll", EntryPoint = "SetWindowLong")]
    private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    [DllImport("User32.dll", EntryPoint = "GetWindowLong")]
    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
    }
}
