/*
 * Gives Telerik menu items a BeginGroup property. Setting it true inserts a RadMenuSeparatorItem
 * directly before the item in the collection that holds it, and setting it false removes that
 * separator. The collection is found by trying retriever strategies in turn: the owning menu item,
 * the hierarchy parent, a RadContextMenuDropDown, or a RadDropDownMenu. The static constructor
 * gathers these strategies by reflection. Each ExtenderKey owns one separator and keeps the
 * separator's visibility in step with the item. It removes and disposes the separator when the
 * item is disposed, when the property is cleared, or when the manager is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    [ProvideProperty("BeginGroup", typeof(RadMenuItemBase))]
    public class MenuItemBeginGroupManager : Component, IExtenderProvider
    {
        /// <summary>
        /// One per item with BeginGroup set; it owns the inserted separator and the item's event
        /// subscriptions.
        /// </summary>
        private class ExtenderKey
        {
            private RadItemOwnerCollection items;
            private RadMenuSeparatorItem separator;
            /// <summary>
            /// Set by Cleanup so that the Disposing handler does not run Cleanup a second time and
            /// property changes during teardown are ignored.
            /// </summary>
            private bool cleaningUp;

            public ExtenderKey(RadMenuItemBase item, RadItemOwnerCollection items, bool beginGroup)
            {
                Item = item;
                BeginGroup = beginGroup;
                item.Disposing += item_Disposing;
                item.RadPropertyChanged += item_RadPropertyChanged;
                // The separator is inserted at the item's own index so it lands just before it; an
                // item at index 2 moves to 3, with the separator at 2.
                int index = items.IndexOf(item);
                this.items = items;
                separator = new RadMenuSeparatorItem();
                items.Insert(index, separator);
            }

            public RadMenuItemBase Item { get; private set; }
            public bool BeginGroup { get; private set; }

            /// <summary>
            /// The handlers are unhooked first, then the separator is removed and disposed. The
            /// fields are nulled, so a second call only repeats the harmless unsubscriptions.
            /// </summary>
            public void Cleanup()
            {
                cleaningUp = true;
                Item.Disposing -= item_Disposing;
                Item.RadPropertyChanged -= item_RadPropertyChanged;

                if (items != null)
                {
                    items.Remove(separator);
                    items = null;
                }

                if (separator != null)
                {
                    separator.Dispose();
                    separator = null;
                }
            }

            private void item_Disposing(object sender, EventArgs e)
            {
                if (!cleaningUp) Cleanup();
            }

            private void item_RadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
            {
                if (!cleaningUp && e.Property == RadElement.VisibilityProperty)
                {
                    // Any state other than Visible collapses the separator, so a hidden item
                    // leaves no stray divider.
                    if (Item.Visibility == ElementVisibility.Visible)
                        separator.Visibility = ElementVisibility.Visible;
                    else
                        separator.Visibility = ElementVisibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Each subclass tries one way of reaching the collection that contains an item and returns
        /// null when its way does not apply.
        /// </summary>
        private abstract class RetrieveRadMenuItemBaseItems
        {
            public abstract RadItemOwnerCollection GetItems(RadMenuItemBase item);
        }

        private class RetrieveFromOwner : RetrieveRadMenuItemBaseItems
        {
            public override RadItemOwnerCollection GetItems(RadMenuItemBase item)
            {
                // Covers an item nested in a submenu, whose owner is the parent menu item.
                var owner = item.Owner as RadMenuItemBase;
                if (owner == null) return null;

                return owner.Items;
            }
        }
        private class RetrieveFromHierarchy : RetrieveRadMenuItemBaseItems
        {
            public override RadItemOwnerCollection GetItems(RadMenuItemBase item)
            {
                var parent = item.HierarchyParent;
                if (parent == null) return null;

                return parent.Items;
            }
        }
        private class RetrieveFromRadContextMenu : RetrieveRadMenuItemBaseItems
        {
            public override RadItemOwnerCollection GetItems(RadMenuItemBase item)
            {
                // Covers an item sitting directly in a context menu's dropdown.
                var contextMenu = item.OwnerControl as RadContextMenuDropDown;
                if (contextMenu == null) return null;

                return contextMenu.Items;
            }
        }
        private class RetrieveFromRadDropDownMenu : RetrieveRadMenuItemBaseItems
        {
            public override RadItemOwnerCollection GetItems(RadMenuItemBase item)
            {
                var menu = item.OwnerControl as RadDropDownMenu;
                if (menu == null) return null;

                return menu.Items;
            }
        }

        /// <summary>
        /// Every concrete nested subclass of RetrieveRadMenuItemBaseItems is instantiated. The
        /// order they are tried in is the order GetNestedTypes returns them.
        /// </summary>
        static MenuItemBeginGroupManager()
        {
            retrieveItems = new List<RetrieveRadMenuItemBaseItems>();
            var type = typeof(MenuItemBeginGroupManager);
            var childType = typeof(RetrieveRadMenuItemBaseItems);
            var childTypes = type.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var child in childTypes)
            {
                if (child.IsAbstract || !child.IsSubclassOf(childType)) continue;
                retrieveItems.Add(Activator.CreateInstance(child) as RetrieveRadMenuItemBaseItems);
            }
        }
        private static readonly List<RetrieveRadMenuItemBaseItems> retrieveItems;

        /// <summary>
        /// SetBeginGroup adds a key only when the item has none, which keeps the SingleOrDefault
        /// lookups to a single match.
        /// </summary>
        private readonly List<ExtenderKey> keys = new List<ExtenderKey>();

        public MenuItemBeginGroupManager(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var key in keys) key.Cleanup();
                keys.Clear();
            }
            base.Dispose(disposing);
        }

        bool IExtenderProvider.CanExtend(Object extendee)
        {
            return extendee is RadMenuItemBase;
        }

        [DefaultValue(false)]
        public bool GetBeginGroup(RadMenuItemBase item)
        {
            var value = false;
            // An item without a key reports false, matching the DefaultValue.
            var key = keys.SingleOrDefault(k => k.Item == item);
            if (key != null) value = key.BeginGroup;
            return value;
        }

        public void SetBeginGroup(RadMenuItemBase item, bool beginGroup)
        {
            if (beginGroup)
            {
                // only add a new key if current one not found
                var key = keys.SingleOrDefault(k => k.Item == item);
                if (key == null)
                {
                    RadItemOwnerCollection items = null;
                    try
                    {
                        // The loop stops at the first retriever that returns a collection.
                        for (var i = 0; items == null && i < retrieveItems.Count; i++)
                        {
                            items = retrieveItems[i].GetItems(item);
                        }
                    }
                    catch (Exception) { }

                    if (items != null)
                    {
                        key = new ExtenderKey(item, items, beginGroup);
                        keys.Add(key);
                    }
                }
            }
            else
            {
                // remove any keys found
                for (var i = keys.Count - 1; i > -1; i--)
                {
                    var key = keys[i];
                    if (key.Item != item) continue;
                    keys.RemoveAt(i);
                    key.Cleanup();
                }
            }
            // The item is repainted whether a separator was added or removed.
            item.Invalidate();
        }
    }
}
