/*
 * Strips keyboard shortcuts from the menu of an MDI child form while it is inactive and puts them
 * back when it is activated again. On deactivation, every menu item in the form's first directly
 * contained RadMenu is walked recursively, and its shortcuts are saved and cleared. Activation
 * restores them only if a saved record exists for that form, then forgets the record.
 * OnChildRemoved drops the record for a closed form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.Extensions;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Internal
{
    /// <summary>
    /// handles removing shortcuts from child MDI forms that are not active
    /// </summary>
    public class ShortcutMergeManager
    {
        private readonly Dictionary<Form, MdiChildShortcutManager> mFormShortcuts = new Dictionary<Form, MdiChildShortcutManager>();

        /// <summary>
        /// Only the form's direct child controls are searched; a menu nested inside another
        /// container is not found.
        /// </summary>
        private static RadMenu GetMenu(Form child)
        {
            var rootItems = child.Controls.OfType<RadMenu>().ToArray();
            return rootItems.FirstOrDefault();
        }

        public void OnChildDeactivated(Form child)
        {
            var menu = GetMenu(child);

            if (menu == null)
            {
                return;
            }

            // Each deactivation starts a fresh record and replaces any earlier one for the same
            // form.
            var childShortcutInfo = new MdiChildShortcutManager();
            childShortcutInfo.DisableShortcuts(menu.Items);
            mFormShortcuts[child] = childShortcutInfo;
        }

        public void OnChildActivated(Form child)
        {
            var menu = GetMenu(child);

            if (menu == null)
            {
                return;
            }

            MdiChildShortcutManager childShortcutInfo;
            if (!mFormShortcuts.TryGetValue(child, out childShortcutInfo))
            {
                return;
            }

            childShortcutInfo.RestoreShortcuts(menu.Items);

            mFormShortcuts.Remove(child);
        }

        public void OnChildRemoved(Form child)
        {
            mFormShortcuts.Remove(child);
        }

        private class MdiChildShortcutManager
        {
            /// <summary>
            /// Saved shortcut arrays per menu item, kept until the owning form is activated again.
            /// </summary>
            private readonly Dictionary<RadMenuItemBase, RadShortcut[]> mDisabledShortcuts = new Dictionary<RadMenuItemBase, RadShortcut[]>();

            private void DisableShortcut(RadMenuItemBase menuItem)
            {
                if (menuItem == null)
                {
                    return;
                }

                if (menuItem.Shortcuts.Count == 0)
                {
                    // remove from dictionary if we re-active without the shortcuts
                    mDisabledShortcuts.Remove(menuItem);
                    return;
                }

                // Copying to an array before clearing keeps the saved shortcuts from being emptied
                // along with the item's collection.
                mDisabledShortcuts[menuItem] = menuItem.Shortcuts.ToArray();
                menuItem.Shortcuts.Clear();
            }

            private void RestoreShortcut(RadMenuItemBase menuItem)
            {
                if (menuItem == null)
                {
                    return;
                }

                // Clearing first leaves items with no saved entry empty and keeps restored items
                // from holding duplicates of shortcuts added while inactive.
                menuItem.Shortcuts.Clear();
                RadShortcut[] shortcuts = null;
                if (mDisabledShortcuts.TryGetValue(menuItem, out shortcuts))
                {
                    menuItem.Shortcuts.AddRange(shortcuts);
                }
            }

            public void DisableShortcuts(IEnumerable<RadItem> items)
            {
                // Depth-first walk: each menu item is handled before its sub-items, and items that
                // are not RadMenuItemBase are skipped along with their children.
                foreach (var item in items)
                {
                    var menuItem = item as RadMenuItemBase;
                    if (menuItem != null)
                    {
                        DisableShortcut(menuItem);
                        DisableShortcuts(menuItem.Items);
                    }
                }
            }

            public void RestoreShortcuts(IEnumerable<RadItem> items)
            {
                foreach (var item in items)
                {
                    var menuItem = item as RadMenuItemBase;
                    if (menuItem != null)
                    {
                        RestoreShortcut(menuItem);
                        RestoreShortcuts(menuItem.Items);
                    }
                }
            }
        }
    }
}
