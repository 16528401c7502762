/*
 * Adds a Rename entry for single nodes, built on SingleNodeMenuItem, which passes one node at a
 * time to the protected overrides. It shows when the base check passes and the node's ShowRename
 * is true. It is enabled only when CanRename is true and the mode is Program. Running it starts an
 * in-place rename on the node.
 */
using System;
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof(Resources), "_Rename", OrderSet = 2, CategorySet = "3Standard",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png")]
    [Shared]
    internal class RenameMenuItem : SingleNodeMenuItem
    {
        [ImportingConstructor]
        public RenameMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            return;
        }

        protected override bool GetIsVisible(IBaseNode node)
        {
            // The base check runs first, so the cast below only runs on nodes the base accepts.
            if (!base.GetIsVisible(node))
            {
                return false;
            }

            return ((ExplorerBaseNode)node).ShowRename;
        }

        protected override void ExecuteDefault(IBaseNode node)
        {
            ((ExplorerBaseNode)node).StartRename();
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            // CanRename is tested before the mode, so a node that cannot be renamed stays disabled
            // in every mode.
            if (!((ExplorerBaseNode)node).CanRename)
            {
                return false;
            }

            return this.ModeProvider.Mode == DevEnvMode.Program;
        }

        /// <summary>
        /// Gives the base class ExplorerBaseNode as the node type this entry handles.
        /// </summary>
        protected override Type GetNodeType()
        {
            return typeof(ExplorerBaseNode);
        }
    }
}
