/*
 * Base for explorer node context-menu entries: it keeps the injected mode provider, and by default
 * an entry is enabled only while the environment is in edit mode.
 */
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.ContextMenu
{
    public abstract class BaseNodeContextMenuEntry
    {
        protected BaseNodeContextMenuEntry(IDevEnvModeProvider modeProvider)
        {
            this.ModeProvider = modeProvider;
        }

        protected IDevEnvModeProvider ModeProvider { get; private set; }

        /// <summary>
        /// The default ignores the selection entirely; subclasses override to add conditions.
        /// </summary>
        public virtual bool IsEnabled(IBaseNode[] selectedNodes)
        {
            return ModeProvider.Mode == DevEnvMode.Edit;
        }
    }
}
