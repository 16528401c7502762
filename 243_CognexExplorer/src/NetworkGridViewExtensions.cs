/*
 * Removes menu items from a RadDropDownMenu once that menu closes, and adds a dictionary lookup
 * helper. RemoveOnClose records items per menu in a shared static map and hooks the menu's closed
 * event. The handler then takes each recorded item out of the menu and forgets the menu.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    static class NetworkGridViewExtensions
    {
        private static readonly Dictionary<RadDropDownMenu, List<RadMenuItemBase>> mInjectedItems = new Dictionary<RadDropDownMenu, List<RadMenuItemBase>>();

        /// <summary>
        /// A missing key gives default(TValue), such as null or 0, instead of throwing.
        /// </summary>
        public static TValue GetOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key)
        {
            TValue value;
            if (!dict.TryGetValue(key, out value))
                value = default(TValue);
            return value;
        }

        public static void RemoveOnClose(this RadMenuItemBase item, RadDropDownMenu menu)
        {
            List<RadMenuItemBase> injectedItems;
            // The closed handler is attached only when the menu has no list yet, so many
            // registered items still give one subscription per menu.
            if (!mInjectedItems.TryGetValue(menu, out injectedItems))
            {
                injectedItems = new List<RadMenuItemBase>();
                mInjectedItems[menu] = injectedItems;
                menu.DropDownClosed += OnDropDownMenuClosed;
            }

            // This only records the item; the caller must already have added it to the menu's
            // Items.
            injectedItems.Add(item);
        }

        private static async void OnDropDownMenuClosed(object sender, RadPopupClosedEventArgs args)
        {
            RadDropDownMenu menu = sender as RadDropDownMenu;
            if (menu != null)
            {
                // Yielding lets the closed event finish before the items are removed and the
                // handler detaches.
                await Task.Yield();

                menu.DropDownClosed -= OnDropDownMenuClosed;

                List<RadMenuItemBase> injectedItems;
                if (mInjectedItems.TryGetValue(menu, out injectedItems))
                {
                    injectedItems.ForEach(i => menu.Items.Remove(i));
                }
                // Dropping the entry means the next RemoveOnClose on this menu starts a new list
                // and subscribes again.
                mInjectedItems.Remove(menu);
            }
        }
    }
}
