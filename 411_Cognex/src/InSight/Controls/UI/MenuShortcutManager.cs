/*
 * Records a Shortcut for each RadMenuItem, shows its text as the item's HintText, and dispatches
 * key presses to the matching item. ProcessShortcut clicks the first enabled item whose keys match
 * exactly and whose dropdown is not open, deferring the click until the message loop has run. If
 * no local item matches, the key is offered to merged child managers. Children are held by weak
 * reference, so a collected child drops out of lookups. Setting a shortcut first clears any
 * previous one and its hint text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    [ProvideProperty("Shortcut", typeof(RadMenuItem))]
    public class MenuShortcutManager : Component, IExtenderProvider
    {
        bool IExtenderProvider.CanExtend(object extendee)
        {
            return extendee is RadMenuItem;
        }

        /// <summary>
        /// An item with no entry has Shortcut.None.
        /// </summary>
        private readonly Dictionary<RadMenuItem, MenuShortcutValue> keys = new Dictionary<RadMenuItem, MenuShortcutValue>();
        /// <summary>
        /// Weak references mean merging does not keep a child manager alive; dead entries are
        /// skipped by EnumerateManagers.
        /// </summary>
        private readonly List<WeakReference<MenuShortcutManager>> merged = new List<WeakReference<MenuShortcutManager>>();

        
        public MenuShortcutManager()
            : this(null)
        {
        }

        public MenuShortcutManager(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                keys.Clear();
                merged.Clear();
            }
            base.Dispose(disposing);
        }

        [DefaultValue(Shortcut.None)]
        public Shortcut GetShortcut(RadMenuItem item)
        {
            MenuShortcutValue shortcut;
            return keys.TryGetValue(item, out shortcut) ? shortcut.Shortcut : Shortcut.None;
        }

        public void SetShortcut(RadMenuItem item, Shortcut shortcut)
        {
            UpdateMenuItemShortcut(item, shortcut, null);
        }

        /// <summary>
        /// Remove clears HintText, so setting None leaves the hint empty. A non-empty displayText
        /// replaces the text generated from the keys.
        /// </summary>
        public void UpdateMenuItemShortcut(RadMenuItem item, Shortcut shortcut, string displayText)
        {
            // remove existing value if found
            Remove(item);

            // Only overwrite the hint text if 'shortcut' is a new shortcut value
            if (shortcut != Shortcut.None)
                Add(item, shortcut, displayText);
            item.Invalidate();
        }

        public void RemoveShortcut(RadMenuItem item)
        {
            SetShortcut(item, Shortcut.None);
        }

        public void Merge(MenuShortcutManager child)
        {
            merged.Add(new WeakReference<MenuShortcutManager>(child));
        }

        public void Unmerge(MenuShortcutManager child)
        {
            for (var i = merged.Count - 1; i > -1; i--)
            {
                var manager = GetManager(merged[i]);
                // Every live entry for the child is removed, so merging it twice needs only one
                // Unmerge.
                if (manager != null && manager == child) merged.RemoveAt(i);
            }
        }

        private void Remove(RadMenuItem item)
        {
            keys.Remove(item);
            // HintText is cleared even when the item had no shortcut, so hint text set elsewhere
            // is lost here.
            item.HintText = string.Empty;
        }

        private void Add(RadMenuItem item, Shortcut shortcut, string displayText)
        {
            var value = new MenuShortcutValue(shortcut);
            keys[item] = value;

            // Set user-specified display text if provided
            if (!string.IsNullOrEmpty(displayText)) item.HintText = displayText;
            else item.HintText = value.Text;
        }

        private async void DeferredPerformClick(RadMenuItem item)
        {
            // Yielding lets the key handling that called ProcessShortcut finish before the click
            // runs. Exceptions are swallowed because in an async void method they would go to the
            // synchronization context.
            await Task.Yield();
            try { item.PerformClick(); }
            catch (Exception) { }
        }

        private MenuShortcutManager GetManager(WeakReference<MenuShortcutManager> reference)
        {
            MenuShortcutManager target;
            if (!reference.TryGetTarget(out target)) target = null;
            return target;
        }

        private IEnumerable<MenuShortcutManager> EnumerateManagers()
        {
            return merged.Select(GetManager).Where(m => m != null);
        }

        internal bool Contains(Shortcut shortcut)
        {
            // Searches this manager's items and then each live merged manager, which in turn
            // searches its own merged managers.
            return keys.Any(k => k.Value.Shortcut == shortcut) || 
                EnumerateManagers().Any(m => m.Contains(shortcut));
        }

        public bool ProcessShortcut(Keys keyData)
        {
            foreach (var kvp in keys)
            {
                var item = kvp.Key;
                var keys = kvp.Value.Keys;
                // The comparison is exact, so Shortcut.CtrlS matches only Keys.Control | Keys.S
                // and not Ctrl+Shift+S.
                if (item.Enabled && !item.IsDropDownOpen() && keys == keyData)
                {
                    DeferredPerformClick(item);
                    // The first match wins, so when two items share a shortcut, dictionary order
                    // decides which one is clicked.
                    return true;
                }
            }
            // Children are asked only when no local item matched, and Any stops at the first child
            // that handles the key.
            return EnumerateManagers().Any(m => m.ProcessShortcut(keyData));
        }

        private class MenuShortcutValue
        {
            /// <summary>
            /// Display-text cache shared by all instances, seeded so Keys.None maps to an empty
            /// string.
            /// </summary>
            private static readonly Dictionary<Keys, string> sShortcutText = new Dictionary<Keys, string>
            {
                {Keys.None, "" }
            };

            public MenuShortcutValue(Shortcut shortcut)
            {
                Shortcut = shortcut;
                // Shortcut values are Keys combinations, so this cast gives the key data that
                // ProcessShortcut compares against.
                Keys = (Keys)shortcut;
                Text = GetShortcutDisplayText(Keys);
            }

            public Shortcut Shortcut { get; }
            public Keys Keys { get; }
            public string Text { get; }

            private static string GetShortcutDisplayText(Keys key)
            {
                string text;
                if (!sShortcutText.TryGetValue(key, out text))
                {
                    // The Keys converter gives text such as "Ctrl+S"; the result is cached so each
                    // combination is converted once.
                    text = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(key);
                    sShortcutText[key] = text;
                }
                return text;
            }
        }
    }
}
