using System;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Explorer.ContextMenu
{
    /// <summary>
    /// The DynamicBaseNodeContextMenuEntry is a class which is configurable by a constructor using the given func parameters describing the items behavior.
    /// </summary>
    public class DynamicBaseNodeContextMenuEntry : IBaseNodeContextMenuEntry
    {
        // declare as readonly
        private readonly Action<IBaseNode[]> _executeFunc;
        /// <summary>
        /// Stays null unless a constructor taking getSubItems is used, and GetSubItems passes that
        /// null through.
        /// </summary>
        private readonly Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> _getSubItems;
        private readonly Func<IBaseNode[], bool> _isEnabledFunc;
        private readonly Func<IBaseNode[], bool> _isVisibleFunc;
        /// <summary>
        /// Shared as-is with every caller of GetInternalMetaData and may be null if the constructor
        /// received null.
        /// </summary>
        private readonly ContextMenuEntryMetadata _classMetaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicBaseNodeContextMenuEntry" /> class with default visibility and enabled values and an execution function.
        /// To define enabled and visible functions use the other Constructors.
        /// </summary>
        /// <param name="execute">The execute.</param>
        /// <param name="metaData"></param>
        public DynamicBaseNodeContextMenuEntry(Action<IBaseNode[]> execute, ContextMenuEntryMetadata metaData)
        {
            // This constructor never sets _getSubItems, so an entry built this way is always
            // visible, always enabled and has no sub items.
            _isVisibleFunc = e => true;
            _isEnabledFunc = e => true;
            _executeFunc = execute;
            _classMetaData = metaData;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicBaseNodeContextMenuEntry" /> class with default visibility and enabled values, an execution function and a function to determine sub items.
        /// </summary>
        /// <param name="isVisibleDefault">if set to <c>true</c> [is visible default].</param>
        /// <param name="isEnabledDefault">if set to <c>true</c> [is enabled default].</param>
        /// <param name="execute">The execute.</param>
        /// <param name="getSubItems">The get sub items.</param>
        /// <param name="metaData"></param>
        public DynamicBaseNodeContextMenuEntry(bool isVisibleDefault, bool isEnabledDefault, Action<IBaseNode[]> execute, Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> getSubItems, ContextMenuEntryMetadata metaData)
        {
            // The lambdas capture the booleans once, so visibility and enablement stay fixed for
            // the entry's lifetime and ignore the selection.
            _isVisibleFunc = nodes => isVisibleDefault;
            _isEnabledFunc = nodes => isEnabledDefault;
            _executeFunc = execute;
            _getSubItems = getSubItems;
            _classMetaData = metaData;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicBaseNodeContextMenuEntry" /> class with visibility and enabled value functions and an execution function.
        /// </summary>
        /// <param name="isVisibleFunc">The is visible function. This function will determine, if this context menu item is visible based on the current context menu selection.</param>
        /// <param name="isEnabledFunc">The is enabled function. This function will determine, if this context menu item is enabled based on the current context menu selection.</param>
        /// <param name="execute">The execute function. This function will be called once this context menu item was click, the current selection will be passed as parameter.</param>
        /// <param name="getSubItems">a function which will be used to create sub items of this context menu item. The current selection will be passed as parameter.</param>
        /// <param name="metaData"></param>
        /// <remarks>
        /// <see cref="DynamicBaseNodeContextMenuEntry" />
        /// </remarks>
        public DynamicBaseNodeContextMenuEntry(Func<IBaseNode[], bool> isVisibleFunc, Func<IBaseNode[], bool> isEnabledFunc, Action<IBaseNode[]> execute, Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> getSubItems, ContextMenuEntryMetadata metaData)
        {
            _isVisibleFunc = isVisibleFunc;
            _isEnabledFunc = isEnabledFunc;
            _executeFunc = execute;
            _getSubItems = getSubItems;
            _classMetaData = metaData;
        }

        /// <summary>
        /// Returns a sequence of child items of this context menu item. This might be empty.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns></returns>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // _getSubItems is null when the first constructor was used, so callers get null here
            // rather than an empty sequence and must check for it before enumerating.
            return _getSubItems == null ? null : _getSubItems(selectedNodes);
        }

        /// <summary>
        /// Returns the internal meta data of this context menu entry.
        /// </summary>
        /// <param name="nodes">The selected nodes.</param>
        /// <returns>The <see cref="ContextMenuEntryMetadata"/></returns>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            // The selection is ignored, so the same metadata instance is returned for every
            // selection.
            return _classMetaData;
        }

        /// <summary>
        /// Determines whether the context menu item is visible for the specified nodes.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // There is no null check, so a null isVisibleFunc given to the third constructor
            // throws here on first evaluation, not at construction.
            return _isVisibleFunc(selectedNodes);
        }

        /// <summary>
        /// Executes the behavior associated with the specified nodes.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        public void Execute(IBaseNode[] selectedNodes)
        {
            // A null execute action makes a click a no-op instead of throwing, so an entry that
            // only opens sub items can pass null.
            _executeFunc?.Invoke(selectedNodes);
        }

        /// <summary>
        /// Determines whether the context menu item is enabled for the specified nodes.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        public bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // As with IsVisible, a null isEnabledFunc passed to the third constructor throws on
            // this call rather than being treated as enabled.
            return _isEnabledFunc(selectedNodes);
        }
    }
}
