/*
 * Adapts single-selection context menu entries to act on a node's Subject: the inherited checks
 * first reduce the selection to exactly one node, then each override here passes that node's
 * Subject to the Internal hooks that subclasses implement.
 */
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// Defines a base class for menu entries for the explorer context menu, that 
    /// execute default on single selection.
    /// </summary>
    public abstract class SingleSubjectMenuItem : SingleSelectionMenuItem
    {
        protected SingleSubjectMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <summary>
        /// Enabled only while the mode provider reports Program mode; overrides that add conditions
        /// lose this check unless they call the base.
        /// </summary>
        protected virtual bool InternalGetIsEnabled(object subject)
        {
            return ModeProvider.Mode == DevEnvMode.Program;
        }

        protected abstract void InternalExecuteDefault(object subject);

        protected abstract bool InternalGetIsVisible(object subject);

        protected override bool GetIsVisible(IBaseNode node)
        {
            return InternalGetIsVisible(node.Subject);
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            return InternalGetIsEnabled(node.Subject);
        }

        protected override void ExecuteDefault(IBaseNode node)
        {
            InternalExecuteDefault(node.Subject);
        }
    }
}
