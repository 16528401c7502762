/*
 * Builds a tree view's right-click menu on demand from menu entries supplied through a composition
 * container. Add creates a provider, which imports all entry exports into m_entries, and hooks it
 * to the tree's ContextMenuOpening event. Each time the menu opens, the handler reads the current
 * selection and groups the entries by category in Order. It keeps the entries whose IsVisible
 * accepts the selection and replaces the tree's menu with the result. Clicking an enabled item
 * runs its entry's Execute on the selection as it stands at click time.
 */
using ICSharpCode.TreeView;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal.TagBrowser
{
    internal sealed class BrowsableNodeContextMenuProvider
    {
        #region FIELDS
        
        private readonly CompositionContainer m_container;
        /// <summary>
        /// Filled by ComposeParts in the constructor. Each Lazy defers creating the entry object
        /// until its Value is first read while a menu is built, and carries the metadata used for
        /// ordering, grouping, header and icon.
        /// </summary>
        [ImportMany(typeof(ISharpTreeNodeContextMenuEntry))]
        private readonly List<Lazy<ISharpTreeNodeContextMenuEntry, IContextMenuEntryMetadata>> m_entries;
        private readonly SharpTreeView m_treeView;
        #endregion
        #region CONSTRUCTOR
        private BrowsableNodeContextMenuProvider(SharpTreeView treeView, CompositionContainer compoContainer)
        {
            this.m_treeView = treeView;
            this.m_container = compoContainer;
            // Assigned before ComposeParts, which adds the imported entries to this list.
            this.m_entries = new List<Lazy<ISharpTreeNodeContextMenuEntry, IContextMenuEntryMetadata>>();
            this.m_container.ComposeParts(this);
        }

        /// <summary>
        /// The provider instance is kept reachable through the event handler delegate, so it lives
        /// as long as the tree keeps that subscription.
        /// </summary>
        public static void Add(SharpTreeView treeView, CompositionContainer compoContainer)
        {
            BrowsableNodeContextMenuProvider nodeContextMenuProvider;
            nodeContextMenuProvider = new BrowsableNodeContextMenuProvider(treeView, compoContainer);
            treeView.ContextMenuOpening += new ContextMenuEventHandler(nodeContextMenuProvider.OnContextMenuOpening);
            // Gives the tree a menu object up front; each opening replaces it with a freshly built
            // one.
            treeView.ContextMenu = new ContextMenu();
        }

        #endregion
        #region METHODS
        
        #region PRIVATE
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ContextMenu menu;
            IEnumerable<IGrouping<string, Lazy<ISharpTreeNodeContextMenuEntry, IContextMenuEntryMetadata>>> groupedEntries;
            ISharpTreeNodeContextMenuEntry entry;
            MenuItem menuItem;
            Image icon;
            SharpTreeNode[] nodes = m_treeView.GetTopLevelSelection().Cast<SharpTreeNode>().ToArray();
            // An empty selection suppresses the menu entirely, because marking the event handled
            // stops WPF from opening it.
            if (nodes.Length == 0)
            {
                e.Handled = true;
                return;
            }
            menu = new ContextMenu();
            // OrderBy runs before GroupBy, and GroupBy keeps source order, so groups appear in
            // order of their lowest Order and entries stay sorted within each group. Example:
            // A(X,1), B(Y,2), C(X,3) gives group X with A then C, followed by group Y with B.
            groupedEntries = m_entries.OrderBy(x => x.Metadata.Order).GroupBy(x => x.Metadata.Category);
            using (IEnumerator<IGrouping<string, Lazy<ISharpTreeNodeContextMenuEntry, IContextMenuEntryMetadata>>> enumerator = groupedEntries.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IGrouping<string, Lazy<ISharpTreeNodeContextMenuEntry, IContextMenuEntryMetadata>> items = enumerator.Current;
                    // A separator goes only before the first visible entry of a group that follows
                    // items already in the menu. A group whose entries are all hidden adds neither
                    // items nor a separator.
                    bool needSeparator = menu.Items.Count > 0;
                    Lazy<ISharpTreeNodeContextMenuEntry, IContextMenuEntryMetadata> item;
                    using (IEnumerator<Lazy<ISharpTreeNodeContextMenuEntry, IContextMenuEntryMetadata>> enumerator1 = (items as IEnumerable<Lazy<ISharpTreeNodeContextMenuEntry, IContextMenuEntryMetadata>>).GetEnumerator())
                    {
                        while (enumerator1.MoveNext())
                        {
                            item = enumerator1.Current;
                            entry = item.Value;
                            if (!entry.IsVisible(nodes))
                            {
                                continue;
                            }
                            menuItem = new MenuItem();
                            menuItem.Tag = entry;
                            menuItem.Header = item.Metadata.Header;
                            if (!string.IsNullOrEmpty(item.Metadata.Icon))
                            {
                                icon = new Image();
                                icon.Width = 16;
                                icon.Height = 16;
                                icon.Source = null;
                                menuItem.Icon = icon;
                            }
                            // Disabled items stay in the menu but get no click handler, so Execute
                            // runs only for entries that were enabled when the menu opened.
                            if (!item.Value.IsEnabled(nodes))
                            {
                                menuItem.IsEnabled = false;
                            }
                            else
                            {
                                menuItem.Click += new RoutedEventHandler(OnMenuItemClick);
                            }
                            if (needSeparator)
                            {
                                menu.Items.Add(new Separator());
                                needSeparator = false;
                            }
                            menu.Items.Add(menuItem);
                        }
                    }
                }
            }

            // The new menu replaces the previous one on the tree. If every entry was hidden, the
            // event is marked handled so no empty menu opens.
            if (menu.Items.Count > 0)
            {
                m_treeView.ContextMenu = menu;
                return;
            }
            e.Handled = true;
        }

        private void OnMenuItemClick(object sender, RoutedEventArgs e)
        {
            MenuItem item;
            ISharpTreeNodeContextMenuEntry tag;
            SharpTreeNode[] nodes;
            item = sender as MenuItem;
            tag = item.Tag as ISharpTreeNodeContextMenuEntry;
            // The selection is read again at click time rather than reused from when the menu was
            // built.
            nodes = m_treeView.GetTopLevelSelection().Cast<SharpTreeNode>().ToArray();
            tag.Execute(nodes);
            return;
        }
        #endregion
        #endregion
    }
}
