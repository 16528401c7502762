using System;
using System.Collections.Generic;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// Implementation of the IBaseNodeContextMenuEntry interface based on delegates. BaseNodes can dynamically create instances of this class to augment their context menu
    /// </summary>
    public class DynamicBaseNodeContextMenuEntry : IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// Only the last two constructors accept visibility and enablement delegates; the first two
        /// fix both to true.
        /// </summary>
        private readonly Action<IBaseNode[]>                      executeHandler;
        private readonly Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> getSubItemsFunc;
        private readonly Func<IBaseNode[], bool>                  isEnabledFunc;
        private readonly Func<IBaseNode[], bool>                  isVisibleFunc;
        private readonly ContextMenuEntryMetadata                 internalMetadata;
        /// <summary>
        /// Stays null when built through the two constructors without a mode provider, and then
        /// IsEnabled skips the design-mode check entirely.
        /// </summary>
        private readonly IDevEnvModeProvider                      modeProvider;

        /// <summary>
        /// Create a DynamicBaseNodeContextMenuEntry with a path, name or image
        /// </summary>
        public DynamicBaseNodeContextMenuEntry(Action<IBaseNode[]> execute, ContextMenuEntryMetadata metaData, IDevEnvModeProvider modeProvider)
        {
            // Visibility and enablement default to always true, so only the design-mode check in
            // IsEnabled can disable this entry.
            isVisibleFunc   = nodes => true;
            isEnabledFunc   = nodes => true;
            executeHandler  = execute;
            internalMetadata = metaData;
            this.modeProvider = modeProvider;
        }

        /// <summary>
        /// Create a DynamicBaseNodeContextMenuEntry with a path, name or image
        /// </summary>
        public DynamicBaseNodeContextMenuEntry(Action<IBaseNode[]> execute, Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> getSubItems, ContextMenuEntryMetadata metaData, IDevEnvModeProvider modeProvider)
        {
            isVisibleFunc    = nodes => true;
            isEnabledFunc    = nodes => true;
            executeHandler   = execute;
            internalMetadata = metaData;
            this.modeProvider = modeProvider;
            // The first constructor leaves this null, and GetSubItems then returns null rather
            // than an empty sequence.
            getSubItemsFunc  = getSubItems;
        }

        /// <summary>
        /// Create a DynamicBaseNodeContextMenuEntry with static isVisible and isEnabled
        /// </summary>
        public DynamicBaseNodeContextMenuEntry(bool isVisibleDefault,
                                               bool isEnabledDefault,
                                               Action<IBaseNode[]> execute,
                                               Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> getSubItems,
                                               ContextMenuEntryMetadata metaData)
        {
            // The flags are captured once, so the entry ignores the selection when deciding
            // visibility and enablement.
            isVisibleFunc   = nodes => isVisibleDefault;
            isEnabledFunc   = nodes => isEnabledDefault;
            executeHandler  = execute;
            getSubItemsFunc = getSubItems;
            // No mode provider is set here, so the entry stays enabled outside design mode
            // whenever isEnabledDefault is true.
            internalMetadata = metaData;
        }

        /// <summary>
        /// Create a DynamicBaseNodeContextMenuEntry with isVisible and isEnabled delegates
        /// </summary>
        public DynamicBaseNodeContextMenuEntry(Func<IBaseNode[], bool>                            isVisibleFunc,
                                               Func<IBaseNode[], bool>                            isEnabledFunc,
                                               Action<IBaseNode[]>                                execute,
                                               Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> getSubItems,
                                               ContextMenuEntryMetadata metaData)
        {
            // Both delegates are called without a null check, so passing null makes IsVisible or
            // IsEnabled throw.
            this.isVisibleFunc   = isVisibleFunc;
            this.isEnabledFunc   = isEnabledFunc;
            this.executeHandler  = execute;
            this.getSubItemsFunc = getSubItems;
            internalMetadata = metaData;
        }

        /// <summary>
        /// Provides all the sub menu entries to this menu entry item. It does not get invoked if return value of is Visible==false
        /// </summary>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // Yields null when no sub-item delegate was given, and callers must accept that.
            return getSubItemsFunc?.Invoke(selectedNodes);
        }

        /// <summary>
        /// Provides all internal metadata needed for IDE.
        /// </summary>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            // The same metadata is returned whatever nodes are passed.
            return internalMetadata;
        }

        /// <summary>
        /// decides whether this menu entry item is visible.
        /// </summary>
        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            return isVisibleFunc(selectedNodes);
        }

        /// <summary>
        /// decides whether this menu entry item is enabled.
        /// </summary>
        public bool IsEnabled(IBaseNode[] selectedNodes)
        {
			// The mode check runs before the enablement delegate, so that delegate is never
			// consulted outside design mode.
			if(modeProvider != null && modeProvider.Mode != DevEnvMode.Program)
			{
				return false;
			}

            return isEnabledFunc(selectedNodes);
        }

        /// <summary>
        /// is invoked when this menu entry was selected by the user
        /// </summary>
        public void Execute(IBaseNode[] selectedNodes)
        {
            // A null execute handler makes selecting the entry do nothing.
            executeHandler?.Invoke(selectedNodes);
        }
    }
}
