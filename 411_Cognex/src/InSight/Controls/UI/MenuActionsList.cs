using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A utility class for programmatically linking a menu item with an action
    /// </summary>
    public class MenuActionsList
    {
        readonly List<KeyValuePair<RadMenuItem, Func<bool>>> mItems;

        /// <summary>
        /// Default Constructor. Creates an empty action MenuItem - action list.
        /// </summary>
        public MenuActionsList()
        {
            mItems = new List<KeyValuePair<RadMenuItem, Func<bool>>>();
        }

        /// <summary>
        /// Add an entry into the list containing a menu item, a program action and a refresh evaluator for RefreshEnabledState().
        /// RefreshEnabledState() evaluator will always return true.
        /// </summary>
        public void Add(RadMenuItem menuItem, Action activateAction)
        {
            Add(menuItem, activateAction, ReturnTrue);
        }

        /// <summary>
        /// Add an entry into the list containing a menu item, a program action and a refresh evaluator for RefreshEnabledState().
        /// </summary>
        public void Add(RadMenuItem menuItem, Action activateAction, Func<bool> isEnabled)
        {
            // All arguments are checked before subscribing, so a rejected call leaves no Click
            // handler behind.
            if (menuItem == null) throw new ArgumentNullException("menuItem");
            if (isEnabled == null) throw new ArgumentNullException("isEnabled");
            if (activateAction == null) throw new ArgumentNullException("activateAction");

            // The handler is never removed. Adding the same item twice runs the action twice per
            // click and keeps two entries.
            menuItem.Click += (o, e) => activateAction();

            var pair = new KeyValuePair<RadMenuItem, Func<bool>>(menuItem, isEnabled);
            mItems.Add(pair);
        }

        /// <summary>
        /// Default evaluator for Add() calls without a Func argument. This evaluator always returns true.
        /// </summary>
        private static bool ReturnTrue()
        {
            return true;
        }

        /// <summary>
        /// Evaluate all the functions associated with the menu items in the MenuActionsList and enable the menu item state
        /// appropriately.
        /// </summary>
        public void RefreshEnabledState()
        {
            // Evaluators run in insertion order. If one throws, later items keep their previous
            // enabled state.
            foreach (var item in mItems)
            {
                var menuItem = item.Key;
                var isEnabled = item.Value;
                menuItem.Enabled = isEnabled();
            }
        }
    }
}
