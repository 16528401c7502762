/*
 * Builds RadMenuItem objects; both short overloads forward to the full one, which attaches only
 * non-null handlers and adds child items only from a non-empty array.
 */
using System;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Internal
{
    public static class MenuItemFactory
    {
        public static RadMenuItem Create(string text, EventHandler onClick)
        {
            return Create(text, onClick, null, null);
        }

        public static RadMenuItem Create(string text, RadMenuItemBase[] items)
        {
            return Create(text, null, null, items);
        }

        public static RadMenuItem Create(string text, EventHandler onClick, CancelEventHandler onDropDownOpening, RadMenuItemBase[] items)
        {
            var item = new RadMenuItem(text);
            if (onClick != null)
            {
                item.Click += onClick;
            }
            if (onDropDownOpening != null)
            {
                item.DropDownOpening += onDropDownOpening;
            }
            // A null or empty array leaves Items as the constructor created it.
            if (items != null && 0 < items.Length)
            {
                item.Items.AddRange(items);
            }
            return item;
        }
    }
}
