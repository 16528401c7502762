// Part 241's global keyboard listener (no part held it; written from its callers: UIService.KeyboardListener,
// the key-press scripts and the IDE's test host subscribe to KeyDown and read the key of RawKeyEventArgs).
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    public delegate void RawKeyEventHandler(object sender, RawKeyEventArgs e);

    /// <summary>A key that went down anywhere in the process's desktop, as the low-level hook saw it.</summary>
    public class RawKeyEventArgs : EventArgs
    {
        public RawKeyEventArgs(int virtualKeyCode)
        {
            VirtualKeyCode = virtualKeyCode;
            Key = KeyInterop.KeyFromVirtualKey(virtualKeyCode);
        }

        public int VirtualKeyCode { get; }

        public Key Key { get; }
    }

    /// <summary>Raises KeyDown for every key pressed, through a low-level keyboard hook set while anyone listens.</summary>
    public class KeyboardListener : IDisposable
    {
        private const int WH_KEYBOARD_LL = 13, WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
        private delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);
        private readonly HookProc proc;
        private IntPtr hook;
        private RawKeyEventHandler keyDown;

        public KeyboardListener()
        {
            proc = OnHook;
        }

        public event RawKeyEventHandler KeyDown
        {
            add
            {
                keyDown += value;
                if (hook == IntPtr.Zero)
                {
                    using (ProcessModule module = Process.GetCurrentProcess().MainModule)
                        hook = SetWindowsHookEx(WH_KEYBOARD_LL, proc, GetModuleHandle(module.ModuleName), 0);
                }
            }
            remove
            {
                keyDown -= value;
                if (keyDown == null)
                    Dispose();
            }
        }

        private IntPtr OnHook(int code, IntPtr wParam, IntPtr lParam)
        {
            if (code >= 0 && (wParam == (IntPtr)WM_KEYDOWN || wParam == (IntPtr)WM_SYSKEYDOWN))
                keyDown?.Invoke(this, new RawKeyEventArgs(Marshal.ReadInt32(lParam)));
            return CallNextHookEx(hook, code, wParam, lParam);
        }

        public void Dispose()
        {
            if (hook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(hook);
                hook = IntPtr.Zero;
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr GetModuleHandle(string lpModuleName);
    }
}
