/*
 * A menu item that holds action items as its children and shows itself only while at least one of
 * their user actions is visible. Otherwise it collapses. Adding an item and any later
 * VisibilityChanged from a child both re-evaluate this rule.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;


namespace Cognex.Designer.IDE.MainMenu.Internal
{
    /// <summary>
    /// Represents a custom menu item.
    /// </summary>
    internal class CustomMenuItem : MenuItem
    {
        /// <summary>
        /// Kept alongside Items because the rule reads each UserAction's IsVisible, which the menu
        /// children do not carry.
        /// </summary>
        private readonly List<ActionItem> actionItems = new List<ActionItem>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddItem(ActionItem actionItem)
        {
            Items.Add(actionItem.MenuItem);
            actionItems.Add(actionItem);
            actionItem.UserAction.VisibilityChanged += OnVisibilityChanged;

            // Evaluated right away, so adding a hidden first child collapses the menu at once.
            UpdateVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnVisibilityChanged(object sender, EventArgs e)
        {
            UpdateVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateVisibility()
        {
            // First, check all children menu items to see if anyone's visibility is set to visible.
            var visibleParent = false;

            // Stops at the first visible action. For example, with children hidden, visible and
            // hidden, it stops at the second. With no visible children, or no children at all, the
            // menu collapses.
            foreach (var item in actionItems)
            {
                if (item.UserAction.IsVisible)
                {
                    visibleParent = true;
                    break;
                }
            }

            if (visibleParent)
            {
                this.Visibility = Visibility.Visible;
            }
            else
            {
                this.Visibility = Visibility.Collapsed;
            }
        }
    }
}
