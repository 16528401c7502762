namespace Pylon.Setup.Redistributable.BA
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Shows or hides the elevation shield of a system-styled button.
    /// </summary>
    internal static class ButtonExtensions
    {
        private const int BCM_SETSHIELD = 0x160C;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static void SetElevationRequiredState(Button button, bool required)
        {
            SendMessage(button.Handle, BCM_SETSHIELD, IntPtr.Zero, required ? new IntPtr(1) : IntPtr.Zero);
        }
    }
}
