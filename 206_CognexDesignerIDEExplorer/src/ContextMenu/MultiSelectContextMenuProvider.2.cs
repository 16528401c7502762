using System;
using System.Linq;
using System.Windows.Controls;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Explorer.ContextMenu
{
    /// <summary>
    /// Provides the context menu
    /// </summary>
    public class MultiSelectContextMenuProvider : ContextMenuProvider
    {
        protected MultiSelectContextMenuProvider(System.Collections.Generic.IEnumerable<System.Composition.ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>> entries)
            : base(entries)
        {
        }

        /// <summary>
        /// Adds the specified element to the context menu service.
        /// </summary>
        /// <param name="element">The element.</param>
        public static void AddControl(IMultiSelectContextMenuConsumer element)
        {
            // Unsubscribing first keeps the handler attached once even if a control is added
            // twice, so the menu is not built twice per opening.
            element.ContextMenuIsOpening -= OnContextMenuIsOpening;
            element.ContextMenuIsOpening += OnContextMenuIsOpening;
            element.ContextMenu = new System.Windows.Controls.ContextMenu();
        }

        /// <summary>
        /// Removes the specified element from the context menu service.
        /// </summary>
        /// <param name="element">The element.</param>
        public static void RemoveControl(IMultiSelectContextMenuConsumer element)
        {
            element.ContextMenuIsOpening -= OnContextMenuIsOpening;
            // Clearing the menu stops the control from opening the last built one after removal.
            element.ContextMenu = null;
        }

        /// <summary>
        /// The context menu of the current element is opening.
        /// </summary>
        /// <param name="sender">Value <see cref="System.Object"/> representing sender.</param>
        /// <param name="args">Value <see cref="ContextMenuEventArgs"/> representing event args.</param>
        /// <exception cref="System.Exception">Context Menu have to exist.</exception>
        private static void OnContextMenuIsOpening(object sender, ContextMenuEventArgs args)
        {
            var arg = sender as IMultiSelectContextMenuConsumer;
            if (arg == null)
            {
                throw new Exception("Context Menu have to exist.");
            }

            var selectedItems = arg.SelectedObjects;
            // With nothing selected the opening is cancelled instead of showing an empty menu.
            if (selectedItems.Length == 0)
            {
                args.Handled = true;
                return;
            }

            // Old entries are cleared before building so a suppressed or rebuilt menu never shows
            // items from the previous selection.
            arg.ContextMenu.Items.Clear();
            var contextMenu = CreateMenu(selectedItems);
            if (contextMenu == null)
            {
                args.Handled = true;
                return;
            }

            // The entries are moved out of the freshly built menu before being added, because WPF
            // lets an item have only one logical parent; adding them while still owned by the
            // built menu would throw.
            var items = contextMenu.Items.Cast<object>().ToList();
            contextMenu.Items.Clear();
            foreach (var contextMenuItem in items)
            {
                arg.ContextMenu.Items.Add(contextMenuItem);
            }
        }
    }
}
