namespace Cognex.Common
{
    /// <summary>
    /// Numbers of the Win32 window messages the controls send or filter (winuser.h values).
    /// </summary>
    public static class WindowMessages
    {
        public const int WM_SETREDRAW = 0x000B;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_RBUTTONUP = 0x0205;
    }
}
