using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// Defines a base class for menu entries for the explorer context menu, that 
    /// execute default on single node.
    /// </summary>
    public abstract class SingleNodeMenuItem : SingleSelectionMenuItem
    {
        protected SingleNodeMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <summary>
        /// The selected node must be this type or derive from it for the entry to show.
        /// </summary>
        protected abstract Type GetNodeType();

        protected override bool GetIsVisible(IBaseNode node)
        {
            // The comparison uses the node's runtime type, not its declared type.
            return TypeHelper.IsSubType(node.GetType(), GetNodeType());
        }
    }
}
