using System.Linq;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// Defines a base class for menu entries, which belong fir single selection.
    /// </summary>
    public abstract class SingleSelectionMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Creates new instance of SingleSelectionMenuItem
        /// </summary>
        /// <param name="modeProvider">The DevEnv mode provider.</param>
        protected SingleSelectionMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <summary>
        /// Called only with the single selected node, after the selection has been checked.
        /// </summary>
        protected abstract void ExecuteDefault(IBaseNode node);
        protected abstract bool GetIsVisible(IBaseNode node);
        protected abstract bool GetIsEnabled(IBaseNode node);

        /// <summary>
        /// A null or multi-node selection returns silently without executing.
        /// </summary>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            // return if not single selection
            if (selectedNodes == null || selectedNodes.Count() != 1)
            {
                return;
            }

            ExecuteDefault(selectedNodes.First());
        }

        /// <summary>
        /// This override replaces the base design-mode check, so subclasses must check the mode in
        /// GetIsEnabled themselves.
        /// </summary>
        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // return if not single selection
            if (selectedNodes == null || selectedNodes.Count() != 1)
            {
                return false;
            }

            return GetIsEnabled(selectedNodes.First());
        }

        /// <summary>
        /// Hidden for null, empty or multi-node selections.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // return if not single selection
            if (selectedNodes == null || selectedNodes.Count() != 1)
            {
                return false;
            }

            return GetIsVisible(selectedNodes.First());
        }
    }
}
