/*
 * Gives multi-select explorer controls a context menu that is rebuilt from their current selection
 * each time it opens. AddControl subscribes the opening handler and gives the element an empty
 * ContextMenu, which the handler later refills, so AddControl must run before the menu can open.
 * The handler passes the selected nodes to CreateMenu and moves the built items into the element's
 * own menu.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.ServiceLocator;
using System;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Explorer.ContextMenu
{
    /// <summary>
    /// Provides common event handling and logic to control context menus for all explorer "tree" controls handling multi select scenarios
    /// </summary>
    public class MultiSelectContextMenuProvider : ContextMenuProvider
    {
        public static void AddControl(IMultiSelectContextMenuConsumer element)
        {
            // Removing the handler before adding it keeps repeated AddControl calls from
            // subscribing it twice.
            element.ContextMenuIsOpening -= ContextMenuIsOpeningEvent;
            element.ContextMenuIsOpening += ContextMenuIsOpeningEvent;
            element.ContextMenu = new System.Windows.Controls.ContextMenu();
        }

        public static void RemoveControl(IMultiSelectContextMenuConsumer element)
        {
            element.ContextMenuIsOpening -= ContextMenuIsOpeningEvent;
            element.ContextMenu = null;
        }
        private static void ContextMenuIsOpeningEvent(object c, ContextMenuEventArgs e)
        {
            IMultiSelectContextMenuConsumer element = c as IMultiSelectContextMenuConsumer;

            if(element == null)
            {
                throw new Exception("The method was called by a non-supporting item !");
            }

            IBaseNode[] objs = element.SelectedObjects;
            if (objs.Length == 0)
            {
                // Marking the event handled with nothing selected stops an empty menu from
                // opening.
                e.Handled = true;
                return;
            }

            // Clear the context menu first
            element.ContextMenu.Items.Clear();

            System.Windows.Controls.ContextMenu contextMenu = CreateMenu(objs);

            if (contextMenu == null)
            {
                e.Handled = true;
                return;
            }
            // The items are copied and cleared from the built menu first, since a WPF item can
            // have only one parent ItemsControl.
            var items = contextMenu.Items.Cast<object>().ToList();
            contextMenu.Items.Clear();

            foreach (var item in items)
            {
                element.ContextMenu.Items.Add(item);
            }
        }
    }
}
