/*
 * Wraps a label, an optional icon path and an action into a DynamicBaseNodeContextMenuEntry tied
 * to the given mode provider.
 */
using System;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    internal static class ContextMenuHelper
    {
        public static IBaseNodeContextMenuEntry CreateMenuItem(string displayName, string iconPath, Action<IBaseNode[]> action, IDevEnvModeProvider modeProvider)
        {
            SimpleContextMenuEntryMetadata metadata = new SimpleContextMenuEntryMetadata(displayName);
            // A null or empty path leaves Icon unset.
            if(!string.IsNullOrEmpty(iconPath))
            {
                // Throws UriFormatException for a relative or malformed path; the icon is stored
                // as the Uri's string form, not the raw argument.
                Uri iconUri = new Uri(iconPath);
                metadata.Icon = iconUri.ToString();
            }

            return new DynamicBaseNodeContextMenuEntry(action, metadata, modeProvider);
        }
    }
}
