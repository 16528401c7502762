/*
 * Turns a display name, an optional icon path and an action into a
 * DynamicBaseNodeContextMenuEntry, which also receives the mode provider. The Align, Group and
 * Layering menus use it to build their sub-items.
 */
using System;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    internal static class ContextMenuHelper
    {
        public static IBaseNodeContextMenuEntry CreateMenuItem(string displayName, string iconPath, Action<Cognex.Designer.IDE.Explorer.IBaseNode[]> action, IDevEnvModeProvider modeProvider)
        {
            var metadata = new SimpleContextMenuEntryMetadata(displayName);

            // A null or empty path leaves Icon unset. Otherwise the string is parsed as a Uri
            // first, so a malformed path throws UriFormatException here instead of failing later.
            if (!string.IsNullOrEmpty(iconPath))
            {
                var uri = new Uri(iconPath);
                metadata.Icon = uri.ToString();
            }

            return new DynamicBaseNodeContextMenuEntry(action, metadata, modeProvider);
        }
    }
}
