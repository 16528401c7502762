using System.Collections.Generic;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// Defines a base class for menu entries for the explorer context menu. These classes will be discovered and automatically added to the context menu
    /// through the explorer view.
    /// </summary>
    public abstract class BaseMenuItem : IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// ModeProvider is dereferenced in IsEnabled without a null check, so a provider is
        /// required.
        /// </summary>
        protected BaseMenuItem(IDevEnvModeProvider modeProvider)
        {
            ModeProvider = modeProvider;
        }

        protected IDevEnvModeProvider ModeProvider { get; private set; }

        /// <summary>
        /// Gets all the sub menu entries to this menu entry item. It does not get invoked if return value of is Visible==false.
        /// </summary>
        public virtual IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // Null by default means no sub-menu.
            return null;
        }

        public abstract bool IsVisible(IBaseNode[] selectedNodes);

        public abstract void Execute(IBaseNode[] selectedNodes);

        /// <summary>
        /// Provides all internal metadata needed for IDE.
        /// </summary>
        public virtual ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            // Null by default; subclasses supply metadata when the IDE needs it.
            return null;
        }

        public virtual bool IsEnabled(IBaseNode[] selectedNodes)
        {
			// Outside design mode every entry derived from this class is disabled unless IsEnabled
			// is overridden.
			if(ModeProvider.Mode != DevEnvMode.Program)
			{
				return false;
			}
            return true;
        }
    }
}
