// Stands in for the commercial WinForms control suite Telerik.WinControls: its application-wide services —
// the message filter that lets listeners preview window messages, the shortcut manager that calls providers
// when their key combination is pressed, the popup manager and the theme service.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    [Flags] public enum InstalledHook { None = 0, GetMessage = 1, CallWndProc = 2, SystemMessage = 4 }
    public enum MessagePreviewResult { NotProcessed = 0, Processed = 1, NoDispatch = 2, NoContinue = 4, All = 7 }
    public enum SystemMessage { MouseDown, MouseUp, MouseMove, KeyDown, KeyUp, Other }

    public interface IMessageListener
    {
        InstalledHook DesiredHook { get; }
        MessagePreviewResult PreviewMessage(ref Message msg);
        void PreviewWndProc(Message msg);
        void PreviewSystemMessage(SystemMessage message, Message msg);
    }

    /// <summary>Shows the application's queued window messages to its listeners (through an Application message filter).
    /// Messages sent straight to a window procedure do not pass a message filter, so CallWndProc listeners see the queued ones.</summary>
    public class RadMessageFilter : IMessageFilter
    {
        static RadMessageFilter instance;
        readonly List<IMessageListener> listeners = new List<IMessageListener>();
        public static RadMessageFilter Instance => instance ?? (instance = new RadMessageFilter());

        public void AddListener(IMessageListener listener)
        {
            lock (listeners)
            {
                if (listeners.Contains(listener)) return;
                if (listeners.Count == 0) Application.AddMessageFilter(this);
                listeners.Add(listener);
            }
        }

        public void RemoveListener(IMessageListener listener)
        {
            lock (listeners)
            {
                if (!listeners.Remove(listener)) return;
                if (listeners.Count == 0) Application.RemoveMessageFilter(this);
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            bool stop = false;
            IMessageListener[] current;
            // Windows of other threads (a splash screen's loop) add and remove listeners while this one filters.
            lock (listeners) current = listeners.ToArray();
            foreach (var l in current)
            {
                var hook = l.DesiredHook;
                if ((hook & InstalledHook.GetMessage) != 0)
                {
                    var r = l.PreviewMessage(ref m);
                    if ((r & MessagePreviewResult.NoDispatch) != 0) stop = true;
                    if ((r & MessagePreviewResult.NoContinue) != 0) break;
                }
                if ((hook & InstalledHook.CallWndProc) != 0) l.PreviewWndProc(m);
                if ((hook & InstalledHook.SystemMessage) != 0) l.PreviewSystemMessage(Kind(m.Msg), m);
            }
            return stop;
        }

        static SystemMessage Kind(int msg)
        {
            switch (msg)
            {
                case 0x201: case 0x204: case 0x207: return SystemMessage.MouseDown;
                case 0x202: case 0x205: case 0x208: return SystemMessage.MouseUp;
                case 0x200: return SystemMessage.MouseMove;
                case 0x100: case 0x104: return SystemMessage.KeyDown;
                case 0x101: case 0x105: return SystemMessage.KeyUp;
                default: return SystemMessage.Other;
            }
        }
    }

    public class ShortcutEventArgs : EventArgs
    {
        public ShortcutEventArgs(Control focusedControl, RadShortcut shortcut) { FocusedControl = focusedControl; Shortcut = shortcut; }
        public Control FocusedControl { get; }
        public RadShortcut Shortcut { get; }
        public bool Handled { get; set; }
    }

    public class PartialShortcutEventArgs : ShortcutEventArgs
    {
        public PartialShortcutEventArgs(Control focusedControl, RadShortcut shortcut, Keys[] collectedKeys) : base(focusedControl, shortcut) { CollectedKeys = collectedKeys; }
        public Keys[] CollectedKeys { get; }
    }

    public interface IShortcutProvider
    {
        RadShortcutCollection Shortcuts { get; }
        void OnPartialShortcut(PartialShortcutEventArgs e);
        void OnShortcut(ShortcutEventArgs e);
        void OnShortcutsChanged();
    }

    /// <summary>Watches key presses (through an Application message filter) and calls the provider whose shortcut they make.</summary>
    public class RadShortcutManager : IMessageFilter
    {
        const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
        static RadShortcutManager instance;
        readonly List<IShortcutProvider> providers = new List<IShortcutProvider>();
        public static RadShortcutManager Instance => instance ?? (instance = new RadShortcutManager());
        public bool Enabled { get; set; } = true;

        public void AddShortcutProvider(IShortcutProvider provider)
        {
            if (providers.Contains(provider)) return;
            if (providers.Count == 0) Application.AddMessageFilter(this);
            providers.Add(provider);
        }

        public void RemoveShortcutProvider(IShortcutProvider provider)
        {
            if (!providers.Remove(provider)) return;
            if (providers.Count == 0) Application.RemoveMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (!Enabled || (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)) return false;
            var key = (Keys)(int)m.WParam & Keys.KeyCode;
            var modifiers = Control.ModifierKeys;
            var focused = Control.FromChildHandle(m.HWnd);
            foreach (var p in providers.ToList())
                foreach (var s in p.Shortcuts)
                {
                    if (s.Modifiers != modifiers || s.KeyMappings.Length == 0 || s.KeyMappings[0] != key) continue;
                    if (s.KeyMappings.Length > 1)
                    {
                        var partial = new PartialShortcutEventArgs(focused, s, new[] { key });
                        p.OnPartialShortcut(partial);
                        if (partial.Handled) return true;
                        continue;
                    }
                    var e = new ShortcutEventArgs(focused, s);
                    p.OnShortcut(e);
                    if (e.Handled) return true;
                }
            return false;
        }
    }

    /// <summary>Tells which popups are open.</summary>
    public class PopupManager
    {
        public static PopupManager Default { get; } = new PopupManager();
        public bool ContainsPopup(ToolStripDropDown popup) => popup != null && popup.Visible;
    }

    /// <summary>Themes: the plain WinForms controls draw in the system's look, so a theme is recorded but changes nothing.</summary>
    public static class ThemeResolutionService
    {
        public static string ApplicationThemeName { get; set; }
        public static bool AllowAnimations { get; set; } = true;
        public static bool LoadPackageResource(string resourcePath) => false;
    }

    public class RoundRectShape
    {
        public RoundRectShape() { }
        public RoundRectShape(int radius) { Radius = radius; }
        public int Radius { get; set; }
    }

    /// <summary>Base of objects that free resources once.</summary>
    public class DisposableObject : IDisposable
    {
        public bool IsDisposed { get; private set; }
        public void Dispose() { if (IsDisposed) return; IsDisposed = true; Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { if (disposing) DisposeManagedResources(); DisposeUnmanagedResources(); }
        protected virtual void DisposeManagedResources() { }
        protected virtual void DisposeUnmanagedResources() { }
    }
}
