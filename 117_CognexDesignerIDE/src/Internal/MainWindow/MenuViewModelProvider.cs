/*
 * Builds the main menu tree and the toolbar tree from menu actions, combining directly imported
 * actions with those supplied by action providers. Both trees are cleared and rebuilt in the
 * constructor and again on every view-mode change, keeping only the actions the current view
 * supports. AddAction splits each action's '|'-separated path, reuses or creates header items for
 * the leading segments and attaches the action at the last segment. Because actions are added in
 * path-depth order and then by Position, items are appended in their final order, and the
 * separator check relies on that order.
 */
using System;
using System.Linq;
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    [Export(typeof(IMenuViewModelProvider))]
    class MenuViewModelProvider : IMenuViewModelProvider
    {
        [ImportingConstructor]
        public MenuViewModelProvider([ImportMany]IMenuAction[] actions, IDevEnvViewManager layoutProvider, [Import(AllowDefault = true)] IToolBarItemSorter sortAction = null, [ImportMany]IMenuActionProvider[] actionProviders = null)
        {
            _layoutProvider = layoutProvider;
            // The handler rebuilds both trees on each mode change, so the current view's filter is
            // applied again.
            layoutProvider.ViewModeChanged += LayoutProvider_ViewModeChanged;

            RootMenu = new MenuItemViewModel(null, string.Empty);
            RootToolBar = new MenuItemViewModel(null, string.Empty);

            _sortAction = sortAction;
            // Provider actions are placed before the directly imported ones; a null provider array
            // is treated as empty.
            _actions = (actionProviders ?? Array.Empty<IMenuActionProvider>()).SelectMany(p => p.GetMenuActions()).Concat(actions).ToArray();

            InitializeMenu();
            InitializeToolBar();
        }

        private void LayoutProvider_ViewModeChanged(object sender, UserViewModeChanged e)
        {
            InitializeMenu();
            InitializeToolBar();
        }

        public IMenuItemViewModel RootMenu
        {
            get;
        }

        public IMenuItemViewModel RootToolBar
        {
            get;
        }

        private readonly IMenuAction[] _actions;
        private readonly IDevEnvViewManager _layoutProvider;
        private readonly IToolBarItemSorter _sortAction;

        private void AddAction(IMenuItemViewModel root, IMenuAction item)
        {
            // For example, "File|Save" finds or creates the header "File" under root and then adds
            // the leaf "Save" beneath it.
            string[] parts = item.Path.Split('|');
            string shortPathMenu = parts.Last();
            foreach (string shortPath in parts.Take(parts.Length - 1))
            {
                if (!root.MenuItems.Any(m => m.ShortPath == shortPath))
                {
                    IMenuItemViewModel menuItem = new MenuItemViewModel(null, shortPath);
                    root.MenuItems.Add(menuItem);
                    root = menuItem;
                }
                else
                {
                    root = root.MenuItems.First(m => m.ShortPath == shortPath);
                }
            }

            // A same-named item that has no action yet, such as a header created earlier by a
            // deeper path, receives this action. A second action for the same path throws.
            if (root.MenuItems.Any(m => m.ShortPath == shortPathMenu))
            {
                IMenuItemViewModel menuItem = root.MenuItems.First(m => m.ShortPath == shortPathMenu);
                if (menuItem.Action != null)
                    throw new ArgumentException("menu:");
                menuItem.Action = item;
                return;
            }

            // A separator goes in when the whole-number part of Position rises. With a previous
            // item at 1.5 and a new one at 2.1, truncation gives 1 < 2 and a separator is added;
            // items at 1.2 and 1.8 stay in one group.
            if (root.MenuItems.Any() && Math.Truncate(root.MenuItems.Last().Position) < Math.Truncate(item.Position))
            {
                var seperator = new SeparatorViewModel(root);
                root.MenuItems.Add(seperator);
            }
            root.MenuItems.Add(new MenuItemViewModel(item, shortPathMenu));
        }

        private void InitializeMenu()
        {
            // Clearing first is needed: if items were re-added on a rebuild, every action would
            // already be attached and AddAction would throw.
            RootMenu.MenuItems.Clear();

            foreach (var item in _actions
              .Where(a => a.ActionType.HasFlag(ActionType.MenuItem) && _layoutProvider.CurrentView.IsMenuItemSupported(a))
              .OrderBy(p => p.Path.Count(c => c == '|')).ThenBy(p => p.Position))
            {
                AddAction(RootMenu, item);
            }
        }

        private void InitializeToolBar()
        {
            RootToolBar.MenuItems.Clear();

            var sorter = _sortAction;

            var items = _actions
                .Where(a => a.ActionType.HasFlag(ActionType.Toolbar) && _layoutProvider.CurrentView.IsMenuItemSupported(a));

            // An imported sorter replaces the default order completely. If there is no sorter, or
            // it returns null, actions are ordered by path depth and then by Position.
            var sortedItems = sorter?.Sort(items) ?? items.OrderBy(p => p.Path.Count(c => c == '|')).ThenBy(p => p.Position);

            foreach (IMenuAction item in sortedItems)
            {
                AddAction(RootToolBar, item);
            }
        }
    }
}
