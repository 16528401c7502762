using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.IDE.MainMenu.Internal;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.MainMenu
{
    /// <summary>
    /// Manager for the main menu
    /// Allows to register new items in the main menu
    /// </summary>
    public class MainMenuManager
    {
        /// <summary>
        /// Registers a new user action in the main menu. 
        /// </summary>
        /// <param name="path">path in the main menu. Items in the menu hierarchy
        /// split by pipe (|), for example, 'File|Open|Calibration'</param>
        /// <param name="displayName">Display name of user action for the menu item</param>
        /// <param name="position">Position for item at the menu level</param>
        /// <param name="type">Defines how to invoke user action</param>
        /// <param name="action">User action</param>
        /// <param name="enableInTestMode">Allow execution on top of test image</param>
        /// <param name="keyGesture">Shortcut keys for action performing</param>
        public static void RegisterUserAction(string path, string displayName, double position, ActionType type, UserActionBase action, bool enableInTestMode = false, KeyGesture keyGesture = null)
        {
            // An empty path gives one empty segment, which becomes a leaf directly under the root.
            string[] items = path.Split('|');

            ActionItem root = rootItem;

            // All segments but the last are intermediate nodes; for 'File|Open|Calibration' these
            // are 'File' and 'Open', and 'Calibration' becomes the leaf.
            System.Collections.Generic.IEnumerator<string> takeEnumerator = items.Take(items.Length - 1).GetEnumerator();

            try
            {
                while (takeEnumerator.MoveNext())
                {
                    string item = takeEnumerator.Current;

                    ActionItem actionItem;
                    // Missing intermediate nodes are created with the segment as both name and
                    // display name, so the first registration under a path builds the hierarchy.
                    if (root.Children.ContainsKey(item))
                    {
                        actionItem = root.Children[item];
                    }
                    else
                    {
                        actionItem = new ActionItem();
                        actionItem.Name = item;
                        actionItem.DisplayName = item;

                        root.Children.Add(item, actionItem);
                    }

                    // Intermediate nodes collect the MenuItem flag and test-mode permission from
                    // every action registered beneath them, so one enabled child makes the parent
                    // enabled.
                    if ((type & ActionType.MenuItem) != 0)
                    {
                        actionItem.ActionType |= ActionType.MenuItem;
                        if (enableInTestMode)
                            actionItem.EnableInTestMode = true;
                    }
                    root = actionItem;
                }
            }
            finally
            {
                takeEnumerator.Dispose();
            }

            string name = items[items.Length - 1];

            if (root.Children.ContainsKey(name))
            {
                ActionItem actionItem = root.Children[name];
                // An existing leaf is only updated when it was created as an intermediate node, so
                // the action must be null, the name equal and the type the same; otherwise
                // registration throws.
                if (actionItem.UserAction != null || action != null || actionItem.Name != name || actionItem.ActionType != type)
                    throw new ArgumentException("Duplicate user action name: ");

                // Only position and display name are taken here; test mode and key gesture of the
                // later registration are ignored for an existing node.
                actionItem.Position = position;
                actionItem.DisplayName = displayName;
            }
            else
            {
                ActionItem actionItem = new ActionItem();
                actionItem.Position = position;
                actionItem.ActionType = type;
                actionItem.DisplayName = displayName;
                actionItem.Name = name;
                actionItem.UserAction = action;
                actionItem.EnableInTestMode = enableInTestMode;
                actionItem.KeyGesture = keyGesture;
                root.Children.Add((string)actionItem.Name, actionItem);
            }

        }

        /// <summary>
        /// Performs update of user action menu item
        /// </summary>
        /// <param name="path">path in the main menu. Items in the menu hierarchy
        /// split by pipe (|), for example, 'File|Open|Calibration'</param>
        /// <param name="menuText">new menu item text</param>
        /// <param name="inputGestureText">new menu item input gesture text</param>
        public static void SetUserActionMenuText(string path, String menuText, String inputGestureText)
        {
            string[] items = path.Split('|');

            ActionItem root = rootItem;

            System.Collections.Generic.IEnumerator<string> takeEnumerator = items.Take(items.Length - 1).GetEnumerator();
            try
            {
                while (takeEnumerator.MoveNext())
                {
                    string item = takeEnumerator.Current;

                    ActionItem actionItem;
                    if (root.Children.ContainsKey(item))
                    {
                        actionItem = root.Children[item];
                    }
                    else
                    {
                        // A missing segment ends the walk without creating nodes, so updating text
                        // for an unregistered path does nothing.
                        root = null; // there is no item found
                        break;
                    }
                    root = actionItem;
                }
            }
            finally
            {
                takeEnumerator.Dispose();
            }

            string name = items[items.Length - 1];

            if (root == null || !root.Children.ContainsKey(name))
                return;

            ActionItem item_ = root.Children[name];

            // A null argument leaves that part of the menu item unchanged.
            if (menuText != null)
                item_.MenuItem.Header = menuText;

            if (inputGestureText != null)
            {
                ((MenuItem)item_.MenuItem).InputGestureText = inputGestureText;
            }
        }

        /// <summary>
        /// Gets main menu root item
        /// </summary>
        /// <returns>root Action item within main menu</returns>
        internal static ActionItem GetRoot()
        {
            return rootItem;
        }

        #region Private members

        private MainMenuManager() { }

        /// <summary>
        /// Single shared root for the whole main menu; all registrations and lookups start here.
        /// </summary>
        private static readonly ActionItem rootItem = new ActionItem();

        #endregion
    }
}
