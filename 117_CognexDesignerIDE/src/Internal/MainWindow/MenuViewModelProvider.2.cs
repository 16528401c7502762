using System;
using System.Collections.Generic;
using System.Linq;
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    /// <summary>
    /// This class builds the main menu and the toolbar from the available actions.
    /// Actions are ordered by the depth of their path and then by their position.
    /// This class checks which menu is supported by the current view. 
    /// Unsupported menus are removed and the menu is updated when the view has changed.
    /// </summary>
    [Export(typeof(IMenuViewModelProvider))]
    class MenuViewModelProvider : IMenuViewModelProvider
    {
        private readonly IMenuAction[] _actions;
        private readonly IDevEnvViewManager _layoutProvider;
        private readonly IToolBarItemSorter _sortAction;

        readonly IMenuItemViewModel _rootMenu;
        readonly IMenuItemViewModel _rootToolBar;

        [ImportingConstructor]
        public MenuViewModelProvider([ImportMany]IMenuAction[] actions, 
            IDevEnvViewManager layoutProvider, 
            [Import(AllowDefault = true)]IToolBarItemSorter sortAction = null,
            [ImportMany] IMenuActionProvider[] actionProviders = null)
        {
            actionProviders = actionProviders ?? new IMenuActionProvider[0];

            // Provider actions come before the directly imported ones; the stable sort keeps this
            // order among actions with equal depth and position.
            _actions = actionProviders.SelectMany(p => p.GetMenuActions()).Concat(actions).ToArray();

            _layoutProvider = layoutProvider;
            _sortAction = sortAction;

            _rootMenu = new MenuItemViewModel(null, string.Empty);
            _rootToolBar = new MenuItemViewModel(null, string.Empty);

            // Both trees are rebuilt on every view change because the supported actions depend on
            // the current view.
            _layoutProvider.ViewModeChanged += (o, e) => { BuildMenu(); BuildToolBar(); };

            BuildMenu();
            BuildToolBar();
        }

        /// <summary>
        /// Get menu overview.
        /// </summary>
        public IMenuItemViewModel RootMenu
        {
            get { return _rootMenu; }
        }


        /// <summary>
        /// Get ToolBar items overview.
        /// </summary>
        public IMenuItemViewModel RootToolBar
        {
            get { return _rootToolBar; }
        }

        /// <summary>
        /// Break down the path of an action and add the action to the menu tree.
        /// </summary>
        /// <param name="item">Current parent of the action.</param>
        /// <param name="a">Action.</param>
        private void ResolveItemPath(IMenuItemViewModel item, IMenuAction a)
        {
            var path = a.Path.Split('|');

            // Every segment except the last is a submenu; missing submenus are created without an
            // action.
            foreach (var text in path.Take(path.Length - 1))
            {
                IMenuItemViewModel subItem;

                if (!item.MenuItems.Any(m => m.ShortPath == text))
                {
                    subItem = new MenuItemViewModel(null, text);
                    item.MenuItems.Add(subItem);
                }
                else
                    subItem = item.MenuItems.First(m => m.ShortPath == text);

                item = subItem;
            }

            var lastPath = path.Last();

            // A node with this name may already exist as an intermediate folder created by a
            // deeper path; it then receives this action instead of a second entry.
            if (item.MenuItems.Any(m => m.ShortPath == lastPath))
            {
                var existing = item.MenuItems.First(m => m.ShortPath == lastPath);

                // Two actions with the same full path are rejected, so a duplicate registration
                // makes the build throw.
                if (existing.Action != null)
                    throw new ArgumentException("A menu item with the path '" + lastPath + "' already added a menu item with a path '" + a.Path + "'");

                existing.Action = a;
                return;
            }

            // A separator goes in only when the integer part of the position grows, so 1.2 after
            // 1.7 shares a group while 2.0 after 1.7 starts a new one. This relies on siblings
            // arriving in ascending position order, which SortByPath provides.
            if (item.MenuItems.Any() && Math.Truncate(item.MenuItems.Last().Position) < Math.Truncate(a.Position))
                item.MenuItems.Add(new SeparatorViewModel(item));

            item.MenuItems.Add(new MenuItemViewModel(a, lastPath));
        }

        /// <summary>
        /// Menu BuildMethod for IMenuItemViewModel. Builds IMenuItemViewModel
        /// from the menu actions supported by the current view.
        /// </summary>
        private void BuildMenu()
        {
            // Old items are disposed before the list is cleared so they release whatever they
            // hold.
            foreach (var e in _rootMenu.MenuItems.OfType<IDisposable>())
                e.Dispose();

            _rootMenu.MenuItems.Clear();

            // With no current view, the menu stays empty.
            var menu = _actions.Where(a => a.ActionType.HasFlag(ActionType.MenuItem) && _layoutProvider.CurrentView != null && _layoutProvider.CurrentView.IsMenuItemSupported(a));

            foreach (var action in SortByPath(menu))
                ResolveItemPath(_rootMenu, action);
        }

      /// <summary>
      /// ToolBar Build Method.
      /// </summary>
      private void BuildToolBar()
        {
            foreach (var e in _rootToolBar.MenuItems.OfType<IDisposable>())
                e.Dispose();

            _rootToolBar.MenuItems.Clear();

            var menu = _actions.Where(a => a.ActionType.HasFlag(ActionType.Toolbar) && _layoutProvider.CurrentView!=null && _layoutProvider.CurrentView.IsMenuItemSupported(a));

            IOrderedEnumerable<IMenuAction> actions=null;
            
            if (_sortAction != null)
                actions =_sortAction.Sort(menu);

            // A sorter that returns null falls back to the default path order.
            if (actions == null)
                actions = SortByPath(menu);

            foreach (var action in actions)
            {
                ResolveItemPath(_rootToolBar, action);
            }
            
            // The delegate is copied first so a handler removed in between cannot leave a null to
            // invoke.
            var toolBarsRefreshedListener = ToolBarsRefreshed;

            if (toolBarsRefreshedListener != null)
                toolBarsRefreshedListener(this, EventArgs.Empty);
        }

        /// <summary>
        /// Orders actions by the depth of their path, then by their position.
        /// </summary>
        private static IOrderedEnumerable<IMenuAction> SortByPath(IEnumerable<IMenuAction> menu)
        {
            // Shallower paths come first, so an action at "File" is placed before "File|Open" and
            // fills the node that deeper paths reuse. Example: "A|B" has depth 1 and sorts before
            // "A|B|C" at depth 2.
            return menu.OrderBy(p => p.Path.Count(c => c == '|')).ThenBy(p => p.Position);
        }

        /// <summary>
        /// Executes after menu toolbars have been refreshed.
        /// </summary>
        public event EventHandler ToolBarsRefreshed;
    }
}
